// Stand-in for XNA 3.1's graphics classes, written for this screensaver; it is not the XNA
// framework and not a renderer. The device draws into a back buffer the size of the window's
// client area and shows it after each frame: Clear fills it, SpriteBatch draws text and textures
// with System.Drawing. Models, effects and render states keep the values they are given and
// draw nothing.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SurfaceFormat { Color }

    public enum Blend { One, SourceAlpha, InverseSourceAlpha }

    public enum BlendFunction { Add }

    public enum SpriteBlendMode { None, AlphaBlend }

    public enum SpriteSortMode { Deferred, Immediate }

    public enum SaveStateMode { None, SaveState }

    public class GraphicsDevice
    {
        private readonly Form window;
        private Bitmap backBuffer;

        internal GraphicsDevice(Form window)
        {
            this.window = window;
            DisplayMode = new DisplayMode();
            RenderState = new RenderState();
        }

        public DisplayMode DisplayMode { get; private set; }
        public RenderState RenderState { get; private set; }

        public Viewport Viewport
        {
            get { return new Viewport(BackBuffer.Width, BackBuffer.Height); }
        }

        public void Clear(Color color)
        {
            using (System.Drawing.Graphics canvas = System.Drawing.Graphics.FromImage(BackBuffer))
            {
                canvas.Clear(color.ToDrawing());
            }
        }

        /// <summary>The back buffer follows the window's client size.</summary>
        internal Bitmap BackBuffer
        {
            get
            {
                Size size = window.ClientSize;
                if (backBuffer == null || backBuffer.Width != Math.Max(1, size.Width) || backBuffer.Height != Math.Max(1, size.Height))
                {
                    if (backBuffer != null) backBuffer.Dispose();
                    backBuffer = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
                }
                return backBuffer;
            }
        }

        internal void Present()
        {
            using (System.Drawing.Graphics canvas = window.CreateGraphics())
            {
                canvas.DrawImageUnscaled(BackBuffer, 0, 0);
            }
        }
    }

    public class DisplayMode
    {
        internal DisplayMode() { }

        /// <summary>
        /// Always reports SurfaceFormat.Color, whatever the screen uses, where XNA reports the
        /// format of the adapter's current display mode.
        /// </summary>
        public SurfaceFormat Format { get { return SurfaceFormat.Color; } }
        public int Width { get { return Screen.PrimaryScreen.Bounds.Width; } }
        public int Height { get { return Screen.PrimaryScreen.Bounds.Height; } }
    }

    public struct Viewport
    {
        internal Viewport(int width, int height)
            : this()
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public float AspectRatio { get { return (float)Width / Height; } }
    }

    public class RenderState
    {
        internal RenderState() { }

        public bool AlphaBlendEnable { get; set; }
        public Blend SourceBlend { get; set; }
        public Blend AlphaSourceBlend { get; set; }
        public Blend DestinationBlend { get; set; }
        public Blend AlphaDestinationBlend { get; set; }
        public BlendFunction BlendFunction { get; set; }
    }

    /// <summary>Draws in the order of the calls, straight onto the device's back buffer.</summary>
    public class SpriteBatch
    {
        private readonly GraphicsDevice device;
        private System.Drawing.Graphics canvas;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            device = graphicsDevice;
        }

        /// <summary>
        /// All three arguments are ignored here. There is no sorting, no state saving and no opaque
        /// mode, because GDI+ composites every draw over what is already in the back buffer, while
        /// XNA's SpriteBlendMode.None draws without blending. A second Begin without End is not
        /// checked here and simply replaces the canvas, where XNA throws InvalidOperationException.
        /// </summary>
        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
            canvas = System.Drawing.Graphics.FromImage(device.BackBuffer);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            using (SolidBrush brush = new SolidBrush(color.ToDrawing()))
            {
                canvas.DrawString(text, spriteFont.font, brush, position.X, position.Y, StringFormat.GenericTypographic);
            }
        }

        /// <summary>The texture is stretched over the rectangle and each channel multiplied by the colour's.</summary>
        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            ColorMatrix tint = new ColorMatrix();
            tint.Matrix00 = color.R / 255f;
            tint.Matrix11 = color.G / 255f;
            tint.Matrix22 = color.B / 255f;
            tint.Matrix33 = color.A / 255f;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(tint);
                canvas.DrawImage(texture.bitmap, new System.Drawing.Rectangle(destinationRectangle.X, destinationRectangle.Y, destinationRectangle.Width, destinationRectangle.Height),
                    0, 0, texture.Width, texture.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        /// <summary>
        /// Calling End without a Begin before it throws NullReferenceException here, because canvas
        /// is null, where XNA throws InvalidOperationException.
        /// </summary>
        public void End()
        {
            canvas.Dispose();
            canvas = null;
        }

        /// <summary>The batch holds nothing between End and the next Begin, so there is nothing to release.</summary>
        public void Dispose() { }
    }

    /// <summary>The font art is missing, so every font is the same System.Drawing sans-serif font.</summary>
    public class SpriteFont
    {
        private static readonly System.Drawing.Graphics measurer = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));
        internal readonly Font font = new Font(FontFamily.GenericSansSerif, 28, GraphicsUnit.Pixel);

        internal SpriteFont() { }

        public Vector2 MeasureString(string text)
        {
            if (text == null) throw new ArgumentNullException("text");
            lock (measurer)
            {
                SizeF size = measurer.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
                return new Vector2(size.Width, size.Height);
            }
        }
    }

    public class Texture2D
    {
        internal readonly Bitmap bitmap;

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
        {
            bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        }

        public int Width { get { return bitmap.Width; } }
        public int Height { get { return bitmap.Height; } }

        /// <summary>The pixels row by row, as many as the texture holds.</summary>
        public void SetData(Color[] data)
        {
            int[] argb = new int[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                argb[i] = data[i].ToDrawing().ToArgb();
            }
            BitmapData bits = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(argb, 0, bits.Scan0, argb.Length);
            bitmap.UnlockBits(bits);
        }

        public void GetData(Color[] data)
        {
            int[] argb = new int[data.Length];
            BitmapData bits = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(bits.Scan0, argb, 0, argb.Length);
            bitmap.UnlockBits(bits);
            for (int i = 0; i < data.Length; i++)
            {
                System.Drawing.Color pixel = System.Drawing.Color.FromArgb(argb[i]);
                data[i] = new Color(pixel.R, pixel.G, pixel.B, pixel.A);
            }
        }
    }

    public class RenderTarget2D
    {
        /// <summary>
        /// Allocates nothing and keeps none of its arguments, while XNA creates a surface of the
        /// given size and format.
        /// </summary>
        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format) { }
    }

    public class Effect { }

    public class BasicEffect : Effect
    {
        public Matrix View { get; set; }
        public Matrix World { get; set; }
        public Matrix Projection { get; set; }
        public float Alpha { get; set; }
        public bool TextureEnabled { get; set; }
        public Texture2D Texture { get; set; }
        public bool PreferPerPixelLighting { get; set; }
    }

    public class ModelBone
    {
        internal ModelBone(int index, ModelBone parent)
        {
            Index = index;
            Parent = parent;
            Transform = Matrix.Identity;
        }

        public int Index { get; private set; }
        public ModelBone Parent { get; private set; }
        public Matrix Transform { get; set; }
    }

    public class ModelMesh
    {
        internal ModelMesh(ModelBone parentBone, params Effect[] effects)
        {
            ParentBone = parentBone;
            Effects = new ReadOnlyCollection<Effect>(effects);
        }

        public ModelBone ParentBone { get; private set; }
        public ReadOnlyCollection<Effect> Effects { get; private set; }

        public void Draw() { }
    }

    /// <summary>The model art is missing, so every model is one root bone with one mesh.</summary>
    public class Model
    {
        internal Model()
        {
            ModelBone root = new ModelBone(0, null);
            Bones = new ReadOnlyCollection<ModelBone>(new ModelBone[] { root });
            Meshes = new ReadOnlyCollection<ModelMesh>(new ModelMesh[] { new ModelMesh(root, new BasicEffect()) });
        }

        public ReadOnlyCollection<ModelBone> Bones { get; private set; }
        public ReadOnlyCollection<ModelMesh> Meshes { get; private set; }

        /// <summary>Each bone's transform times those of its parents, bones in index order.</summary>
        public void CopyAbsoluteBoneTransformsTo(Matrix[] destinationBoneTransforms)
        {
            foreach (ModelBone bone in Bones)
            {
                destinationBoneTransforms[bone.Index] = bone.Parent == null ? bone.Transform : bone.Transform * destinationBoneTransforms[bone.Parent.Index];
            }
        }
    }
}

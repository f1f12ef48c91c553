/*
 * Draws a 3D scene of textured spinning models between two bobbing shells, either full screen or
 * inside a host window given by handle, with an optional clock, scrolling text and a plain info
 * screen. Initialize fills the color palette, sizes or reparents the window, reads settings from
 * the per-user registry (writing defaults on first run), adds the title, HUD and counter
 * components, and waits for a worker thread to create the shared TextureManager. Update
 * accumulates elapsed time into timers that drive random field-of-view zooms, the
 * FadeIn/Hold/FadeOut/Reload cycle, the scroller and spin speed, and DrawScene renders from those
 * fields. Many fields are public static, so other components and the options form can read or
 * change them between frames.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// The framework calls Initialize, then LoadContent from base.Initialize, then Update and Draw once
/// per frame; most fields below are set in the first two and only read or stepped afterwards.
/// </summary>
public sealed class MainGame : Game
{
    //persistent memory share struct, starts in structure like in vb
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBlock
    {
        public int Value1;
        public int Value2;
        public int Value3;
        public int Value4;
        public int Value5;
    }
    [DllImport("BellaRixLib.dll", EntryPoint = "Getenviro", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetEnviro();
    [DllImport("BellaRixLib.dll", EntryPoint = "GetColorInd", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetColorInd();
    /// <summary>
    /// No CallingConvention is given here, so the platform default applies, unlike the Cdecl
    /// declarations around it.
    /// </summary>
    [DllImport("BellaRixLib.dll", EntryPoint = "PassStructIn")]
    public static extern void PassStructIn(ref MainGame.NativeBlock block);

    [DllImport("BellaRixLib.dll", EntryPoint = "ShowEnterKey", CallingConvention = CallingConvention.Cdecl)]
    public static extern int ShowEnterKey();

    [DllImport("BellaRixLib.dll", EntryPoint = "ShowBuyNow", CallingConvention = CallingConvention.Cdecl)]
    public static extern int ShowBuyNow();

    /// <summary>
    /// Win32 window calls used by Initialize to embed the game window inside a host window and by
    /// Update to check whether that host is still shown.
    /// </summary>
    public static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern void SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        public static extern bool GetClientRect(IntPtr hWnd, ref ClientRect lpRect);

        [DllImport("user32.dll")]
        public static extern void MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")]
        public static extern void SetParent(System.IntPtr windowHandle, IntPtr parentHandle);

        [DllImport("user32.DLL")]
        public static extern bool IsWindowVisible(System.IntPtr windowHandle);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetParent(System.IntPtr child);

        /// <summary>
        /// Laid out like the Win32 RECT (left, top, right, bottom); GetClientRect always reports
        /// left and top as 0, so Width and Height receive the client width and height.
        /// </summary>
        public struct ClientRect
        {
            public int X;
            public int Y;
            public int Width;
            public int Height;
        }
    }

    //texture for my render to texture as render target
    private Texture2D renderTexture = null;
    //render target itself
    private RenderTarget2D renderTarget = null;
    //variables for color translation of textures from white to ge2d colors
    float spinSpeed = 0.04f;
    /// <summary>
    /// spinAngle is in radians and grows every update; all four inner models rotate by it, some
    /// with its sign flipped.
    /// </summary>
    float colorCycleTimer, spinAngle;
    /// <summary>
    /// Length in milliseconds of the current spin-speed period; Update alternates it between 2000
    /// and 4000.
    /// </summary>
    float colorCyclePeriod = 4000;
    //bool defining color translation between blue and green and multiple colors for transitions
    bool colorCycleFirst = true;
    Model infoModel;
    /// <summary>
    /// Updated only while the info screen is off and drawn first each frame, before the models.
    /// </summary>
    ParticleSystem particles;
    /// <summary>
    /// Number of full scroller passes to show before the scroller switches off; only used when
    /// CurrentIndex is not -1.
    /// </summary>
    public static int TotalItems = 0;
    public static OptionsForm Input;
    /// <summary>
    /// Pixel width of DisplayText in the current scroll font; the scroller wraps once its X falls
    /// below the negative of this.
    /// </summary>
    public static float TextWidth;
    /// <summary>
    /// Vertical offset in pixels, within ±4.5, added to the info screen subtitle.
    /// </summary>
    float infoBob;
    /// <summary>
    /// True when a non-zero parent handle was passed in; Update then exits as soon as that parent
    /// window is no longer visible.
    /// </summary>
    public bool IsHosted = false;
    /// <summary>
    /// Set only by the two-argument constructor with a non-zero handle; it makes Initialize
    /// reparent without a visibility check and makes LoadContent skip the scroller settings.
    /// </summary>
    public bool UseExistingWindow = false;
    public static TextureManager Textures;
    /// <summary>
    /// Absolute bone transforms per model; Draw refills most of them every frame before using them
    /// as each mesh's base world matrix.
    /// </summary>
    Matrix[] innerTransforms, middleTransforms, outerTransforms, tiltedTransforms, lowerShellTransforms, upperShellTransforms;
    public static bool AlphaBlendEnabled = false;
    public static GraphicsDeviceManager GraphicsManager;
    SpriteBatch spriteBatch;
    /// <summary>
    /// Null means nothing scrolls; Update only moves ScrollPosition and DrawScene only draws text
    /// when this is set.
    /// </summary>
    public static string DisplayText = null;
    /// <summary>
    /// Milliseconds between scroller steps; each step moves the text 2 pixels left.
    /// </summary>
    float scrollInterval = 25.0f;
    float scrollTimer;
    /// <summary>
    /// fonts[FontIndex] measures and draws the scroller and fonts[ClockFontIndex] draws the clock,
    /// so both indices must stay in 0..7.
    /// </summary>
    SpriteFont[] fonts = new SpriteFont[8]; //array of spritefonts for Ab,Sny,Old,Times,Cbrs,Mdrn,Mono,Tchwrtr
    float measuredWidth, scrollEnd;
    public static Vector2 ScrollPosition, PanelOrigin;
    int screenWidth; //starting position of scrolling text
    public static int DefaultWidth; //firstany wide screen size that can have scrolling text, so it flows from side to center and out without delay
    /// <summary>
    /// Holds the worker that creates Textures; LoadTextures clears it when finished, so OnExiting
    /// aborts it only while it is still running.
    /// </summary>
    Thread loaderThread = null;
    /// <summary>
    /// Seconds of scene time; it drives the shells' bob and their slow turn and stops advancing
    /// while the info screen is shown.
    /// </summary>
    float elapsedSeconds = 0.0f;
    float infoSeconds = 0;
    float aspectRatio;
    /// <summary>
    /// The camera looks from here at the origin, where every model is centered.
    /// </summary>
    Vector3 cameraPosition = new Vector3(0, -5, 80);
    Matrix view, projection;
    public static HudComponent Hud;
    public static FpsCounter Panel;
    Gradient backgroundGradient;
    System.Timers.Timer timer = new System.Timers.Timer();
    Model innerModel, middleModel, outerModel, tiltedModel, lowerShellModel, upperShellModel;
    /// <summary>
    /// True while a zoom toward targetFieldOfView is in progress; the zoom block in Update ends it.
    /// </summary>
    bool zooming = false;
    bool pickNewZoom = true;
    float zoomTimer = 0;
    /// <summary>
    /// Milliseconds between zoom steps.
    /// </summary>
    float zoomInterval = 15;
    Random random = new Random();
    int zoomStep;
    /// <summary>
    /// Per-step field-of-view increments for a zoom in, rebuilt each time a new larger target is
    /// picked.
    /// </summary>
    List<float> zoomSteps = new List<float>();
    float zoomPickTimer;
    /// <summary>
    /// Milliseconds between chances to pick a new zoom target.
    /// </summary>
    float zoomPickInterval = 5000;
    /// <summary>
    /// 1 zooms in through zoomSteps, 0 zooms out by a fixed 0.5 degrees per step.
    /// </summary>
    int zoomDirection;
    /// <summary>
    /// Degrees; picked from 10 to 169 inclusive.
    /// </summary>
    float targetFieldOfView;
    /// <summary>
    /// Milliseconds the cubes stay fully shown before fading out.
    /// </summary>
    float holdDuration = 20000.0f;
    SpriteFont infoFont;
    /// <summary>
    /// Set elsewhere to ask the next Update to re-measure the scroller text and restart it at the
    /// window's right edge.
    /// </summary>
    public static bool ResizePending = false;
    /// <summary>
    /// Starts at FadeIn with cubeAlpha 0 and shellAlpha 1, so the first frames show only the shells
    /// and the cubes fade in over them.
    /// </summary>
    public static TransitionPhase Phase = TransitionPhase.FadeIn;
    float holdTimer;
    /// <summary>
    /// Opacity of the four inner models, stepped by 0.01 per fade tick; shellAlpha moves the
    /// opposite way so the two sum to about 1.
    /// </summary>
    float cubeAlpha;
    float shellAlpha = 1;
    float fadeTimer;
    /// <summary>
    /// Milliseconds between fade ticks; about 100 ticks make a full fade, so each fade lasts at
    /// least about 2.5 seconds.
    /// </summary>
    float fadeInterval = 25.0f;
    public static TitleComponent Title;
    /// <summary>
    /// Update moves through FadeIn, Hold, FadeOut and Reload in that order, and Reload hands back
    /// to FadeIn through Screens[0].NewTexture.
    /// </summary>
    public enum TransitionPhase { FadeIn, FadeOut, Hold, Reload }

    /// <summary>
    /// Runs the parameterless constructor first; a non-zero handle marks the game as hosted, and
    /// Initialize then reparents the window only if that parent is visible at start.
    /// </summary>
    public MainGame(IntPtr parentWindow)
        : this() //constructor
    {
        parentHandle = parentWindow;
        if (parentHandle != System.IntPtr.Zero)
        {
            IsHosted = true;
        }
        Content = new ResourceContentManager(Services, ResourceStrings.ResourceManager);
    }
    /// <summary>
    /// Like the constructor above, but a non-zero handle also sets UseExistingWindow, so Initialize
    /// always reparents and listens to the options form's text box.
    /// </summary>
    public MainGame(bool useExistingWindow, IntPtr parentWindow)
        : this() //constructor
    {
        parentHandle = parentWindow;
        if (parentHandle != System.IntPtr.Zero)
        {
            IsHosted = true;
            UseExistingWindow = true;
        }
        Content = new ResourceContentManager(Services, ResourceStrings.ResourceManager);
    }
    /// <summary>
    /// Every other constructor chains here first, so GraphicsManager always exists before
    /// Initialize reads its display mode.
    /// </summary>
    public MainGame() //constructor
    {
        GraphicsManager = new GraphicsDeviceManager(this);
        Content.RootDirectory = "Content";
        Content = new ResourceContentManager(Services, ResourceStrings.ResourceManager);
    }

    /// <summary>
    /// Host window handle, or zero for a stand-alone window.
    /// </summary>
    IntPtr parentHandle = System.IntPtr.Zero;
    /// <summary>
    /// When set, the next Update asks the HUD to refresh and clears it again.
    /// </summary>
    public static bool ResetRequested = false;
    /// <summary>
    /// Filled once in Initialize; ScrollColorIndex and TimeColorIndex index into it.
    /// </summary>
    public static List<Color> ColorPalette = new List<Color>();
    /// <summary>
    /// Index 5 is Beige in the order Initialize adds colors.
    /// </summary>
    public static int ScrollColorIndex = 5;
    /// <summary>
    /// Index 1 is AntiqueWhite in the order Initialize adds colors.
    /// </summary>
    public static int TimeColorIndex = 1;
    /// <summary>
    /// When true, Update freezes the scene timers and DrawScene shows only a blue screen with two
    /// centered lines of text.
    /// </summary>
    public static bool ShowInfoScreen = false;
    public static bool IsReady = false;
    public static bool IsDebug = false;
    public static int CurrentIndex = -1; //use for adding bellarix credits to multiple games
    /// <summary>
    /// Not read by the code shown.
    /// </summary>
    public static int LastIndex = 0;
    public static bool ZoomPeriodically = true;
    public static bool ShowClock = true;
    public static List<Starfield> Screens = new List<Starfield>();
    /// <summary>
    /// Degrees, passed to the projection every frame; random zooms keep it roughly between 10 and
    /// 170, but a value loaded from the FOV setting is used as saved.
    /// </summary>
    public static float FieldOfView = 60.0f;
    /// <summary>
    /// Zero-based index into fonts for the scroller; the ScrollFont setting stores it one-based.
    /// </summary>
    public static int FontIndex = 2;
    public static int ClockFontIndex = 2;
    public static bool ShowScroller = false;
    public static bool ShowShadow = true;
    /// <summary>
    /// DrawScene draws the clock only when this is 0; Initialize maps the MatrixRain setting -1, 0
    /// and 1 to modes 0, 1 and 2.
    /// </summary>
    public static int ClockMode = 2;

    protected override void Initialize()
    {
        //add colors from to list
        ColorPalette.Add(Color.AliceBlue);
        // The saved TextFont and TimeColor settings are positions in this list, so inserting or
        // reordering a color changes what every saved value shows; each run of Initialize appends,
        // giving 140 entries after one call.
        ColorPalette.Add(Color.AntiqueWhite);
        ColorPalette.Add(Color.Aqua);
        ColorPalette.Add(Color.Aquamarine);
        ColorPalette.Add(Color.Azure);
        ColorPalette.Add(Color.Beige);
        ColorPalette.Add(Color.Bisque);
        ColorPalette.Add(Color.Black);
        ColorPalette.Add(Color.BlanchedAlmond);
        ColorPalette.Add(Color.Blue);
        ColorPalette.Add(Color.BlueViolet);
        ColorPalette.Add(Color.Brown);
        ColorPalette.Add(Color.BurlyWood);
        ColorPalette.Add(Color.CadetBlue);
        ColorPalette.Add(Color.Chartreuse);
        ColorPalette.Add(Color.Chocolate);
        ColorPalette.Add(Color.Coral);
        ColorPalette.Add(Color.CornflowerBlue);
        ColorPalette.Add(Color.Cornsilk);
        ColorPalette.Add(Color.Crimson);
        ColorPalette.Add(Color.Cyan);
        ColorPalette.Add(Color.DarkBlue);
        ColorPalette.Add(Color.DarkCyan);
        ColorPalette.Add(Color.DarkGoldenrod);
        ColorPalette.Add(Color.DarkGray);
        ColorPalette.Add(Color.DarkGreen);
        ColorPalette.Add(Color.DarkKhaki);
        ColorPalette.Add(Color.DarkMagenta);
        ColorPalette.Add(Color.DarkOliveGreen);
        ColorPalette.Add(Color.DarkOrange);
        ColorPalette.Add(Color.DarkOrchid);
        ColorPalette.Add(Color.DarkRed);
        ColorPalette.Add(Color.DarkSalmon);
        ColorPalette.Add(Color.DarkSeaGreen);
        ColorPalette.Add(Color.DarkSlateBlue);
        ColorPalette.Add(Color.DarkSlateGray);
        ColorPalette.Add(Color.DarkTurquoise);
        ColorPalette.Add(Color.DarkViolet);
        ColorPalette.Add(Color.DeepPink);
        ColorPalette.Add(Color.DeepSkyBlue);
        ColorPalette.Add(Color.DimGray);
        ColorPalette.Add(Color.DodgerBlue);
        ColorPalette.Add(Color.Firebrick);
        ColorPalette.Add(Color.FloralWhite);
        ColorPalette.Add(Color.ForestGreen);
        ColorPalette.Add(Color.Fuchsia);
        ColorPalette.Add(Color.Gainsboro);
        ColorPalette.Add(Color.GhostWhite);
        ColorPalette.Add(Color.Gold);
        ColorPalette.Add(Color.Goldenrod);
        ColorPalette.Add(Color.Gray);
        ColorPalette.Add(Color.Green);
        ColorPalette.Add(Color.GreenYellow);
        ColorPalette.Add(Color.Honeydew);
        ColorPalette.Add(Color.HotPink);
        ColorPalette.Add(Color.IndianRed);
        ColorPalette.Add(Color.Indigo);
        ColorPalette.Add(Color.Ivory);
        ColorPalette.Add(Color.Khaki);
        ColorPalette.Add(Color.Lavender);
        ColorPalette.Add(Color.LavenderBlush);
        ColorPalette.Add(Color.LawnGreen);
        ColorPalette.Add(Color.LemonChiffon);
        ColorPalette.Add(Color.LightBlue);
        ColorPalette.Add(Color.LightCoral);
        ColorPalette.Add(Color.LightCyan);
        ColorPalette.Add(Color.LightGoldenrodYellow);
        ColorPalette.Add(Color.LightGreen);
        ColorPalette.Add(Color.LightGray);
        ColorPalette.Add(Color.LightPink);
        ColorPalette.Add(Color.LightSalmon);
        ColorPalette.Add(Color.LightSeaGreen);
        ColorPalette.Add(Color.LightSkyBlue);
        ColorPalette.Add(Color.LightSlateGray);
        ColorPalette.Add(Color.LightSteelBlue);
        ColorPalette.Add(Color.LightYellow);
        ColorPalette.Add(Color.Lime);
        ColorPalette.Add(Color.LimeGreen);
        ColorPalette.Add(Color.Linen);
        ColorPalette.Add(Color.Magenta);
        ColorPalette.Add(Color.Maroon);
        ColorPalette.Add(Color.MediumAquamarine);
        ColorPalette.Add(Color.MediumBlue);
        ColorPalette.Add(Color.MediumOrchid);
        ColorPalette.Add(Color.MediumPurple);
        ColorPalette.Add(Color.MediumSeaGreen);
        ColorPalette.Add(Color.MediumSlateBlue);
        ColorPalette.Add(Color.MediumSpringGreen);
        ColorPalette.Add(Color.MediumTurquoise);
        ColorPalette.Add(Color.MediumVioletRed);
        ColorPalette.Add(Color.MidnightBlue);
        ColorPalette.Add(Color.MintCream);
        ColorPalette.Add(Color.MistyRose);
        ColorPalette.Add(Color.Moccasin);
        ColorPalette.Add(Color.NavajoWhite);
        ColorPalette.Add(Color.Navy);
        ColorPalette.Add(Color.OldLace);
        ColorPalette.Add(Color.Olive);
        ColorPalette.Add(Color.OliveDrab);
        ColorPalette.Add(Color.Orange);
        ColorPalette.Add(Color.OrangeRed);
        ColorPalette.Add(Color.Orchid);
        ColorPalette.Add(Color.PaleGoldenrod);
        ColorPalette.Add(Color.PaleGreen);
        ColorPalette.Add(Color.PaleTurquoise);
        ColorPalette.Add(Color.PaleVioletRed);
        ColorPalette.Add(Color.PapayaWhip);
        ColorPalette.Add(Color.PeachPuff);
        ColorPalette.Add(Color.Peru);
        ColorPalette.Add(Color.Pink);
        ColorPalette.Add(Color.Plum);
        ColorPalette.Add(Color.PowderBlue);
        ColorPalette.Add(Color.Purple);
        ColorPalette.Add(Color.Red);
        ColorPalette.Add(Color.RosyBrown);
        ColorPalette.Add(Color.RoyalBlue);
        ColorPalette.Add(Color.SaddleBrown);
        ColorPalette.Add(Color.Salmon);
        ColorPalette.Add(Color.SandyBrown);
        ColorPalette.Add(Color.SeaGreen);
        ColorPalette.Add(Color.SeaShell);
        ColorPalette.Add(Color.Sienna);
        ColorPalette.Add(Color.Silver);
        ColorPalette.Add(Color.SkyBlue);
        ColorPalette.Add(Color.SlateBlue);
        ColorPalette.Add(Color.SlateGray);
        ColorPalette.Add(Color.Snow);
        ColorPalette.Add(Color.SpringGreen);
        ColorPalette.Add(Color.SteelBlue);
        ColorPalette.Add(Color.Tan);
        ColorPalette.Add(Color.Teal);
        ColorPalette.Add(Color.Thistle);
        ColorPalette.Add(Color.Tomato);
        ColorPalette.Add(Color.Turquoise);
        ColorPalette.Add(Color.Violet);
        ColorPalette.Add(Color.Wheat);
        ColorPalette.Add(Color.White);
        ColorPalette.Add(Color.WhiteSmoke);
        ColorPalette.Add(Color.Yellow);
        ColorPalette.Add(Color.YellowGreen);

        // With a variable time step each Update receives the real elapsed time, which is why every
        // timer below adds ElapsedGameTime instead of counting frames.
        IsFixedTimeStep = false; //non static variable

        if (!IsHosted) //not set as childform, which is used for preview in screensaver settings form
        {
            // Stand-alone mode takes the desktop's format and size so the full-screen back buffer
            // matches the current display mode.
            GraphicsManager.PreferredBackBufferFormat = GraphicsManager.GraphicsDevice.DisplayMode.Format;
            GraphicsManager.PreferredBackBufferWidth = GraphicsManager.GraphicsDevice.DisplayMode.Width;
            GraphicsManager.PreferredBackBufferHeight = GraphicsManager.GraphicsDevice.DisplayMode.Height;
            GraphicsManager.IsFullScreen = true;
            IsMouseVisible = false;
            GraphicsManager.ApplyChanges();
            // screenWidth is where the scroller restarts after each pass, so with a 1920-pixel
            // display the text re-enters at X 1920.
            screenWidth = GraphicsManager.PreferredBackBufferWidth;
            DefaultWidth = GraphicsManager.PreferredBackBufferWidth;
        }
        else
        {
            // Hosted mode keeps a window and the default back buffer size; MoveWindow below sizes
            // the window to the host's client area.
            GraphicsManager.IsFullScreen = false;
            IsMouseVisible = true;
            GraphicsManager.ApplyChanges();
            screenWidth = GraphicsManager.PreferredBackBufferWidth;
            DefaultWidth = GraphicsManager.PreferredBackBufferWidth;

            if (!UseExistingWindow) //not telling me its in preview mode so use method below to set window correctly once
            {
                // The check happens only here, so a host that becomes visible later never gets the
                // game window as its child.
                if (NativeMethods.IsWindowVisible(parentHandle))
                {
                    MainGame.NativeMethods.ClientRect rect = new MainGame.NativeMethods.ClientRect();
                    NativeMethods.GetClientRect(parentHandle, ref rect);

                    // SetParent embeds the window, SetWindowLong with -16 (GWL_STYLE) replaces its
                    // whole style with WS_CHILD (0x40000000), and MoveWindow then fills the host's
                    // client area, whose origin is 0,0.
                    NativeMethods.SetParent(Window.Handle, parentHandle);
                    NativeMethods.SetWindowLong(Window.Handle, -16, 0x40000000);
                    NativeMethods.MoveWindow(Window.Handle, rect.X, rect.Y, rect.Width, rect.Height, false);
                }

            }
            else  //is telling me it needs to resize when its settings form resizes window
            {
                MainGame.NativeMethods.ClientRect rect = new MainGame.NativeMethods.ClientRect();
                NativeMethods.GetClientRect(parentHandle, ref rect);

                NativeMethods.SetParent(Window.Handle, parentHandle);
                NativeMethods.SetWindowLong(Window.Handle, -16, 0x40000000);
                NativeMethods.MoveWindow(Window.Handle, rect.X, rect.Y, rect.Width, rect.Height, false);
                // Input must be assigned before Initialize runs on this path, because its text box
                // is subscribed here.
                Input.scrollTextBox.TextChanged += new EventHandler(OnTextChanged); //text input to scroll from settings form
            }
        }

        // ReadSetting returns "=" only when the settings key does not exist, so a first run writes
        // the defaults before any of the reads below.
        if (ReadSetting("MatrixRain") == "=")
        { ResetSettings(); }//reset if not for next start 
        // Provisional; the MeshBlending setting read below sets the final value.
        AlphaBlendEnabled = true;

        Title = new TitleComponent(this);
        Components.Add(Title);

        Hud = new HudComponent(this);
        Components.Add(Hud);

        Panel = new FpsCounter(this);
        Components.Add(Panel);

        // Screens[0] is the only starfield the code here reads; it textures all four inner models.
        Screens.Add(new Starfield());

        // Textures is created on this worker thread while the loop below polls every millisecond,
        // so Initialize does not continue until Textures is assigned and NextTexture can be called
        // on it.
        loaderThread = new Thread(LoadTextures);
        loaderThread.Name = "Session_Thread";
        loaderThread.Priority = ThreadPriority.Normal;

        loaderThread.Start();
        while (Textures == null) Thread.Sleep(1);
        Textures.NextTexture();
        // "-1" hides the HUD and any other value indexes SpriteStyle.Presets; a missing key
        // selects preset 1 and shows it.
        if (ReadSetting("ComputerIndex") != "=")
        {
            if (ReadSetting("ComputerIndex") != "-1")
            {
                Hud.SetStyle(SpriteStyle.Presets[int.Parse(ReadSetting("ComputerIndex"))]);
                Hud.Visible = true;
            }
            else
            {
                Hud.Visible = false;
            }
        }
        else
        {
            Hud.SetStyle(SpriteStyle.Presets[1]);
            Hud.Visible = true;
        }

        // Y is 90 for "-1", half the back buffer height minus 25 for "0" and the height minus 100
        // for "1"; with a 1080-pixel buffer that is 90, 515 or 980.
        if (ReadSetting("TextPosition") != "=")
        {
            if (ReadSetting("TextPosition") == "-1")
            {
                ScrollPosition.Y = 90;
            }
            if (ReadSetting("TextPosition") == "0")
            {
                ScrollPosition.Y = GraphicsManager.PreferredBackBufferHeight / 2 - 25;
            }
            if (ReadSetting("TextPosition") == "1")
            {
                ScrollPosition.Y = GraphicsManager.PreferredBackBufferHeight - 100;
            }

        }
        if (ReadSetting("OnScreen") != "=")
        {
            if (ReadSetting("OnScreen") == "True")
            {
                ShowClock = true;
            }
            else
            {
                ShowClock = false;
            }
        }
        // Only the exact text "True" turns debug on; a missing key forces it off.
        if (ReadSetting("Debug") != "=")
        {
            if (ReadSetting("Debug") == "True")
            {
                IsDebug = true;
            }
        }
        else
        {
            IsDebug = false;
        }
        if (ReadSetting("ComputerColor") != "=")
        {
            // The color value is passed on as stored; "-1" is used when the key is missing.
            Screens[0].SetColor(ReadSetting("ComputerColor"));
        }
        else
        {
            Screens[0].SetColor("-1");
        }
        // Builds the first starfield texture so the cubes have one before the first Draw.
        Screens[0].NewTexture();

        if (ReadSetting("FOV") != "=")
        {
            // Parsed with the current culture's number format.
            FieldOfView = Convert.ToSingle(ReadSetting("FOV"));
        }
        else
        {
            FieldOfView = 60;
        }
        // The mapping is inverted: "False" turns periodic zooming on and any other text turns it
        // off.
        if (ReadSetting("textDirection") != "=")
        {
            if (ReadSetting("textDirection") == "False")
            {
                ZoomPeriodically = true;
            }
            else
            {
                ZoomPeriodically = false;
            }
        }
        // "-1" shows the clock with the counter hidden, "0" shows the counter instead, "1" shows
        // neither; a missing key gives mode 2.
        if (ReadSetting("MatrixRain") != "=")
        {
            if (ReadSetting("MatrixRain") == "-1")
            {
                Panel.Visible = false;
                ClockMode = 0;
            }
            if (ReadSetting("MatrixRain") == "0")
            {
                ClockMode = 1;
                Panel.Visible = true;
            }
            if (ReadSetting("MatrixRain") == "1")
            {
                Panel.Visible = false;
                ClockMode = 2;
            }
        }
        else
        {
            ClockMode = 2;
        }
        if (ReadSetting("MeshBlending") != "=")
        {
            if (ReadSetting("MeshBlending") == "True")
            {
                AlphaBlendEnabled = true;
            }
            else
            {
                AlphaBlendEnabled = false;
            }
        }
        else
        {
            AlphaBlendEnabled = true;
        }
        if (ReadSetting("ScrollingText") != "=")
        {
            // A number N makes the scroller run N full passes and then switch off; "None" leaves
            // CurrentIndex at -1, so it repeats without end.
            if (!(ReadSetting("ScrollingText") == "None"))
            {
                CurrentIndex = 0;
                TotalItems = Convert.ToInt32(ReadSetting("ScrollingText"));
            }
        }
        if (ReadSetting("TextFont") != "=")
        {
            // Despite the key name, this value indexes ColorPalette for the scroller's text color.
            ScrollColorIndex = int.Parse(ReadSetting("TextFont"));
        }
        if (ReadSetting("OnScreenFont") != "=")
        {
            ClockFontIndex = int.Parse(ReadSetting("OnScreenFont"));
        }
        if (ReadSetting("TimeColor") != "=")
        {
            TimeColorIndex = int.Parse(ReadSetting("TimeColor"));
        }

        try
        {
            //share variables in persistent memory of my dll programme conversion select dll
            if (GetColorInd() == 1)
            {
                ShowInfoScreen = true;
            }

        }
        catch
        {
            //its not running defualt mode
        }


        // base.Initialize initializes the added components and then calls LoadContent, so every
        // setting above is in place before content loads.
        base.Initialize();
    }
    /// <summary>
    /// Re-measures DisplayText in the current scroll font and restarts it at the window's right
    /// edge; DisplayText and fonts must both be set, so call it only after LoadContent.
    /// </summary>
    public void UpdateTextMetrics()
    {
        measuredWidth = (int)fonts[FontIndex].MeasureString(DisplayText).X;
        scrollEnd = -measuredWidth;
        ScrollPosition.X = this.Window.ClientBounds.Width;
        TextWidth = measuredWidth;
    }
    /// <summary>
    /// Only raises the HUD's flag; the HUD acts on it in its own update.
    /// </summary>
    private void RequestHudRefresh(GameTime gameTime)
    {
        Hud.RefreshRequested = true;
    }

    /// <summary>
    /// Runs on the options form's text changes and repeats UpdateTextMetrics' steps with the new
    /// text; any exception, such as fonts not yet loaded, is swallowed, leaving DisplayText already
    /// replaced but the metrics unchanged.
    /// </summary>
    public void OnTextChanged(object sender, EventArgs e)
    {
        try
        {
            TextBox textBox = (TextBox)sender;
            DisplayText = textBox.Text;
            measuredWidth = (int)fonts[FontIndex].MeasureString(DisplayText).X;
            scrollEnd = -measuredWidth;
            ScrollPosition.X = this.Window.ClientBounds.Width;
            TextWidth = measuredWidth;

        }
        catch
        { }
    }

    //reset registry sequence
    internal static void ResetSettings()
    {

        // Writes the same keys Initialize and LoadContent read; a value changed here changes what
        // a first run shows.
        WriteSetting("MatrixRain", "1");
        WriteSetting("textDirection", "False");
        WriteSetting("FOV", "60");
        WriteSetting("ComputerIndex", "1");
        WriteSetting("ComputerColor", "-1");
        WriteSetting("MeshBlending", "True");
        WriteSetting("ShowText", "False");
        WriteSetting("SRText", "Welcome");
        WriteSetting("ScrollingText", "None");
        WriteSetting("TextPosition", "1");
        WriteSetting("Animate", "True");
        WriteSetting("ScrollFont", "1");
        WriteSetting("OnScreen", "True");
        WriteSetting("TextFont", "5");
        WriteSetting("OnScreenFont", "2");
        WriteSetting("TimeColor", "1");
    }
    /// <summary>
    /// CreateSubKey opens HKCU\SOFTWARE\&lt;product name&gt; or creates it, so writing never
    /// depends on the key already existing.
    /// </summary>
    internal static void WriteSetting(string name, string value)
    {
        RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\" + System.Windows.Forms.Application.ProductName);
        key.SetValue(name, value);
        key.Close();
    }

    /// <summary>
    /// Called from base.Initialize, after the settings and components are set up in Initialize.
    /// </summary>
    protected override void LoadContent()
    {
        spriteBatch = new SpriteBatch(GraphicsDevice);

        // The size argument is 1024.
        particles = new ParticleSystem(this, 512 * 2);

        renderTarget = new RenderTarget2D(
         GraphicsDevice,
         Window.ClientBounds.Width, Window.ClientBounds.Height,
         0, SurfaceFormat.Color);

        // ContentManager caches assets by name, so these six fields refer to one Model object, and
        // a bone transform set through one of them is seen through all of them.
        innerModel = Content.Load<Model>("me");
        middleModel = Content.Load<Model>("me");
        outerModel = Content.Load<Model>("me");
        tiltedModel = Content.Load<Model>("me");
        lowerShellModel = Content.Load<Model>("me");
        upperShellModel = Content.Load<Model>("me");

        // Copies the model's current absolute bone transforms; Draw recomputes most of these
        // arrays each frame from the shared model.
        innerTransforms = new Matrix[innerModel.Bones.Count];
        innerModel.CopyAbsoluteBoneTransformsTo(innerTransforms);

        middleTransforms = new Matrix[middleModel.Bones.Count];
        middleModel.CopyAbsoluteBoneTransformsTo(middleTransforms);

        outerTransforms = new Matrix[outerModel.Bones.Count];
        outerModel.CopyAbsoluteBoneTransformsTo(outerTransforms);

        tiltedTransforms = new Matrix[tiltedModel.Bones.Count];
        tiltedModel.CopyAbsoluteBoneTransformsTo(tiltedTransforms);
        tiltedModel.Bones[0].Transform = Matrix.CreateRotationX(MathHelper.ToRadians(45.0f));

        lowerShellTransforms = new Matrix[lowerShellModel.Bones.Count];
        // On the shared model these assignments replace the root bone's transform set for
        // tiltedModel just above.
        lowerShellModel.Bones[0].Transform = Matrix.CreateRotationX(MathHelper.ToRadians(0.0f));
        lowerShellModel.CopyAbsoluteBoneTransformsTo(lowerShellTransforms);

        upperShellTransforms = new Matrix[upperShellModel.Bones.Count];
        upperShellModel.Bones[0].Transform = Matrix.CreateRotationX(MathHelper.ToRadians(0.0f));
        upperShellModel.CopyAbsoluteBoneTransformsTo(upperShellTransforms);
        // The load order must match the index order named in the fonts field's comment, because
        // saved settings store these indices.
        fonts[0] = Content.Load<SpriteFont>("Ab");
        fonts[1] = Content.Load<SpriteFont>("Sny");
        fonts[2] = Content.Load<SpriteFont>("Old");
        fonts[3] = Content.Load<SpriteFont>("Times");
        fonts[4] = Content.Load<SpriteFont>("Cbrs");
        fonts[5] = Content.Load<SpriteFont>("Mdrn");
        fonts[6] = Content.Load<SpriteFont>("Mono");
        fonts[7] = Content.Load<SpriteFont>("Tchwrtr");
        // The info screen always uses the first font.
        infoFont = fonts[0];


        // DrawScene clears to this gradient's current color, and Update advances it every frame,
        // even during the info screen.
        backgroundGradient = new Gradient(10.0f, true, new Color[] { new Color(108, 146, 180), new Color(165, 182, 200), new Color(208, 198, 183), new Color(255, 203, 109), new Color(228, 176, 23), new Color(0, 165, 142), new Color(176, 63, 58), new Color(102, 88, 126), new Color(162, 176, 144) });

        // Scroller and shadow settings are read only when the window is not the options preview;
        // in the preview the text box supplies the text instead.
        if (!UseExistingWindow)
        {
            if (ReadSetting("ShowText") == "True")
            {
                ShowScroller = true;
                if (ReadSetting("ScrollFont") != "=")
                {
                    // Stored one-based, so "1" selects fonts[0].
                    FontIndex = int.Parse(ReadSetting("ScrollFont")) - 1;
                }
                else
                {
                    FontIndex = 0;
                }
                if (ReadSetting("SRText") != "=")
                {
                    // The text starts at screenWidth, just off the right edge, and is finished
                    // once its X falls below -measuredWidth.
                    DisplayText = ReadSetting("SRText"); //just onscreen if used
                    measuredWidth = (int)fonts[FontIndex].MeasureString(DisplayText).X;
                    scrollEnd = -measuredWidth;
                    ScrollPosition.X = screenWidth;
                    TextWidth = measuredWidth;
                }
                else
                {
                    DisplayText = "My Productions";
                    measuredWidth = (int)fonts[FontIndex].MeasureString(DisplayText).X;
                    scrollEnd = -measuredWidth;
                    ScrollPosition.X = screenWidth;
                    TextWidth = measuredWidth;
                }

                // Same position mapping as in Initialize, but a missing key puts the text 100
                // pixels above the bottom.
                if (ReadSetting("TextPosition") != "=")
                {
                    if (ReadSetting("TextPosition") == "-1")
                    {
                        ScrollPosition.Y = 90;
                    }
                    if (ReadSetting("TextPosition") == "0")
                    {
                        ScrollPosition.Y = GraphicsManager.PreferredBackBufferHeight / 2 - 25;
                    }
                    if (ReadSetting("TextPosition") == "1")
                    {
                        ScrollPosition.Y = GraphicsManager.PreferredBackBufferHeight - 100;
                    }

                }
                else
                {
                    ScrollPosition.Y = GraphicsManager.PreferredBackBufferHeight - 100;
                }
            }
            if (ReadSetting("Animate") != "=")
            {
                // ShowShadow makes both the clock and the scroller draw a black copy offset by 2
                // pixels beneath themselves.
                if (ReadSetting("Animate") == "True")
                {
                    ShowShadow = true;
                }
                else
                {
                    ShowShadow = false;
                }
            }
            else
            {
                ShowShadow = true;
            }
        }

    }
    /// <summary>
    /// Returns "=" when the key is missing, which every caller treats as "not set"; when the key
    /// exists but the named value does not, GetValue returns null instead.
    /// </summary>
    internal static string ReadSetting(string name)
    {
        RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\" + System.Windows.Forms.Application.ProductName);

        if (key != null)
        {
            string value = (string)key.GetValue(name);
            key.Close();
            return value;
        }
        else
        { return "=";
        }

    }

    protected override void UnloadContent()
    {

    }
    protected override void Update(GameTime gameTime)
    {
        // Handled before the rest of the frame so the scroller uses the new width in this Update.
        if (ResizePending == true)
        { UpdateTextMetrics(); ResizePending = false; }
        // Exit is requested as soon as the host window is hidden or gone, so a closed preview does
        // not leave this window running.
        if (IsHosted && !NativeMethods.IsWindowVisible(parentHandle)) //if its screensaver loadup running form and its window is gone, exit window
        {
            Exit();
        }
        // Scene timers, zooming, fades, scrolling and spin advance only while the info screen is
        // off, so leaving it resumes where they stopped.
        if (!ShowInfoScreen)
        {
            elapsedSeconds = elapsedSeconds + (float)gameTime.ElapsedGameTime.TotalSeconds;

            particles.Update(gameTime);


            //we need to update at singular intervals to ripple away from center(wave it) in color morph
            zoomPickTimer = zoomPickTimer + (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (zoomPickTimer > zoomPickInterval)
            {
                // With ZoomPeriodically false, no new zoom is picked after the first one, since
                // pickNewZoom starts true.
                if (ZoomPeriodically == true)
                {
                    pickNewZoom = true;
                }
                zoomPickTimer = 0;
            }
            //do a switch for direction of change, with background color for the object acting as text
            if (zooming == true)
            {
                // Steps happen at most once per zoomInterval, and the timer resets after each
                // step, so a slow frame still makes one step.
                zoomTimer = zoomTimer + (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (zoomTimer > zoomInterval)
                {
                    if (zoomDirection == 1)
                    {
                        // Zooming in stops once the field of view passes the target or the step
                        // list runs out; since the check comes before the add, it can end up to
                        // one step past the target.
                        if (FieldOfView <= targetFieldOfView && zoomStep < zoomSteps.Count)
                        {
                            FieldOfView = FieldOfView + zoomSteps[zoomStep];
                            zoomStep = zoomStep + 1;
                        }
                        else
                        {
                            zooming = false;
                        }
                    }
                    if (zoomDirection == 0)
                    {
                        if (zooming == true)
                        {
                            // Zooming out subtracts 0.5 until below the target, then snaps to it:
                            // from 100 to a target of 40 takes 121 steps, the last landing at 39.5
                            // and snapping to 40.
                            if (targetFieldOfView <= FieldOfView) //less than so it doesnt get out of bounds
                            {
                                FieldOfView = FieldOfView - 0.5f;
                            }
                            else
                            {
                                zooming = false;
                                FieldOfView = targetFieldOfView;
                            }
                        }
                    }

                    zoomTimer = 0;

                }
            }

            // pickNewZoom starts true, so the first Update always picks a target; zooming out
            // keeps the old zoomSteps, which only zooming in reads.
            if (pickNewZoom == true)
            {
                float startFieldOfView = FieldOfView;
                // Next's upper bound is exclusive, so targets run from 10 to 169 degrees.
                targetFieldOfView = random.Next(10, 170);
                if (targetFieldOfView > startFieldOfView)
                {
                    zoomStep = 0; //only set this once, or until reset, count goes through alist of values to adjsut view by
                    zoomDirection = 1;
                    zoomSteps.Clear();
                    int mode = 0;
                    // Picks one of GetZoomStepForLevel's seven levels, 0 through 6.
                    int level = random.Next(0, 7);

                    switch (mode)
                    {
                        case 0:
                            {
                                float scale;
                                // Level comes from random.Next(0, 7). Level 0 maps to 0 in
                                // GetZoomStepForLevel, so every step adds nothing and this zoom
                                // ends only when the step list runs out.
                                scale = GetZoomStepForLevel(level);
                                // Example: from 60 to 120 the span is 60 and third is 20, giving
                                // 40 full steps of scale followed by 20 shrinking ones.
                                int span = Convert.ToInt32(targetFieldOfView - startFieldOfView);

                                // When the span is under 3, third is 0, both loops add nothing and
                                // the zoom ends at its first step.
                                int third = span / 3; //2/3 still would crash so i used a third instead
                                int count = 0;
                                for (int index = 0; index < third * 2; index++) //so this never outruns the other part
                                {
                                    zoomSteps.Add(scale);
                                    count++;
                                }
                                float decrement;

                                // The shrinking steps fall linearly to 0: with scale 1.0 and third
                                // 20 the decrement is 0.05, giving 0.95, 0.90 and so on down to 0,
                                // for a total of 49.5 degrees after the first 40; float division
                                // by zero here does not throw.
                                decrement = scale / third;
                                for (int index = count; index < count + third; index++)
                                {
                                    zoomSteps.Add(Math.Abs(scale = scale - decrement));
                                }

                            }
                            break;
                        case 1:
                            {
                                int span = Convert.ToInt32(targetFieldOfView - startFieldOfView);
                                int third = span / 3; //2/3 still would crash so i used a third instead


                                int count = 0;
                                for (int index = 0; index < third * 2; index++) //so this never outruns the other part
                                {
                                    zoomSteps.Add(0.50f);
                                    count++;
                                }

                                float scale;
                                scale = 0.50f;
                                float decrement;


                                decrement = 0.50f / third;
                                for (int index = count; index < count + third; index++)
                                {
                                    zoomSteps.Add(Math.Abs(scale = scale - decrement));
                                }

                            }
                            break;
                        default:
                            {


                            }
                            break;

                    }

                }
                else
                {
                    // A target at or below the current field of view zooms out at the fixed rate,
                    // so no step list is built.
                    zoomDirection = 0;
                }
                pickNewZoom = false;
                zooming = true;
            }

            switch (Phase)
            {

                // Hold keeps the cubes fully shown for holdDuration milliseconds, then starts
                // fading them out.
                case TransitionPhase.Hold:
                    {
                        holdTimer = holdTimer + (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (holdTimer > holdDuration)
                        {
                            Phase = TransitionPhase.FadeOut;
                            holdTimer = 0;
                        }
                    }
                    break;
                case TransitionPhase.FadeIn:
                    { 

                        fadeTimer = fadeTimer + (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (fadeTimer > fadeInterval)
                        {


                            // Float steps of 0.01 may stop just short of 1, so the else branch
                            // pins both alphas to exact values before the hold starts.
                            if (cubeAlpha < 1.0f)
                            {
                                cubeAlpha = cubeAlpha + 0.01f;
                                shellAlpha = shellAlpha - 0.01f;
                            }
                            else
                            {
                                cubeAlpha = 1;
                                shellAlpha = 0;
                                // NextTexture runs once, when a fade-in completes, just before the
                                // hold starts.
                                Textures.NextTexture();
                                Phase = TransitionPhase.Hold;
                            }

                            fadeTimer = 0;
                        }
                    }
                    break;
                case TransitionPhase.FadeOut:
                    { 
                        fadeTimer = fadeTimer + (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (fadeTimer > fadeInterval)
                        { 

                            // The reverse of the fade-in; the pinned values leave the shells fully
                            // shown when Reload begins.
                            if (cubeAlpha > 0)
                            {
                                cubeAlpha = cubeAlpha - 0.01f;
                                shellAlpha = shellAlpha + 0.01f;
                            }
                            else
                            {
                                cubeAlpha = 0;
                                shellAlpha = 1;
                                Phase = TransitionPhase.Reload;
                            }

                            fadeTimer = 0;
                        }
                    }
                    break;
                case TransitionPhase.Reload:
                    {
                        // NewTexture makes the cubes' next starfield and sets Phase back to FadeIn.
                        Screens[0].NewTexture();
                    }
                    break;

            }

            // Example: every 25 ms the text moves 2 pixels, so a 400-pixel text on a 1920-pixel
            // screen takes about 290 steps, roughly 7 seconds, per pass.
            if (DisplayText != null)
            {
                scrollTimer = scrollTimer + (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (scrollTimer > scrollInterval)
                {
                    ScrollPosition.X -= 2;
                    if (ScrollPosition.X < -TextWidth)
                    {
                        ScrollPosition.X = screenWidth;
                        // Counting runs only when ScrollingText set a pass count; after the last
                        // pass ShowScroller stays off even though CurrentIndex keeps counting.
                        if (CurrentIndex != -1) //different states
                        {
                            CurrentIndex = CurrentIndex + 1; //increment next game scroll
                            if (CurrentIndex == TotalItems)
                            {
                                ShowScroller = false; //shut off my credit if its complete
                            }
                        }
                    }
                    scrollTimer = 0;
                }
            }
            // Read every frame so the projection follows a resized window.
            aspectRatio = GraphicsDevice.Viewport.AspectRatio;
            // spinSpeed is degrees per millisecond: 0.04 turns the models 40 degrees a second.
            spinAngle += (float)gameTime.ElapsedGameTime.TotalMilliseconds * MathHelper.ToRadians(spinSpeed);

            colorCycleTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // The first period runs at 0.04 for 4 s; after that the speed alternates between 0.03
            // for 2 s and 0.02 for 4 s.
            if (colorCycleTimer > colorCyclePeriod)
            {
                if (colorCycleFirst == true)
                {
                    colorCyclePeriod = 2000; //blue & green period
                    colorCycleFirst = false;
                    spinSpeed = 0.03f; //slower colors
                }
                else
                {
                    colorCyclePeriod = 4000; //purple, blue and green
                    colorCycleFirst = true;
                    spinSpeed = 0.02f;
                }
                colorCycleTimer = 0;
            }
        }

        backgroundGradient.Update(gameTime);


        // Only the info screen advances infoSeconds, so the subtitle's bob restarts from where it
        // paused.
        if (ShowInfoScreen)
        {
            infoSeconds = infoSeconds + (float)gameTime.ElapsedGameTime.TotalSeconds;
            infoBob = (float)Math.Sin(infoSeconds * 3.95f) * 4.5f;
        }
        if (ResetRequested)
        {
            RequestHudRefresh(gameTime);
            ResetRequested = false;
        }
        base.Update(gameTime);

    }

    /// <summary>
    /// Maps a level to a zoom step in degrees: 1 to 6 give 0.5 to 1.0 in steps of 0.1, and any
    /// other level, including 0, gives 0.
    /// </summary>
    public float GetZoomStepForLevel(int level)
    {
        float step = 0f;
        switch (level)
        {
            case 1:
                step = 0.5f;
                break;
            case 2:
                step = 0.6f;
                break;
            case 3:
                step = 0.7f;
                break;
            case 4:
                step = 0.8f;
                break;
            case 5:
                step = 0.9f;
                break;
            case 6:
                step = 1.0f;
                break;
            default:
                break;
        }
        return step;
    }

    protected override void Draw(GameTime gameTime)
    {
        DrawScene(gameTime);
    }

    /// <summary>
    /// Draws either the 3D scene with its overlays or the info screen, chosen by ShowInfoScreen.
    /// </summary>
    private void DrawScene(GameTime gameTime)
    {
        if (!ShowInfoScreen)
        {
            // An exception anywhere in the 3D part is swallowed, skipping the rest of the models
            // for that frame while components and text still draw below.
            try
            {
                GraphicsDevice.Clear(backgroundGradient.GetColor());
                particles.Draw(gameTime);
                view = Matrix.CreateLookAt(cameraPosition, Vector3.Zero, Vector3.Up);
                // The field of view is in degrees and must stay strictly between 0 and 180 for
                // this call.
                projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(FieldOfView), aspectRatio, 0.1f, 3340.0f);
                // When blending is off the render states are left as they were, so earlier states
                // stay in effect.
                if (AlphaBlendEnabled == true)
                {
                    GraphicsDevice.RenderState.AlphaBlendEnable = true;
                    GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
                    GraphicsDevice.RenderState.AlphaSourceBlend = Blend.One;
                    GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;
                    GraphicsDevice.RenderState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
                    GraphicsDevice.RenderState.BlendFunction = BlendFunction.Add;
                }
                foreach (ModelMesh mesh in upperShellModel.Meshes)
                {
                    foreach (BasicEffect basic in mesh.Effects)
                    {
                        // Bone transform, then scale, then a vertical bob of ±2 from the sine,
                        // then a slow turn about Y; the clamp to ±5 never engages because the bob
                        // stays within ±2.
                        Matrix world = upperShellTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(2.8f) * Matrix.CreateTranslation(0, MathHelper.Clamp((float)Math.Sin(elapsedSeconds * 2.0f) * 2.0f, -5, 5), 0) * Matrix.CreateRotationY(elapsedSeconds * -0.04f);
                        basic.View = view;
                        basic.World = world;
                        basic.Projection = projection;
                        basic.Alpha = shellAlpha;
                        basic.TextureEnabled = true;
                        // The shells use the shared TextureManager's texture and shellAlpha, while
                        // the cubes below use Screens[0] and cubeAlpha.
                        basic.Texture = Textures.GetTexture();

                        basic.PreferPerPixelLighting = true;
                    }
                    mesh.Draw();
                }

                foreach (ModelMesh mesh in lowerShellModel.Meshes)
                {
                    foreach (BasicEffect basic in mesh.Effects)
                    {
                        // Uses the cosine, so this shell bobs a quarter cycle out of step with the
                        // upper shell and turns the opposite way.
                        Matrix world = lowerShellTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(2.6f) * Matrix.CreateTranslation(0, MathHelper.Clamp((float)Math.Cos(elapsedSeconds * 2.0f) * 2.0f, -5, 5), 0) * Matrix.CreateRotationY(elapsedSeconds * 0.04f);
                        basic.View = view;
                        basic.World = world;
                        basic.Projection = projection;
                        basic.Alpha = shellAlpha;
                        basic.TextureEnabled = true;
                        basic.Texture = Textures.GetTexture();

                        basic.PreferPerPixelLighting = true;
                    }
                    mesh.Draw();
                }

                // The transforms are refilled every frame from the shared model before its meshes
                // are drawn.
                tiltedTransforms = new Matrix[tiltedModel.Bones.Count];
                tiltedModel.CopyAbsoluteBoneTransformsTo(tiltedTransforms);

                foreach (ModelMesh mesh in tiltedModel.Meshes)
                {
                    foreach (BasicEffect basic in mesh.Effects)
                    {
                        // The three rotations use spinAngle with different signs per model, so the
                        // nested models turn against one another.
                        Matrix world = tiltedTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(2.3f) * Matrix.CreateRotationY(spinAngle) * Matrix.CreateRotationZ(-spinAngle) * Matrix.CreateRotationX(spinAngle);
                        basic.View = view;
                        basic.World = world;
                        basic.Projection = projection;
                        basic.Alpha = cubeAlpha;
                        basic.TextureEnabled = true;
                        basic.Texture = Screens[0].GetTexture();
                        basic.PreferPerPixelLighting = true;
                    }
                    mesh.Draw();
                }

                outerTransforms = new Matrix[outerModel.Bones.Count];
                outerModel.CopyAbsoluteBoneTransformsTo(outerTransforms);

                foreach (ModelMesh mesh in outerModel.Meshes)
                {
                    foreach (BasicEffect basic in mesh.Effects)
                    {
                        Matrix world = outerTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(1.9f) * Matrix.CreateRotationY(spinAngle) * Matrix.CreateRotationZ(-spinAngle) * Matrix.CreateRotationX(-spinAngle);
                        basic.View = view;
                        basic.World = world;
                        basic.Projection = projection;
                        basic.Alpha = cubeAlpha;// alpha transition for loading a graphical resource, or transition as new cube created in center and old one fades out
                        basic.TextureEnabled = true;
                        basic.Texture = Screens[0].GetTexture();
                        basic.PreferPerPixelLighting = true;
                    }
                    mesh.Draw();
                }

                middleTransforms = new Matrix[middleModel.Bones.Count];
                middleModel.CopyAbsoluteBoneTransformsTo(middleTransforms);

                foreach (ModelMesh mesh in middleModel.Meshes)
                {
                    foreach (BasicEffect basic in mesh.Effects)
                    {
                        Matrix world = middleTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(1.7f) * Matrix.CreateRotationY(-spinAngle) * Matrix.CreateRotationZ(-spinAngle) * Matrix.CreateRotationX(-spinAngle);
                        basic.View = view;
                        basic.World = world;
                        basic.Projection = projection;
                        basic.Alpha = cubeAlpha;
                        basic.TextureEnabled = true;
                        basic.Texture = Screens[0].GetTexture();
                        basic.PreferPerPixelLighting = true;
                    }
                    mesh.Draw();
                }

                innerTransforms = new Matrix[innerModel.Bones.Count];
                innerModel.CopyAbsoluteBoneTransformsTo(innerTransforms);

                foreach (ModelMesh mesh in innerModel.Meshes)
                {
                    foreach (BasicEffect basic in mesh.Effects)
                    {
                        Matrix world = innerTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(1.5f) * Matrix.CreateRotationY(spinAngle) * Matrix.CreateRotationZ(spinAngle) * Matrix.CreateRotationX(spinAngle);
                        basic.View = view;
                        basic.World = world;
                        basic.Projection = projection;
                        // The innermost model is 0.2 more transparent than the others, so its
                        // alpha runs from -0.2 to 0.8 over a fade.
                        basic.Alpha = cubeAlpha-0.2f;
                        basic.TextureEnabled = true;
                        basic.Texture = Screens[0].GetTexture();
                        basic.PreferPerPixelLighting = true;
                    }
                    mesh.Draw();
                }
            }
            catch
            {
            }
            // Draws the added components after the models and before the clock and scroller, so
            // the text below lands on top of them.
            base.Draw(gameTime);

            // The clock draws at 32,32, with its shadow 2 pixels down and right when ShowShadow is
            // on.
            if (ClockMode == 0 && !ShowInfoScreen)
            { 
                DateTime now = System.DateTime.Now;
                string text = now.ToLongTimeString();
                // SaveState restores the device's render states after the batch, so the blend
                // settings used for the models are the same next frame.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
                if (ShowShadow == true)
                {
                    spriteBatch.DrawString(fonts[ClockFontIndex], text, new Vector2(34, 34), Color.Black);
                }
                spriteBatch.DrawString(fonts[ClockFontIndex], text, new Vector2(32, 32), ColorPalette[TimeColorIndex]);
                spriteBatch.End();
            }
            // Draws at ScrollPosition, which Update moves; the color is
            // ColorPalette[ScrollColorIndex].
            if (DisplayText != null && ShowScroller && !ShowInfoScreen)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
                if (ShowShadow == true)
                {
                    spriteBatch.DrawString(fonts[FontIndex], DisplayText, new Vector2(ScrollPosition.X + 2, ScrollPosition.Y + 2), Color.Black);
                }
                spriteBatch.DrawString(fonts[FontIndex], DisplayText, ScrollPosition, ColorPalette[ScrollColorIndex]);
                spriteBatch.End();
            }

        }
        else //modularized code for description writing
        {
            GraphicsDevice.Clear(Color.Blue);
            string title = "UltraSpheres";


            Vector2 titleSize = infoFont.MeasureString(title);

            // Subtracting half the measured size below centers each string on its position: the
            // title at a quarter of the height, the subtitle 90 pixels above the bottom plus
            // infoBob.
            Vector2 titlePosition = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 4);

            string subtitle = "LikeOld";
            Vector2 subtitleSize = infoFont.MeasureString(subtitle);

            Vector2 subtitlePosition = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height - 90 + infoBob);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);

            spriteBatch.DrawString(infoFont, subtitle, subtitlePosition - subtitleSize / 2, Color.White);

            spriteBatch.DrawString(infoFont, title, titlePosition - titleSize / 2, Color.Yellow);
            spriteBatch.End();

        }


    }

    /// <summary>
    /// Runs on loaderThread; Initialize polls until Textures is assigned, and the Exiting handler
    /// is added here before that assignment.
    /// </summary>
    private void LoadTextures()
    {

        this.Exiting += new EventHandler(OnExiting);
        Textures = new TextureManager();
        loaderThread = null;


    }

    /// <summary>
    /// Aborts the loader only if it has not yet cleared loaderThread, so normal exits after loading
    /// do nothing here.
    /// </summary>
    private void OnExiting(object sender, EventArgs e)
    {
        if (loaderThread != null)
        {
            loaderThread.Abort();
        }
    }

}

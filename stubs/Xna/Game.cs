// Stand-in for XNA 3.1's game classes, written for this screensaver; it is not the XNA framework.
// The game runs in a Windows Forms window: Run initialises the game, then updates and draws it
// about sixty times a second with real elapsed time until Exit is called or the window closes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public class Game
    {
        internal readonly Form form = new Form();
        internal GraphicsDeviceManager graphicsManager;
        private volatile bool exitRequested;
        private bool isMouseVisible = true;

        public Game()
        {
            Services = new GameServiceContainer();
            Content = new ContentManager(Services);
            Components = new List<GameComponent>();
            Window = new GameWindow(form);
        }

        public event EventHandler Exiting;

        public ContentManager Content { get; set; }
        public GameServiceContainer Services { get; private set; }
        public GameWindow Window { get; private set; }
        public List<GameComponent> Components { get; private set; }
        public GraphicsDevice GraphicsDevice { get { return graphicsManager.GraphicsDevice; } }
        public bool IsFixedTimeStep { get; set; }

        public bool IsMouseVisible
        {
            get { return isMouseVisible; }
            set
            {
                if (value != isMouseVisible)
                {
                    if (value) Cursor.Show(); else Cursor.Hide();
                }
                isMouseVisible = value;
            }
        }

        public void Run()
        {
            Initialize();
            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan last = TimeSpan.Zero;
            Exception failure = null;
            TimeSpan frame = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
            // The loop pumps the window's messages itself and needs no quit message, so it ends
            // even when the window is already gone, as in a host that closed.
            form.FormClosed += delegate { exitRequested = true; };
            form.Show();
            while (!exitRequested)
            {
                Application.DoEvents();
                try
                {
                    TimeSpan now = clock.Elapsed;
                    GameTime gameTime = new GameTime(IsFixedTimeStep ? frame : now - last);
                    last = now;
                    if (!exitRequested) Update(gameTime);
                    if (!exitRequested) { Draw(gameTime); GraphicsDevice.Present(); }
                }
                catch (Exception e)
                {
                    // As in XNA, an exception in Update or Draw ends the game and leaves Run.
                    failure = e;
                    exitRequested = true;
                }
                TimeSpan wait = last + frame - clock.Elapsed;
                if (wait > TimeSpan.Zero) Thread.Sleep(wait);
            }
            form.Close();
            if (Exiting != null) Exiting(this, EventArgs.Empty);
            foreach (GameComponent component in Components)
            {
                DrawableGameComponent drawable = component as DrawableGameComponent;
                if (drawable != null) drawable.Unload();
            }
            UnloadContent();
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>Ends the game after the current frame; safe to call from any thread.</summary>
        public void Exit()
        {
            exitRequested = true;
        }

        protected virtual void Initialize()
        {
            foreach (GameComponent component in Components)
            {
                component.Initialize();
            }
            LoadContent();
        }

        protected virtual void LoadContent() { }

        protected virtual void UnloadContent() { }

        protected virtual void Update(GameTime gameTime)
        {
            foreach (GameComponent component in Components)
            {
                component.Update(gameTime);
            }
        }

        protected virtual void Draw(GameTime gameTime)
        {
            foreach (GameComponent component in Components)
            {
                DrawableGameComponent drawable = component as DrawableGameComponent;
                if (drawable != null && drawable.Visible) drawable.Draw(gameTime);
            }
        }
    }

    /// <summary>Holds the game's services; nothing in the screensaver registers one.</summary>
    public sealed class GameServiceContainer : IServiceProvider
    {
        public object GetService(Type serviceType)
        {
            return null;
        }
    }

    public sealed class GameWindow
    {
        private readonly Form form;

        internal GameWindow(Form form)
        {
            this.form = form;
        }

        public IntPtr Handle { get { return form.Handle; } }

        public Rectangle ClientBounds
        {
            get { return new Rectangle(form.Left, form.Top, form.ClientSize.Width, form.ClientSize.Height); }
        }
    }

    public class GameTime
    {
        public GameTime(TimeSpan elapsedGameTime)
        {
            ElapsedGameTime = elapsedGameTime;
        }

        public TimeSpan ElapsedGameTime { get; private set; }
    }

    public class GameComponent
    {
        public GameComponent(Game game)
        {
            Game = game;
        }

        public Game Game { get; private set; }

        public virtual void Initialize() { }

        public virtual void Update(GameTime gameTime) { }
    }

    public class DrawableGameComponent : GameComponent
    {
        public DrawableGameComponent(Game game)
            : base(game)
        {
            Visible = true;
        }

        public GraphicsDevice GraphicsDevice { get { return Game.GraphicsDevice; } }
        public bool Visible { get; set; }

        public override void Initialize()
        {
            LoadContent();
        }

        protected virtual void LoadContent() { }

        protected virtual void UnloadContent() { }

        public virtual void Draw(GameTime gameTime) { }

        internal void Unload()
        {
            UnloadContent();
        }
    }

    /// <summary>
    /// Sizes the game's window: full screen is a borderless window over the whole screen,
    /// windowed a normal window whose client area is the preferred back buffer size.
    /// </summary>
    public class GraphicsDeviceManager
    {
        private readonly Game game;

        public GraphicsDeviceManager(Game game)
        {
            this.game = game;
            game.graphicsManager = this;
            GraphicsDevice = new GraphicsDevice(game.form);
            PreferredBackBufferFormat = SurfaceFormat.Color;
            PreferredBackBufferWidth = 800;
            PreferredBackBufferHeight = 600;
            ApplyChanges();
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public SurfaceFormat PreferredBackBufferFormat { get; set; }
        public int PreferredBackBufferWidth { get; set; }
        public int PreferredBackBufferHeight { get; set; }
        public bool IsFullScreen { get; set; }

        public void ApplyChanges()
        {
            Form form = game.form;
            form.StartPosition = FormStartPosition.Manual;
            if (IsFullScreen)
            {
                form.FormBorderStyle = FormBorderStyle.None;
                form.Bounds = Screen.PrimaryScreen.Bounds;
            }
            else
            {
                form.FormBorderStyle = FormBorderStyle.FixedSingle;
                form.ClientSize = new System.Drawing.Size(PreferredBackBufferWidth, PreferredBackBufferHeight);
            }
        }
    }
}

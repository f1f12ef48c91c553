/*
 * Tests drive MainGame through its static state and the registry key it reads. Settings clears the
 * key and stores the chosen values before each test. Initialized and Update call MainGame's
 * non-public Initialize and Update by reflection, so a test steps frames of a chosen length and
 * then checks static fields such as Phase, ClockMode and ScrollPosition. Other tests run the whole
 * loop until Exit is called from another thread, drive the options dialog with a Windows Forms
 * timer, or start the preview as a second mono process inside a host window.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

// MainGame keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreensaverTests
{
    /// <summary>
    /// MainGame's key: under Mono, Application.ProductName is the product of the assembly that
    /// asks. The test host has a HOME of its own (test.runsettings), so this is not the user's.
    /// </summary>
    const string Key = "SOFTWARE\\Screensaver";

    /// <summary>
    /// Starts from MainGame's own first-run defaults, then stores the given name=value pairs.
    /// </summary>
    static void Settings(params string[] pairs)
    {
        // Passing false makes the delete succeed when no earlier run has created the key yet.
        Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        MainGame.ResetSettings();
        foreach (string pair in pairs)
        {
            // Each pair is split at '=', and only the first two pieces are kept: "MatrixRain=-1"
            // stores "-1" under "MatrixRain". A value that holds a further '=' is cut off at it.
            MainGame.WriteSetting(pair.Split('=')[0], pair.Split('=')[1]);
        }
    }

    static object Call(MainGame game, string method, params object[] arguments)
    {
        // Initialize, Update and Draw are non-public, so they are reached through reflection. A
        // misspelt name makes GetMethod return null and Invoke fail. An exception thrown inside
        // the method arrives wrapped in TargetInvocationException.
        return typeof(MainGame).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(game, arguments);
    }

    /// <summary>A game initialised as Run initialises it, driven frame by frame by the test.</summary>
    static MainGame Initialized()
    {
        MainGame game = new MainGame();
        Call(game, "Initialize");
        return game;
    }

    static void Update(MainGame game, double milliseconds)
    {
        // The test chooses the length of each frame, so phase and scroll timings can be crossed in
        // a few exact steps.
        Call(game, "Update", new GameTime(TimeSpan.FromMilliseconds(milliseconds)));
    }

    [Fact]
    public void FullScreenRunKeepsUpdatingUntilExit()
    {
        Settings("ShowText=True");
        MainGame game = new MainGame();
        // Run blocks this thread until the game exits, so Exit has to come from another thread,
        // here after 1.5 s of real frames.
        new Thread(delegate() { Thread.Sleep(1500); game.Exit(); }).Start();
        game.Run();
        Assert.InRange(MainGame.ScrollPosition.X, -1000, Screen.PrimaryScreen.Bounds.Width - 20);
    }

    [Fact]
    public void FirstRunWritesEveryDefault()
    {
        Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        Initialized();
        Assert.Equal("1", MainGame.ReadSetting("MatrixRain"));
        Assert.Equal("Welcome", MainGame.ReadSetting("SRText"));
        // After a first run the key holds exactly the 16 defaults that Initialize writes.
        Assert.Equal(16, Registry.CurrentUser.OpenSubKey(Key).ValueCount);
        // The default clock colour must index ColorPalette.
        Assert.InRange(int.Parse(MainGame.ReadSetting("TimeColor")), 0, 139);
    }

    [Fact]
    public void PhasesCycleAndReloadMakesANewStarfield()
    {
        Settings();
        MainGame game = Initialized();
        Assert.Equal(MainGame.TransitionPhase.FadeIn, MainGame.Phase);
        // The loop is capped at 200 frames of 30 ms (6 s), so a fade that never ends fails the
        // next assertion instead of hanging the test.
        for (int frame = 0; frame < 200 && MainGame.Phase == MainGame.TransitionPhase.FadeIn; frame++)
        {
            Update(game, 30);
        }
        Assert.Equal(MainGame.TransitionPhase.Hold, MainGame.Phase);
        // One 19000 ms frame must leave Hold unchanged, and a further 1100 ms frame must end it,
        // which bounds the hold's length between those totals.
        Update(game, 19000);
        Assert.Equal(MainGame.TransitionPhase.Hold, MainGame.Phase);
        Update(game, 1100);
        Assert.Equal(MainGame.TransitionPhase.FadeOut, MainGame.Phase);
        for (int frame = 0; frame < 200 && MainGame.Phase == MainGame.TransitionPhase.FadeOut; frame++)
        {
            Update(game, 30);
        }
        Assert.Equal(MainGame.TransitionPhase.Reload, MainGame.Phase);
        // NotSame compares references, so the Reload frame must build a new texture object, not
        // refill the old one.
        Texture2D before = MainGame.Screens[0].GetTexture();
        Update(game, 30);
        Assert.Equal(MainGame.TransitionPhase.FadeIn, MainGame.Phase);
        Assert.NotSame(before, MainGame.Screens[0].GetTexture());
    }

    [Fact]
    public void GradientBlendsNeighboursAndBouncesOrWraps()
    {
        Color a = new Color(0, 0, 0), b = new Color(100, 100, 100), c = new Color(200, 200, 200);
        // Speed 100 moves one colour a second.
        Gradient bouncing = new Gradient(100, true, a, b, c);
        Gradient wrapping = new Gradient(100, false, a, b, c);
        // The bouncing gradient is traced from a: 0.5 s lands halfway to b (50); a further 2 s
        // stops on c instead of passing it; 0.5 s more comes back halfway toward b (150). The
        // wrapping gradient after 2.5 s is halfway from c round to a: (200 + 0) / 2 = 100.
        Assert.Equal(a, bouncing.GetColor());
        bouncing.Update(new GameTime(TimeSpan.FromSeconds(0.5)));
        Assert.Equal(new Color(50, 50, 50), bouncing.GetColor());
        bouncing.Update(new GameTime(TimeSpan.FromSeconds(2)));
        Assert.Equal(c, bouncing.GetColor());
        bouncing.Update(new GameTime(TimeSpan.FromSeconds(0.5)));
        Assert.Equal(new Color(150, 150, 150), bouncing.GetColor());
        wrapping.Update(new GameTime(TimeSpan.FromSeconds(2.5)));
        Assert.Equal(new Color(100, 100, 100), wrapping.GetColor());
    }

    [Fact]
    public void StarfieldDrawsStarsInTheStoredColour()
    {
        new MainGame();
        Starfield starfield = new Starfield();
        // The colour is passed as the decimal text of its ARGB integer.
        starfield.SetColor(System.Drawing.Color.Blue.ToArgb().ToString());
        starfield.NewTexture();
        Texture2D texture = starfield.GetTexture();
        Color[] pixels = new Color[texture.Width * texture.Height];
        texture.GetData(pixels);
        Assert.Contains(Color.Blue, pixels);
        // Every pixel must be either the star colour or black, so stars are drawn with no blended
        // edge pixels.
        Assert.All(pixels, pixel => Assert.True(pixel.Equals(Color.Blue) || pixel.Equals(Color.Black)));
    }

    [Theory]
    [InlineData("-1", "-1", 0, false, false)]
    [InlineData("0", "3", 1, true, true)]
    [InlineData("1", "1", 2, false, true)]
    public void OverlaysFollowTheRegistry(string matrixRain, string computerIndex, int clockMode, bool fpsVisible, bool hudVisible)
    {
        Settings("MatrixRain=" + matrixRain, "ComputerIndex=" + computerIndex);
        Initialized();
        Assert.Equal(clockMode, MainGame.ClockMode);
        Assert.Equal(fpsVisible, MainGame.Panel.Visible);
        Assert.Equal(hudVisible, MainGame.Hud.Visible);
    }

    [Fact]
    public void ScrollerStopsAfterItsPasses()
    {
        Settings("ShowText=True", "SRText=Hi", "ScrollingText=2");
        MainGame game = Initialized();
        Assert.True(MainGame.ShowScroller);
        int passes = 0;
        // The X position only grows when the text starts a new pass, so each rise is counted as
        // one pass; the frame count is capped at 5000 so that a scroller that never stops cannot
        // hang the test.
        for (int frame = 0; frame < 5000 && MainGame.ShowScroller; frame++)
        {
            float x = MainGame.ScrollPosition.X;
            Update(game, 30);
            if (MainGame.ScrollPosition.X > x) passes++;
        }
        Assert.False(MainGame.ShowScroller);
        Assert.Equal(2, passes);
    }

    [Theory]
    [InlineData("0", false)]
    [InlineData("1", true)]
    public void InfoScreenFollowsGetColorInd(string colorInd, bool infoScreen)
    {
        Settings();
        // ShowInfoScreen is static and outlives each test, so it is cleared before and after; the
        // variable is set before Initialize, which is where the flag is expected to be set.
        MainGame.ShowInfoScreen = false;
        Environment.SetEnvironmentVariable("SCREENSAVER_COLOR_IND", colorInd);
        try
        {
            MainGame game = Initialized();
            Assert.Equal(infoScreen, MainGame.ShowInfoScreen);
            // One Draw call runs the drawing path with the info screen on or off.
            Call(game, "Draw", new GameTime(TimeSpan.FromMilliseconds(30)));
        }
        finally
        {
            Environment.SetEnvironmentVariable("SCREENSAVER_COLOR_IND", null);
            MainGame.ShowInfoScreen = false;
        }
    }

    [Fact]
    public void SettingsDialogPreviewsTypedTextAndStoresWhatMainGameParses()
    {
        Settings();
        string previewed = null;
        // The dialog is shown twice on the same settings: cancelled first, then accepted.
        foreach (bool ok in new bool[] { false, true })
        {
            OptionsForm form = new OptionsForm();
            form.Shown += delegate
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                // A Windows Forms timer ticks on the dialog's own message loop, so the handler can
                // change controls and click buttons directly; the 2000 ms delay gives the modal
                // dialog time to appear first.
                timer.Interval = 2000;
                timer.Tick += delegate
                {
                    timer.Stop();
                    form.scrollTextBox.Text = "typed";
                    // The preview text is read before the button is clicked, so the typed text
                    // must reach DisplayText while the dialog is still open.
                    previewed = MainGame.DisplayText;
                    form.Controls.OfType<ComboBox>().First().SelectedIndex = 0;
                    (ok ? form.AcceptButton : form.CancelButton).PerformClick();
                };
                timer.Start();
            };
            form.ShowDialog();
            Assert.Equal("typed", previewed);
            // Cancel leaves the stored default "Welcome"; OK stores the typed text.
            Assert.Equal(ok ? "typed" : "Welcome", MainGame.ReadSetting("SRText"));
        }
        // Choosing index 0 in the first combo box is stored as MatrixRain "-1", which Initialize
        // maps to ClockMode 0, matching the first row of OverlaysFollowTheRegistry.
        Assert.Equal("-1", MainGame.ReadSetting("MatrixRain"));
        Assert.Equal("None", MainGame.ReadSetting("ScrollingText"));
        Initialized();
        Assert.Equal(0, MainGame.ClockMode);
    }

    [Fact]
    public void PreviewRunsInItsHostUntilTheHostCloses()
    {
        // The preview is another process: it reads the values that this one has written to disk.
        Settings();
        Registry.CurrentUser.OpenSubKey(Key).Flush();
        Form host = new Form();
        host.Show();
        // Pending messages are processed so that the host window exists on screen before its
        // handle is passed on.
        Application.DoEvents();
        // "/p" followed by a window handle is the screensaver preview convention: the preview
        // draws inside that window. The assembly path is quoted in case it holds spaces.
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(MainGame).Assembly.Location + "\" /p " + host.Handle);
        start.UseShellExecute = false;
        Process preview = Process.Start(start);
        try
        {
            // False means the preview is still running after 4 s, as it should be while its host
            // is open.
            Assert.False(preview.WaitForExit(4000));
            // Closing the host destroys its X window, and the preview's window inside it.
            host.Close();
            Application.DoEvents();
            Assert.True(preview.WaitForExit(5000));
        }
        finally
        {
            // A preview that is still alive after a failed assertion is killed, so it does not
            // outlive the test run.
            if (!preview.HasExited) preview.Kill();
            host.Dispose();
        }
    }
}

using System;
using System.Windows.Forms;

/// <summary>
/// The start, by the screensaver convention: /s or no argument runs full screen, /p HWND previews
/// inside that window, /c opens the settings and /c:HWND opens them owned by that window.
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string mode = args.Length > 0 ? args[0].ToLowerInvariant() : "/s";
        if (mode.StartsWith("/c"))
        {
            Application.EnableVisualStyles();
            OptionsForm form = new OptionsForm();
            if (mode.StartsWith("/c:"))
            {
                form.ShowDialog(new NativeWindow(new IntPtr(long.Parse(mode.Substring(3)))));
            }
            else
            {
                form.ShowDialog();
            }
        }
        else if (mode == "/p")
        {
            new MainGame(new IntPtr(long.Parse(args[1]))).Run();
        }
        else
        {
            new MainGame().Run();
        }
    }
}

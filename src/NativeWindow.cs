/*
 * Wraps a raw window handle as an IWin32Window for Windows Forms calls.
 */
using System;
using System.Windows.Forms;

public sealed class NativeWindow : IWin32Window
{
	private IntPtr windowHandle;
	public NativeWindow(IntPtr handle)
	{		
		windowHandle = handle;
	}

	public IntPtr Handle
	{
		get { return windowHandle; }
	}
}

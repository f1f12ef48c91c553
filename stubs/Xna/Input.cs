// Stand-in for XNA 3.1's input namespace, written for this screensaver; it is not the XNA
// framework. FpsCounter and Starfield import the namespace; nothing in it is called.
namespace Microsoft.Xna.Framework.Input
{
    public enum Keys { None }
}

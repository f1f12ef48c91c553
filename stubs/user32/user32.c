/* Stand-in for the user32.dll calls that MainGame.NativeMethods makes, for Mono on X11; it is not
   Windows. Mono's window handles are X window ids, so the calls act on X windows through a
   connection of their own. A form's handle is the client window inside the form's outer X
   window, so SetParent and MoveWindow act on that outer window, as Windows acts on the whole
   form. An X error, such as for a window that is gone, is not fatal: the call just fails. */
#include <X11/Xlib.h>

static Display *display;
static int failed;

static int on_error(Display *d, XErrorEvent *e)
{
    failed = 1;
    return 0;
}

static XErrorHandler begin(void)
{
    if (!display) display = XOpenDisplay(NULL);
    failed = 0;
    return XSetErrorHandler(on_error);
}

static int end(XErrorHandler previous)
{
    XSync(display, False);
    XSetErrorHandler(previous);
    return !failed;
}

static Window outer(Window w)
{
    Window root, parent, *children;
    unsigned int count;
    if (!XQueryTree(display, w, &root, &parent, &children, &count)) return w;
    if (children) XFree(children);
    return parent;
}

int IsWindowVisible(Window w)
{
    XWindowAttributes a;
    XErrorHandler previous = begin();
    int ok = XGetWindowAttributes(display, w, &a);
    return end(previous) && ok && a.map_state == IsViewable;
}

/* Fills left, top, right and bottom: 0, 0, width and height. */
int GetClientRect(Window w, int *rect)
{
    XWindowAttributes a;
    XErrorHandler previous = begin();
    int ok = XGetWindowAttributes(display, w, &a);
    if (!end(previous) || !ok) return 0;
    rect[0] = rect[1] = 0;
    rect[2] = a.width;
    rect[3] = a.height;
    return 1;
}

void SetParent(Window child, Window parent)
{
    XErrorHandler previous = begin();
    XReparentWindow(display, outer(child), parent, 0, 0);
    end(previous);
}

void MoveWindow(Window w, int x, int y, int width, int height, int repaint)
{
    XErrorHandler previous = begin();
    XMoveResizeWindow(display, outer(w), x, y, width, height);
    end(previous);
}

/* Window styles have no X counterpart: a reparented window has no frame of its own. */
void SetWindowLong(Window w, int index, int value)
{
}

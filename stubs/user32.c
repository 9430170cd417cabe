/*
 * Stand-in for Windows' user32.dll on X11: only keybd_event, the one call MainForm makes.
 * It maps each virtual-key code that MainForm sends to its X keysym and injects a key press,
 * or a release when KEYEVENTF_KEYUP (0x0002) is set, with XTest into the display named by DISPLAY.
 * Mono loads it as libuser32.so from LD_LIBRARY_PATH.
 */
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>

static KeySym keysym(unsigned char vk)
{
	switch (vk) {
	case 0x08: return XK_BackSpace;
	case 0x09: return XK_Tab;
	case 0x0d: return XK_Return;
	case 0x12: return XK_Alt_L;
	case 0x1b: return XK_Escape;
	case 0x20: return XK_space;
	case 0x21: return XK_Prior;
	case 0x22: return XK_Next;
	case 0x25: return XK_Left;
	case 0x26: return XK_Up;
	case 0x27: return XK_Right;
	case 0x28: return XK_Down;
	case 0x5b: return XK_Super_L;
	}
	return NoSymbol;
}

unsigned int keybd_event(unsigned char vk, unsigned char scan, unsigned int flags, uintptr_t extra)
{
	static Display *display;
	KeyCode code;
	if (!display && !(display = XOpenDisplay(NULL)))
		return 0;
	code = XKeysymToKeycode(display, keysym(vk));
	if (code) {
		XTestFakeKeyEvent(display, code, !(flags & 0x0002), CurrentTime);
		XFlush(display);
	}
	return 0;
}

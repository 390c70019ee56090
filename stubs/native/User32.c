/* Stand-in for user32.dll's SetForegroundWindow: under Mono's X11 forms there is no Windows
   window manager to ask, so it accepts the request and reports success. */
int SetForegroundWindow(void *hWnd)
{
    return hWnd != 0;
}

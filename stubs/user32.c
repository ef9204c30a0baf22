/* Stand-in for the two user32 calls that SigCaptureForm makes through DllImport, SetWindowPos
   (Option.TopWin) and BringWindowToTop, which have no library behind them on Linux. The build
   makes libuser32.so from this file and Mono loads it for "user32"; both calls return as a
   window manager would that had done them. */
void SetWindowPos(void *hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int wFlags)
{
}

int BringWindowToTop(void *hWnd)
{
    return 1;
}

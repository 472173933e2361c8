// Stand-in for the user32.dll functions Module1 calls as its own members (Windows window
// manager). On Linux there is no Windows shell: no window of the taskbar classes exists, so the
// lookups find none, messages have no receiver, and the default procedure does nothing.
using System.Windows.Forms;

internal struct RECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}

internal static unsafe partial class Module1
{
    // FindWindowW: no top-level window of a Windows shell class exists here.
    internal static HWND__* FindWindowW(string lpClassName, string lpWindowName)
    {
        return null;
    }

    // FindWindowExW: a child of no window is no window.
    internal static HWND__* FindWindowExW(HWND__* hWndParent, HWND__* hWndChildAfter, string lpszClass, string lpszWindow)
    {
        return null;
    }

    // GetClientRect: a window that doesn't exist has an empty client area; returns FALSE.
    internal static int GetClientRect(HWND__* hWnd, RECT* lpRect)
    {
        *lpRect = new RECT();
        return 0;
    }

    // SendMessageW: there is no window procedure behind the handle, so the result is 0.
    internal static int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return 0;
    }

    // PostQuitMessage: ends the message loop of the calling thread.
    internal static void PostQuitMessage(int nExitCode)
    {
        Application.ExitThread();
    }

    // DefWindowProcW: default handling of a message no one handles; nothing to do, result 0.
    internal static int DefWindowProcW(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return 0;
    }
}

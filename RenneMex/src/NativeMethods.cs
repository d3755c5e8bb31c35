/*
 * Declares the user32, kernel32 and dwmapi functions the program calls. It also exposes the window
 * style, position flag, hot-key modifier and layering constants passed to them, as typed values
 * cast from enums. Most entry points are plain extern declarations, but a few are private and
 * wrapped to give callers simpler signatures. GetWindowPlacement fills in the structure's length
 * field, the window-long functions convert IntPtr results to long, and EnumWindows adapts a
 * ref-list callback to the native callback shape. Hot-key registration, cursor and key polling,
 * process image path lookup and DWM attribute queries are declared here for other code to use.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RenneMex.Source
{
    /// <summary>
    /// Win32 API の呼び出しと定数
    /// </summary>
    public static class NativeMethods
    {
        #region 定数

        /// <summary>
        /// 拡張ウィンドウ スタイルの取得/設定
        /// </summary>
        public const int GWL_EXSTYLE = (int)GWL.GWL_EXSTYLE;

        /// <summary>
        /// レイヤード ウィンドウ
        /// </summary>
        public const long WS_EX_LAYERED = (long)WS_EX.WS_EX_LAYERED;

        /// <summary>
        /// 最前面ウィンドウ
        /// </summary>
        public const long WS_EX_TOPMOST = (long)WS_EX.WS_EX_TOPMOST;

        /// <summary>
        /// 最前面以外のウィンドウの先頭
        /// </summary>
        public static readonly IntPtr HWND_NOTOPMOST = (IntPtr)HwndInsertAfter.HWND_NOTOPMOST;

        /// <summary>
        /// 最前面ウィンドウ
        /// </summary>
        public static readonly IntPtr HWND_TOPMOST = (IntPtr)HwndInsertAfter.HWND_TOPMOST;

        /// <summary>
        /// サイズを変更しない
        /// </summary>
        public const uint SWP_NOSIZE = (uint)SWP.SWP_NOSIZE;

        /// <summary>
        /// 位置を変更しない
        /// </summary>
        public const uint SWP_NOMOVE = (uint)SWP.SWP_NOMOVE;

        /// <summary>
        /// Z オーダーを変更しない
        /// </summary>
        public const uint SWP_NOZORDER = (uint)SWP.SWP_NOZORDER;

        /// <summary>
        /// アクティブにしない
        /// </summary>
        public const uint SWP_NOACTIVATE = (uint)SWP.SWP_NOACTIVATE;

        /// <summary>
        /// Alt キー
        /// </summary>
        public const uint MOD_ALT = (uint)MOD.MOD_ALT;

        /// <summary>
        /// Ctrl キー
        /// </summary>
        public const uint MOD_CONTROL = (uint)MOD.MOD_CONTROL;

        /// <summary>
        /// Shift キー
        /// </summary>
        public const uint MOD_SHIFT = (uint)MOD.MOD_SHIFT;

        /// <summary>
        /// Windows キー
        /// </summary>
        public const uint MOD_WIN = (uint)MOD.MOD_WIN;

        /// <summary>
        /// アルファ値で透明度を指定
        /// </summary>
        public const uint LWA_ALPHA = (uint)LWA.LWA_ALPHA;

        /// <summary>
        /// ウィンドウの表示状態 (WINDOWPLACEMENT.showCmd と比較、ShowWindow に渡す)
        /// </summary>
        public static class ShowWindow_Cmd
        {
            /// <summary>
            /// 通常
            /// </summary>
            public const int ShowNormal = (int)SW.SW_SHOWNORMAL;

            /// <summary>
            /// 最大化
            /// </summary>
            public const int ShowMaximized = (int)SW.SW_SHOWMAXIMIZED;
        }

        #endregion

        #region ウィンドウ

        /// <summary>
        /// Returns the handle of the foreground window, or zero when there is none, such as while
        /// activation is changing.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// The system may refuse to change the foreground window; a false result reports that.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Checks whether a saved handle still refers to an existing window, since that window may
        /// have closed since the handle was stored.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hwnd);

        /// <summary>
        /// True for a minimized window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hwnd);

        /// <summary>
        /// command takes the ShowWindow_Cmd values.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hwnd, int command);

        /// <summary>
        /// GetWindowRect gives the outer frame in screen coordinates. GetClientRect gives the
        /// client area relative to its own corner, so only its width and height can be compared
        /// with the outer frame.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hwnd, out RECT rect);

        [DllImport("user32.dll")]
        public static extern bool GetClientRect(IntPtr hwnd, out RECT rect);

        /// <summary>
        /// This is the native import; the int overload below casts its arguments to these types.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hwnd, IntPtr insert_after, int x, int y, int width, int height, uint flags);

        /// <summary>
        /// ウィンドウの位置、サイズ、Z オーダーを変更 (挿入位置とフラグを整数で指定)
        /// </summary>
        public static bool SetWindowPos(IntPtr hwnd, int insert_after, int x, int y, int width, int height, int flags)
        {
            // A negative int becomes a negative IntPtr, which matches how the special insert-after
            // handles are represented. The flags are reinterpreted as uint.
            return SetWindowPos(hwnd, (IntPtr)insert_after, x, y, width, height, (uint)flags);
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowPlacement")]
        private static extern bool GetWindowPlacementNative(IntPtr hwnd, ref WINDOWPLACEMENT window_placement);

        /// <summary>
        /// ウィンドウの配置を取得
        /// </summary>
        public static bool GetWindowPlacement(IntPtr hwnd, out WINDOWPLACEMENT window_placement)
        {
            // The length field must hold the structure size before the call, or the API fails. It
            // is set here so callers need not set it.
            window_placement = new WINDOWPLACEMENT() { length = Marshal.SizeOf<WINDOWPLACEMENT>() };
            return GetWindowPlacementNative(hwnd, ref window_placement);
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtrW")]
        private static extern IntPtr GetWindowLongPtrNative(IntPtr hwnd, int index);

        /// <summary>
        /// ウィンドウの情報 (スタイルなど) を取得
        /// </summary>
        public static long GetWindowLongPtr(IntPtr hwnd, int index)
        {
            // The pointer-sized result is widened to long in both 32-bit and 64-bit processes.
            return GetWindowLongPtrNative(hwnd, index).ToInt64();
        }

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtrW")]
        private static extern IntPtr SetWindowLongPtrNative(IntPtr hwnd, int index, IntPtr value);

        /// <summary>
        /// ウィンドウの情報 (スタイルなど) を設定
        /// </summary>
        public static long SetWindowLongPtr(IntPtr hwnd, int index, int value)
        {
            // The return value is the previous setting at that index, widened to long.
            return SetWindowLongPtrNative(hwnd, index, (IntPtr)value).ToInt64();
        }

        /// <summary>
        /// With LWA_ALPHA in flags, alpha is the opacity, from 0 (transparent) to 255 (opaque). The
        /// window needs WS_EX_LAYERED for these attributes to apply.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetLayeredWindowAttributes(IntPtr hwnd, out uint color_key, out byte alpha, out uint flags);

        [DllImport("user32.dll")]
        public static extern bool SetLayeredWindowAttributes(IntPtr hwnd, uint color_key, byte alpha, uint flags);

        /// <summary>
        /// Gives the title length in characters, which callers can use to size the StringBuilder
        /// for GetWindowText.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWindowTextLength(IntPtr hwnd);

        /// <summary>
        /// max_count includes the terminating null, so the copied text is at most max_count - 1
        /// characters.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWindowText(IntPtr hwnd, StringBuilder text, int max_count);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetClassName(IntPtr hwnd, StringBuilder class_name, int max_count);

        /// <summary>
        /// Queues the message and returns without waiting for the target window to process it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hwnd, uint message, nint wparam, nint lparam);

        /// <summary>
        /// id identifies the hot key for this window so that UnregisterHotKey can remove it.
        /// Registration fails if the same key combination is already registered.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool RegisterHotKey(IntPtr hwnd, int id, uint modifiers, uint virtual_key);

        [DllImport("user32.dll")]
        public static extern bool UnregisterHotKey(IntPtr hwnd, int id);

        /// <summary>
        /// Returns the cursor position in screen coordinates.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out POINT point);

        /// <summary>
        /// The most significant bit of the result is set while the key is held down.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int virtual_key);

        /// <summary>
        /// EnumWindows に渡すコールバック
        /// </summary>
        private delegate bool EnumWindowsProc(IntPtr hwnd, IntPtr lparam);

        /// <summary>
        /// The native function calls back synchronously until a callback returns false or every
        /// top-level window has been visited.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnumWindows")]
        private static extern bool EnumWindowsNative(EnumWindowsProc callback, IntPtr lparam);

        /// <summary>
        /// トップレベル ウィンドウを列挙して、ウィンドウごとにコールバックを呼ぶ (0 を返すと終了)
        /// </summary>
        public static bool EnumWindows(NativeMethodsDelegate.EnumWindowCallbackDelegate callback, ref WindowHandleList window_handle_list)
        {
            // A lambda cannot capture a ref parameter, so the list reference is copied into a
            // local, used by the callback, and copied back afterwards.
            WindowHandleList handle_list = window_handle_list;
            // A nonzero callback result continues enumeration, and 0 stops it.
            bool result = EnumWindowsNative((hwnd, lparam) => callback(hwnd, ref handle_list) != 0, IntPtr.Zero);
            window_handle_list = handle_list;
            return result;
        }

        /// <summary>
        /// Returns an HRESULT, where 0 means the attribute value was read into value.
        /// </summary>
        [DllImport("dwmapi.dll")]
        public static extern int DwmGetWindowAttribute(IntPtr hwnd, DWMWINDOWATTRIBUTE attribute, out int value, int size);

        #endregion

        #region プロセス

        /// <summary>
        /// Returns the thread ID and writes the owning process ID to process_id.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hwnd, out int process_id);

        /// <summary>
        /// Returns a zero handle on failure. A nonzero handle must be released with CloseHandle.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr OpenProcess(ProcessAccessFlags access, bool inherit_handle, int process_id);

        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// size carries the buffer capacity in and the written path length out.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern bool QueryFullProcessImageName(IntPtr process, int flags, StringBuilder name, ref int size);

        #endregion
    }
}

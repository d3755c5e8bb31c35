using System;

namespace RenneMex.Source
{
    /// <summary>
    /// Holds callback delegate signatures used when calling native window enumeration functions.
    /// </summary>
    public static class NativeMethodsDelegate
    {
        /// <summary>
        /// ウインドウ列挙のコールバック
        /// </summary>
        /// <param name="hwnd">ウインドウハンドル</param>
        /// <param name="lParam">ウインドウハンドル一覧</param>
        /// <returns></returns>
        public delegate int EnumWindowCallbackDelegate(IntPtr hwnd, ref WindowHandleList lParam);
    }
}

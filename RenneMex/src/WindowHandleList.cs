using System.Collections.Generic;

namespace RenneMex.Source
{
    /// <summary>
    /// ウィンドウ ハンドルのリスト
    /// </summary>
    public class WindowHandleList
    {
        /// <summary>
        /// ウィンドウ ハンドルのリスト
        /// </summary>
        public List<nint> Hwnd = new();
    }
}

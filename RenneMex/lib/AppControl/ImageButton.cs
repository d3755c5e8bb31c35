using System.Windows.Controls;

namespace AppControl
{
    /// <summary>
    /// 文字を表示するボタン
    /// </summary>
    public class ImageButton : Button
    {
        /// <summary>
        /// 文字
        /// </summary>
        public string Text
        {
            get => Content as string;
            set => Content = value;
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AppControl
{
    /// <summary>
    /// 有効状態の印が付いたリストボックスの項目
    /// </summary>
    public class ListBoxItemValidState : ListBoxItem
    {
        /// <summary>
        /// 有効状態
        /// </summary>
        private bool ValidState;

        /// <summary>
        /// 文字 (Content と同じ)
        /// </summary>
        public string Text
        {
            get => Content as string;
            set => Content = value;
        }

        /// <summary>
        /// 有効状態 (有効な時は左端に印を表示)
        /// </summary>
        public bool IsValidState
        {
            get => ValidState;
            set
            {
                ValidState = value;
                BorderBrush = value ? Brushes.DodgerBlue : Brushes.LightGray;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListBoxItemValidState()
        {
            BorderThickness = new Thickness(5, 0, 0, 0);
            BorderBrush = Brushes.LightGray;
            Padding = new Thickness(5, 2, 2, 2);
            VerticalContentAlignment = VerticalAlignment.Center;
        }
    }
}

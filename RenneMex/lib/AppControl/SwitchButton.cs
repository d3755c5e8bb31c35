using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AppControl
{
    /// <summary>
    /// 有効状態変更イベントの引数
    /// </summary>
    public class SwitchButtonEventArgs : EventArgs
    {
        /// <summary>
        /// 変更後の有効状態
        /// </summary>
        public bool IsValidState;
    }

    /// <summary>
    /// 文字付きのオン/オフ切り替えボタン
    /// </summary>
    public class SwitchButton : UserControl
    {
        /// <summary>
        /// 切り替えボタン
        /// </summary>
        private readonly ToggleButton ToggleButtonSwitch = new() { Width = 44, Margin = new Thickness(0, 0, 5, 0), VerticalAlignment = VerticalAlignment.Center, Content = "OFF" };

        /// <summary>
        /// 文字
        /// </summary>
        private readonly TextBlock TextBlockText = new() { VerticalAlignment = VerticalAlignment.Center, TextWrapping = TextWrapping.Wrap };

        /// <summary>
        /// 有効状態
        /// </summary>
        private bool ValidState;

        /// <summary>
        /// 有効状態が変更された
        /// </summary>
        public event EventHandler<SwitchButtonEventArgs> ChangeValidState;

        /// <summary>
        /// 文字
        /// </summary>
        public string Text
        {
            get => TextBlockText.Text;
            set => TextBlockText.Text = value;
        }

        /// <summary>
        /// 有効状態 (変更するとイベントを発生)
        /// </summary>
        public bool IsValidState
        {
            get => ValidState;
            set
            {
                bool changed = ValidState != value;
                IsValidStateDoNotEvent = value;
                if (changed)
                {
                    ChangeValidState?.Invoke(this, new SwitchButtonEventArgs() { IsValidState = value });
                }
            }
        }

        /// <summary>
        /// 有効状態 (変更してもイベントを発生しない)
        /// </summary>
        public bool IsValidStateDoNotEvent
        {
            get => ValidState;
            set
            {
                ValidState = value;
                ToggleButtonSwitch.IsChecked = value;
                ToggleButtonSwitch.Content = value ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SwitchButton()
        {
            DockPanel dock_panel = new();
            dock_panel.Children.Add(ToggleButtonSwitch);
            dock_panel.Children.Add(TextBlockText);
            Content = dock_panel;

            // クリックで有効状態を反転
            ToggleButtonSwitch.Click += (sender, e) => IsValidState = !ValidState;
        }
    }
}

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace AppControl
{
    /// <summary>
    /// 値変更イベントの引数
    /// </summary>
    public class NumericUpDownChangeValueArgs : EventArgs
    {
        /// <summary>
        /// 変更後の値
        /// </summary>
        public float Value;
    }

    /// <summary>
    /// 上下ボタン付きの数値入力
    /// </summary>
    public class NumericUpDown : UserControl
    {
        /// <summary>
        /// 数値の入力欄
        /// </summary>
        private readonly TextBox TextBoxValue = new() { MinWidth = 60, VerticalContentAlignment = VerticalAlignment.Center, Text = "0" };

        /// <summary>
        /// 値
        /// </summary>
        private float NumericValue;

        /// <summary>
        /// 小数を使用するか
        /// </summary>
        private bool UseDecimal;

        /// <summary>
        /// 最小値
        /// </summary>
        private float Minimum = int.MinValue;

        /// <summary>
        /// 最大値
        /// </summary>
        private float Maximum = int.MaxValue;

        /// <summary>
        /// 値が変更された
        /// </summary>
        public event EventHandler<NumericUpDownChangeValueArgs> ChangeValue;

        /// <summary>
        /// 値 (範囲内に収める)
        /// </summary>
        public float Value
        {
            get => NumericValue;
            set
            {
                float value_in_range = Math.Clamp(UseDecimal ? value : MathF.Round(value), Minimum, Maximum);
                bool changed = value_in_range != NumericValue;
                NumericValue = value_in_range;
                TextBoxValue.Text = NumericValue.ToString(CultureInfo.CurrentCulture);
                if (changed)
                {
                    ChangeValue?.Invoke(this, new NumericUpDownChangeValueArgs() { Value = NumericValue });
                }
            }
        }

        /// <summary>
        /// 値の整数部分
        /// </summary>
        public int ValueInt
        {
            get => (int)NumericValue;
            set => Value = value;
        }

        /// <summary>
        /// 小数を使用するか
        /// </summary>
        public bool IsUseDecimal
        {
            get => UseDecimal;
            set
            {
                UseDecimal = value;
                Value = NumericValue;
            }
        }

        /// <summary>
        /// 最小値
        /// </summary>
        public float MinimumValue
        {
            get => Minimum;
            set
            {
                Minimum = value;
                Value = NumericValue;
            }
        }

        /// <summary>
        /// 最大値
        /// </summary>
        public float MaximumValue
        {
            get => Maximum;
            set
            {
                Maximum = value;
                Value = NumericValue;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NumericUpDown()
        {
            RepeatButton button_up = new() { Content = "▲", FontSize = 8, Width = 18 };
            RepeatButton button_down = new() { Content = "▼", FontSize = 8, Width = 18 };
            button_up.Click += (sender, e) => Value = NumericValue + 1;
            button_down.Click += (sender, e) => Value = NumericValue - 1;

            UniformGrid buttons = new() { Rows = 2, Columns = 1 };
            buttons.Children.Add(button_up);
            buttons.Children.Add(button_down);
            DockPanel.SetDock(buttons, Dock.Right);

            DockPanel dock_panel = new();
            dock_panel.Children.Add(buttons);
            dock_panel.Children.Add(TextBoxValue);
            Content = dock_panel;

            // 入力された文字を値にする
            TextBoxValue.LostFocus += (sender, e) => ApplyText();
            TextBoxValue.KeyDown += (sender, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    ApplyText();
                }
            };
        }

        /// <summary>
        /// 入力された文字を値にする (数値でない時は元の値に戻す)
        /// </summary>
        private void ApplyText()
        {
            Value = float.TryParse(TextBoxValue.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out float value) ? value : NumericValue;
        }
    }
}

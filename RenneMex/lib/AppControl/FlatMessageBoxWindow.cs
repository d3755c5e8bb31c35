using System.Windows;
using System.Windows.Controls;

namespace AppControl
{
    /// <summary>
    /// メッセージボックスのボタン
    /// </summary>
    public enum FlatMessageBoxButton
    {
        /// <summary>
        /// OK
        /// </summary>
        OK,
        /// <summary>
        /// OK (別の綴り)
        /// </summary>
        Ok = OK,
        /// <summary>
        /// はい/いいえ
        /// </summary>
        YesNo
    }

    /// <summary>
    /// メッセージボックスの結果
    /// </summary>
    public enum FlatMessageBoxResult
    {
        /// <summary>
        /// OK
        /// </summary>
        Ok,
        /// <summary>
        /// はい
        /// </summary>
        Yes,
        /// <summary>
        /// いいえ (閉じた時も)
        /// </summary>
        No
    }

    /// <summary>
    /// フラットなメッセージボックス
    /// </summary>
    public class FlatMessageBoxWindow : Window
    {
        /// <summary>
        /// 押されたボタン
        /// </summary>
        private FlatMessageBoxResult Result = FlatMessageBoxResult.No;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private FlatMessageBoxWindow(string title, string message, FlatMessageBoxButton button, Window owner)
        {
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            MinWidth = 250;
            MaxWidth = 600;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = owner is null;
            if (owner is not null && owner.IsLoaded)
            {
                Owner = owner;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            StackPanel buttons = new() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            if (button == FlatMessageBoxButton.YesNo)
            {
                buttons.Children.Add(CreateButton("Yes", FlatMessageBoxResult.Yes));
                buttons.Children.Add(CreateButton("No", FlatMessageBoxResult.No));
            }
            else
            {
                buttons.Children.Add(CreateButton("OK", FlatMessageBoxResult.Ok));
            }

            StackPanel stack_panel = new() { Margin = new Thickness(15) };
            stack_panel.Children.Add(new TextBlock() { Text = message, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 15) });
            stack_panel.Children.Add(buttons);
            Content = stack_panel;
        }

        /// <summary>
        /// 押すと結果を記録して閉じるボタンを作成
        /// </summary>
        private Button CreateButton(string text, FlatMessageBoxResult result)
        {
            Button button = new() { Content = text, MinWidth = 75, Margin = new Thickness(5, 0, 0, 0), IsDefault = result != FlatMessageBoxResult.No };
            button.Click += (sender, e) =>
            {
                Result = result;
                Close();
            };
            return button;
        }

        /// <summary>
        /// メッセージボックスを表示して、押されたボタンを返す
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="message">メッセージ</param>
        /// <param name="button">ボタン</param>
        /// <param name="owner">親ウィンドウ (null: なし)</param>
        /// <returns>押されたボタン (閉じた時は No)</returns>
        public static FlatMessageBoxResult Show(string title, string message, FlatMessageBoxButton button, Window owner)
        {
            FlatMessageBoxWindow window = new(title, message, button, owner);
            window.ShowDialog();
            return window.Result;
        }
    }
}

using System.Collections.Generic;
using System.Windows.Input;

namespace EvbeRix.FEHotKeyWPF
{
    /// <summary>
    /// ホットキーの情報
    /// </summary>
    public class HotKeyInformation
    {
        /// <summary>
        /// Alt キー
        /// </summary>
        public bool Alt;

        /// <summary>
        /// Ctrl キー
        /// </summary>
        public bool Ctrl;

        /// <summary>
        /// Shift キー
        /// </summary>
        public bool Shift;

        /// <summary>
        /// Windows キー
        /// </summary>
        public bool Windows;

        /// <summary>
        /// キー (RegisterHotKey に渡す仮想キーコード、0 はなし)
        /// </summary>
        public int KeyCharacter;

        /// <summary>
        /// 値をコピー
        /// </summary>
        /// <param name="hot_key_information">コピー元</param>
        public void Copy(HotKeyInformation hot_key_information)
        {
            Alt = hot_key_information.Alt;
            Ctrl = hot_key_information.Ctrl;
            Shift = hot_key_information.Shift;
            Windows = hot_key_information.Windows;
            KeyCharacter = hot_key_information.KeyCharacter;
        }
    }

    /// <summary>
    /// WPF のキー入力からホットキーを作る
    /// </summary>
    public static class HotKeyWPF
    {
        /// <summary>
        /// 修飾キー (これだけではキーにしない)
        /// </summary>
        private static readonly HashSet<Key> ModifierKeys = new()
        {
            Key.LeftAlt, Key.RightAlt, Key.LeftCtrl, Key.RightCtrl, Key.LeftShift, Key.RightShift, Key.LWin, Key.RWin, Key.System
        };

        /// <summary>
        /// キーが押された時のイベント引数からホットキーを取得
        /// </summary>
        /// <param name="e">キーのイベント引数</param>
        /// <param name="backspace_clears">修飾キーなしの Backspace で空のホットキー (ホットキーなし) にするか</param>
        /// <returns>ホットキー</returns>
        public static HotKeyInformation GetHotKey(KeyEventArgs e, bool backspace_clears)
        {
            ModifierKeys modifiers = Keyboard.Modifiers;
            HotKeyInformation hot_key_information = new()
            {
                Alt = (modifiers & System.Windows.Input.ModifierKeys.Alt) != 0,
                Ctrl = (modifiers & System.Windows.Input.ModifierKeys.Control) != 0,
                Shift = (modifiers & System.Windows.Input.ModifierKeys.Shift) != 0,
                Windows = (modifiers & System.Windows.Input.ModifierKeys.Windows) != 0
            };

            // Alt が押されている時のキーは SystemKey、IME やデッドキーが処理したキーはそれぞれのプロパティ
            Key key = e.Key switch
            {
                Key.System => e.SystemKey,
                Key.ImeProcessed => e.ImeProcessedKey,
                Key.DeadCharProcessed => e.DeadCharProcessedKey,
                _ => e.Key
            };

            if (!ModifierKeys.Contains(key))
            {
                hot_key_information.KeyCharacter = KeyInterop.VirtualKeyFromKey(key);
            }

            if (backspace_clears && key == Key.Back && modifiers == System.Windows.Input.ModifierKeys.None)
            {
                return new HotKeyInformation();
            }

            return hot_key_information;
        }

        /// <summary>
        /// ホットキーを文字列で取得 ("Ctrl + Shift + A" など、空の時は "")
        /// </summary>
        /// <param name="hot_key_information">ホットキー</param>
        /// <returns>文字列</returns>
        public static string GetHotKeyString(HotKeyInformation hot_key_information)
        {
            List<string> names = new();

            if (hot_key_information.Ctrl)
            {
                names.Add("Ctrl");
            }
            if (hot_key_information.Alt)
            {
                names.Add("Alt");
            }
            if (hot_key_information.Shift)
            {
                names.Add("Shift");
            }
            if (hot_key_information.Windows)
            {
                names.Add("Windows");
            }
            if (hot_key_information.KeyCharacter != 0)
            {
                names.Add(KeyInterop.KeyFromVirtualKey(hot_key_information.KeyCharacter).ToString());
            }

            return string.Join(" + ", names);
        }
    }
}

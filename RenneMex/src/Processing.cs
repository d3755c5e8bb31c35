/*
 * Static helpers shared across the program: typed readers for XML settings that fall back to a
 * default, a combo box selector, the executable folder, and window geometry logic.
 * WindowFullScreenDecision collects visible, uncloaked top-level windows through EnumerateHwnd. It
 * then records in ApplicationData whether any of them covers its whole monitor, raising FullScreen
 * only on a change. CalculateLocationAndSize starts from a window's normal placement and picks a
 * reference area through GetDisplayLocationAndSizeAfterChanging. It converts pixel or percent
 * values through ValueToPixel, computing the size before the position because centered and right
 * or bottom alignment depend on the new size.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Controls;
using System.Xml;
using Forms = System.Windows.Forms;

namespace RenneMex.Source
{
    /// <summary>
    /// 共通の処理
    /// </summary>
    public static class Processing
    {
        #region XML

        /// <summary>
        /// 要素の文字列を取得 (要素がない時は既定値)
        /// </summary>
        /// <param name="node">親のノード</param>
        /// <param name="name">要素名</param>
        /// <param name="default_value">既定値</param>
        public static string GetStringXml(XmlNode node, string name, string default_value)
        {
            // name is an XPath expression evaluated relative to node. Only the first match is
            // read, and a missing element returns default_value.
            XmlNode element = node.SelectSingleNode(name);
            return element is null ? default_value : element.InnerText;
        }

        /// <summary>
        /// 要素の bool 値を取得 (要素がない、または読めない時は既定値)
        /// </summary>
        public static bool GetBoolXml(XmlNode node, string name, bool default_value)
        {
            // Passing null as the default sends a missing element to TryParse as null, which
            // fails, so missing and unparsable text both give default_value. For example, "True"
            // parses, while "yes" falls back.
            return bool.TryParse(GetStringXml(node, name, null), out bool value) ? value : default_value;
        }

        /// <summary>
        /// 要素の int 値を取得 (要素がない、または読めない時は既定値)
        /// </summary>
        public static int GetIntXml(XmlNode node, string name, int default_value)
        {
            // Works like GetBoolXml. Text such as "12.5", or a number outside the int range, fails
            // to parse and yields default_value.
            return int.TryParse(GetStringXml(node, name, null), out int value) ? value : default_value;
        }

        /// <summary>
        /// 要素の float 値を取得 (要素がない、または読めない時は既定値)
        /// </summary>
        public static float GetFloatXml(XmlNode node, string name, float default_value)
        {
            // float.TryParse reads the text using the current culture's number format.
            return float.TryParse(GetStringXml(node, name, null), out float value) ? value : default_value;
        }

        /// <summary>
        /// 要素の double 値を取得 (要素がない、または読めない時は既定値)
        /// </summary>
        public static double GetDoubleXml(XmlNode node, string name, double default_value)
        {
            return double.TryParse(GetStringXml(node, name, null), out double value) ? value : default_value;
        }

        #endregion

        /// <summary>
        /// 文字列が一致するコンボボックスの項目を選択
        /// </summary>
        /// <param name="combo_box">コンボボックス</param>
        /// <param name="text">項目の文字列</param>
        public static void SelectComboBoxItem(ComboBox combo_box, string text)
        {
            // Only ComboBoxItem entries are compared, by their Content. The first match is
            // selected and the loop stops; with no match the current selection is kept.
            foreach (object item in combo_box.Items)
            {
                if (item is ComboBoxItem combo_box_item && (string)combo_box_item.Content == text)
                {
                    combo_box.SelectedItem = combo_box_item;
                    break;
                }
            }
        }

        /// <summary>
        /// 実行ファイルのフォルダーのパス (末尾の区切り文字なし)
        /// </summary>
        public static string GetApplicationPath()
        {
            // Both separator characters are trimmed, so callers can append a separator and a file
            // name themselves.
            return AppContext.BaseDirectory.TrimEnd('\\', '/');
        }

        /// <summary>
        /// EnumWindows のコールバック (表示されていて、隠されて (クローク) いないウィンドウをリストに追加)
        /// </summary>
        /// <param name="hwnd">ウィンドウ ハンドル</param>
        /// <param name="window_handle_list">ウィンドウ ハンドルのリスト</param>
        /// <returns>1 : 列挙を続ける</returns>
        public static int EnumerateHwnd(IntPtr hwnd, ref WindowHandleList window_handle_list)
        {
            // Hidden windows are filtered out first. A window whose cloaked query fails (nonzero
            // HRESULT) is still added, while one with a successful query is added only when the
            // cloaked value is 0.
            if (NativeMethods.IsWindowVisible(hwnd)
                && (NativeMethods.DwmGetWindowAttribute(hwnd, DWMWINDOWATTRIBUTE.Cloaked, out int cloaked, sizeof(int)) != 0 || cloaked == 0))
            {
                window_handle_list.Hwnd.Add(hwnd);
            }

            // Always returning 1 makes EnumWindows visit every top-level window.
            return 1;
        }

        /// <summary>
        /// プロセス ハンドルから実行ファイルのパスを取得
        /// </summary>
        /// <param name="process_handle">プロセス ハンドル</param>
        /// <returns>パス (取得できない時は "")</returns>
        public static string GetFilePathFromProcessHandle(IntPtr process_handle)
        {
            // size goes in as the buffer capacity (1024) and, on success, the API writes the path
            // length back into it. Flag 0 requests the Win32 path format.
            StringBuilder path = new StringBuilder(1024);
            int size = path.Capacity;

            return NativeMethods.QueryFullProcessImageName(process_handle, 0, path, ref size) ? path.ToString() : "";
        }

        /// <summary>
        /// ウィンドウが画面全体となっているか判定し、状態が変わった時は FullScreen イベントを発生
        /// </summary>
        /// <param name="application_data">アプリケーションのデータ</param>
        /// <param name="window_handle_list">判定するウィンドウ (null: 全てのウィンドウ)</param>
        /// <returns>画面全体のウィンドウがある時 true</returns>
        public static bool WindowFullScreenDecision(ApplicationData application_data, WindowHandleList window_handle_list)
        {
            // With no list supplied, every visible, uncloaked top-level window is enumerated here.
            if (window_handle_list is null)
            {
                window_handle_list = new WindowHandleList();
                NativeMethods.EnumWindows(new NativeMethodsDelegate.EnumWindowCallbackDelegate(EnumerateHwnd), ref window_handle_list);
            }

            bool full_screen = false;
            StringBuilder class_name = new StringBuilder(Common.ClassNameMaxLength);
            foreach (IntPtr hwnd in window_handle_list.Hwnd)
            {
                class_name.Clear();
                // The buffer is cleared on each pass because GetClassName writes into the same
                // StringBuilder for every window.
                NativeMethods.GetClassName(hwnd, class_name, class_name.Capacity);

                // デスクトップは除く
                if (NativeMethods.IsIconic(hwnd) || class_name.ToString() == "Progman" || class_name.ToString() == "WorkerW")
                {
                    continue;
                }

                // Minimized and desktop windows have already been skipped. A window counts as full
                // screen only when its outer rectangle equals the monitor's full bounds, taskbar
                // area included, rather than its working area. On a 1920x1080 monitor at (0,0),
                // for example, the rectangle must be exactly 0,0,1920,1080.
                NativeMethods.GetWindowRect(hwnd, out RECT rect);
                Rectangle bounds = Forms.Screen.FromHandle(hwnd).Bounds;
                if (rect.Left == bounds.Left && rect.Top == bounds.Top && rect.Right == bounds.Right && rect.Bottom == bounds.Bottom)
                {
                    full_screen = true;
                    // One match is enough, so the scan stops.
                    break;
                }
            }

            // The stored flag and the FullScreen event change only on a transition, so repeated
            // checks with the same outcome raise nothing.
            if (application_data.WindowIsStopOnFullScreen != full_screen)
            {
                application_data.WindowIsStopOnFullScreen = full_screen;
                application_data.DoProcessingEvent(ProcessingEventValue.FullScreen);
            }

            return full_screen;
        }

        /// <summary>
        /// 処理後のウィンドウの基準となるディスプレイの座標とサイズ (作業領域) を取得
        /// </summary>
        /// <param name="coordinate_specification_method">座標指定方法</param>
        /// <param name="hwnd">ウィンドウ ハンドル</param>
        /// <param name="display_to_use_as_standard">基準にするディスプレイ</param>
        /// <param name="display">指定したディスプレイ (デバイス名)</param>
        /// <param name="hot_key">ホットキー処理呼出時 true (指定したディスプレイのみの時も、ウィンドウのあるディスプレイを基準にする)</param>
        /// <returns>ディスプレイの座標とサイズ (グローバル座標の時は画面全体)</returns>
        public static Rectangle GetDisplayLocationAndSizeAfterChanging(
            CoordinateSpecificationMethod coordinate_specification_method,
            IntPtr hwnd,
            DisplayToUseAsStandard display_to_use_as_standard,
            string display,
            bool hot_key)
        {
            // Global coordinates use the whole virtual screen across all monitors, which can start
            // at a negative X or Y, and ignore the display choice.
            if (coordinate_specification_method == CoordinateSpecificationMethod.Global)
            {
                return Forms.SystemInformation.VirtualScreen;
            }

            // OnlySpecifiedDisplay uses the named display except during hot-key processing. In
            // that case it falls back to the window's own display, as the default case does.
            if (display_to_use_as_standard == DisplayToUseAsStandard.MoveToSpecifiedDisplay
                || (display_to_use_as_standard == DisplayToUseAsStandard.OnlySpecifiedDisplay && hot_key == false))
            {
                foreach (Forms.Screen screen in Forms.Screen.AllScreens)
                {
                    // Displays are matched by device name. If none matches, for example after a
                    // monitor is removed, the loop ends and the window's own display is used.
                    if (screen.DeviceName == display)
                    {
                        return screen.WorkingArea;
                    }
                }
            }

            // Work areas exclude taskbars, so positions computed from them stay clear of those
            // areas.
            return Forms.Screen.FromHandle(hwnd).WorkingArea;
        }

        /// <summary>
        /// 位置とサイズの指定から、ウィンドウの位置とサイズを計算
        /// </summary>
        /// <param name="application_data">アプリケーションのデータ</param>
        /// <param name="hwnd">ウィンドウ ハンドル</param>
        /// <param name="window_placement">ウィンドウの配置</param>
        /// <param name="location_and_size">位置とサイズの指定</param>
        /// <param name="display_to_use_as_standard">基準にするディスプレイ</param>
        /// <param name="client_area">サイズをクライアント領域のサイズとするか</param>
        /// <returns>ウィンドウの位置とサイズ</returns>
        public static Rectangle CalculateLocationAndSize(
            ApplicationData application_data,
            IntPtr hwnd,
            WINDOWPLACEMENT window_placement,
            LocationAndSize location_and_size,
            DisplayToUseAsStandard display_to_use_as_standard,
            bool client_area)
        {
            CoordinateSpecificationMethod method = application_data.Setting.CoordinateSpecificationMethod;
            // hot_key is always false here, so OnlySpecifiedDisplay resolves to the named display
            // when it exists.
            Rectangle display = GetDisplayLocationAndSizeAfterChanging(method, hwnd, display_to_use_as_standard, location_and_size.Display, false);
            RECT normal = window_placement.rcNormalPosition;
            // The starting rectangle is the restored (normal) position, so a maximized or
            // minimized window is sized from its normal bounds. A dimension whose decision is not
            // Value, or an axis whose decision matches none of the cases below, keeps this value.
            Rectangle result = new Rectangle(normal.Left, normal.Top, normal.Right - normal.Left, normal.Bottom - normal.Top);

            // クライアント領域で指定する時は、枠の分を加える
            int frame_width = 0, frame_height = 0;
            if (client_area)
            {
                NativeMethods.GetWindowRect(hwnd, out RECT window_rect);
                NativeMethods.GetClientRect(hwnd, out RECT client_rect);
                // The frame is the difference between the outer and client sizes. A 1016x639
                // window with a 1000x600 client area gives 16 and 39, so a requested client width
                // of 1000 becomes an outer width of 1016.
                frame_width = (window_rect.Right - window_rect.Left) - (client_rect.Right - client_rect.Left);
                frame_height = (window_rect.Bottom - window_rect.Top) - (client_rect.Bottom - client_rect.Top);
            }

            if (location_and_size.WindowWidthDecision == WindowWidthDecision.Value)
            {
                // Percent widths refer to the reference area; for example, 50 percent of a
                // 1920-wide work area gives 960 before the frame is added.
                result.Width = ValueToPixel(location_and_size.WindowSize.Width, location_and_size.WindowWidthValueType, display.Width) + frame_width;
            }
            if (location_and_size.WindowHeightDecision == WindowHeightDecision.Value)
            {
                result.Height = ValueToPixel(location_and_size.WindowSize.Height, location_and_size.WindowHeightValueType, display.Height) + frame_height;
            }

            // グローバル座標のピクセル値はそのままの座標
            int origin_x = (method == CoordinateSpecificationMethod.Global && location_and_size.WindowXLocationValueType == LocationAndSizeValueType.Pixel) ? 0 : display.X;
            // For global coordinates, pixel values are absolute screen coordinates, while percent
            // values are offsets from the virtual screen origin. With a virtual screen at X -1920
            // that is 3840 wide, pixel 100 gives 100, but 10 percent gives -1920 + 384 = -1536.
            int origin_y = (method == CoordinateSpecificationMethod.Global && location_and_size.WindowYLocationValueType == LocationAndSizeValueType.Pixel) ? 0 : display.Y;

            switch (location_and_size.WindowXDecision)
            {
                case WindowXDecision.Left:
                    result.X = display.Left;
                    break;
                case WindowXDecision.Middle:
                    // Centering uses the new width. A 960-wide window on a work area at X 0 that
                    // is 1920 wide gets X = (1920 - 960) / 2 = 480; integer division drops any
                    // half pixel.
                    result.X = display.Left + (display.Width - result.Width) / 2;
                    break;
                case WindowXDecision.Right:
                    // Right alignment puts the window's right edge on the area's right edge, so in
                    // the example above X is 1920 - 960 = 960.
                    result.X = display.Right - result.Width;
                    break;
                case WindowXDecision.Value:
                    result.X = origin_x + ValueToPixel(location_and_size.WindowLocation.X, location_and_size.WindowXLocationValueType, display.Width);
                    break;
            }

            switch (location_and_size.WindowYDecision)
            {
                case WindowYDecision.Top:
                    result.Y = display.Top;
                    break;
                case WindowYDecision.Middle:
                    result.Y = display.Top + (display.Height - result.Height) / 2;
                    break;
                case WindowYDecision.Bottom:
                    result.Y = display.Bottom - result.Height;
                    break;
                case WindowYDecision.Value:
                    // Y values follow the same rules as X, measured against the reference height.
                    result.Y = origin_y + ValueToPixel(location_and_size.WindowLocation.Y, location_and_size.WindowYLocationValueType, display.Height);
                    break;
            }

            return result;
        }

        /// <summary>
        /// ピクセルまたはパーセントの値をピクセルにする
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="value_type">値の種類</param>
        /// <param name="display_length">パーセントの基準になる長さ</param>
        private static int ValueToPixel(float value, LocationAndSizeValueType value_type, int display_length)
        {
            // Math.Round uses its default midpoint rounding to even. For example, 33.3 percent of
            // 1920 is 639.36 and becomes 639, and a pixel value of 2.5 becomes 2.
            return value_type == LocationAndSizeValueType.Percent ? (int)Math.Round(display_length * value / 100) : (int)Math.Round(value);
        }
    }
}

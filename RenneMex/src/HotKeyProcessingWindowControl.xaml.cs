/*
 * A WPF control that lists the configured standalone hotkeys and lets the user add, modify,
 * delete, reorder and try them on a picked window. Initialize must run before use: it stores the
 * shared ApplicationData, disables the selection-dependent buttons, fills the list and wires all
 * events; Dispose detaches the ApplicationData subscription. List rows mirror
 * Setting.HotKeyInformation index for index, so handlers use SelectedIndex to address the setting
 * list directly and rebuild rows with RenewalHotKeyListBox after edits. Only one add/modify window
 * is kept at a time, and its Closed handler refreshes the list and clears the field. The select
 * button minimizes the host window, lets a selection frame pick a window, and runs the selected
 * hotkey's action on it.
 */
using EvbeRix.FEWindowSelectionFrame;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RenneMex.Source
{
    /// <summary>
    /// HotKeyProcessingWindowControl.xaml の相互作用ロジック
    /// </summary>
    public partial class HotKeyProcessingWindowControl : UserControl
    {
        /// <summary>
        /// アプリケーションデータ
        /// </summary>
        private ApplicationData ApplicationData;

        /// <summary>
        /// ウィンドウ選択枠管理定義
        /// </summary>
        private readonly WindowSelectionFrame WindowSelectionFrame = new WindowSelectionFrame() { MouseLeftUpStop = true };

        /// <summary>
        /// 追加/変更ホットキー処理ウィンドウ
        /// </summary>
        private AddModifyHotKeyWindowProcessingWindow AddModifyHotKeyWindowProcessingWindow = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HotKeyProcessingWindowControl()
        {
            //初期化
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(ApplicationData application_data)
        {
            // Stored first because SettingLanguage and every handler below read it.
            ApplicationData = application_data;

            // These buttons stay off until a row is selected; ListBoxHotKey_SelectionChanged turns
            // them on.
            ButtonModify.IsEnabled = false;
            ButtonDelete.IsEnabled = false;
            ButtonMoveUp.IsEnabled = false;
            ButtonMoveDown.IsEnabled = false;
            ButtonSelectWindowTarget.IsEnabled = false;

            // Besides setting captions, this builds the list rows, whose text also comes from
            // language strings.
            SettingLanguage();

            ListBoxHotKey.SelectionChanged += ListBoxHotKey_SelectionChanged;

            ButtonAddition.Click += ButtonAddition_Click;
            ButtonModify.Click += ButtonModify_Click;
            ButtonDelete.Click += ButtonDelete_Click;
            ButtonMoveUp.Click += ButtonMoveUp_Click;
            ButtonMoveDown.Click += ButtonMoveDown_Click;
            // PreviewMouseDown starts selection while the button is still held. The frame is built
            // with MouseLeftUpStop, and its MouseLeftButtonUp below ends the pick, so the user
            // presses, drags onto a window and releases.
            ButtonSelectWindowTarget.PreviewMouseDown += ButtonSelectWindowTarget_PreviewMouseDown;
            WindowSelectionFrame.MouseLeftButtonUp += WindowSelectionFrame_MouseLeftButtonUp;
            // Dispose removes this subscription; until then the handler stays attached to the
            // shared ApplicationData.
            ApplicationData.ProcessingEvent += ApplicationData_ProcessingEvent;
        }

        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            // Only the ApplicationData event is detached; the control and frame handlers wired in
            // Initialize stay attached.
            ApplicationData.ProcessingEvent -= ApplicationData_ProcessingEvent;
        }

        /// <summary>
        /// ListBoxHotKey_SelectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxHotKey_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Exceptions while toggling buttons are swallowed and leave the buttons as they were.
            try
            {
                // An empty selection sends every selection-dependent button back to disabled,
                // matching the state set in Initialize.
                if (ListBoxHotKey.SelectedItems.Count == 0)
                {
                    ButtonModify.IsEnabled = false;
                    ButtonDelete.IsEnabled = false;
                    ButtonMoveUp.IsEnabled = false;
                    ButtonMoveDown.IsEnabled = false;
                    ButtonSelectWindowTarget.IsEnabled = false;
                }
                else
                {
                    ButtonModify.IsEnabled = true;
                    ButtonDelete.IsEnabled = true;
                    // Up is disabled on the first row and Down on the last. With 3 rows and index
                    // 2, 2 + 1 equals Count, so Down is disabled.
                    ButtonMoveUp.IsEnabled = ListBoxHotKey.SelectedIndex != 0;
                    ButtonMoveDown.IsEnabled = ((ListBoxHotKey.SelectedIndex + 1) != ListBoxHotKey.Items.Count);
                    ButtonSelectWindowTarget.IsEnabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ButtonAddition_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonAddition_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // While a dialog is already open, Add does nothing, so only one add/modify window
                // exists. The -1 index asks the dialog for a new entry.
                if (AddModifyHotKeyWindowProcessingWindow is null)
                {
                    AddModifyHotKeyWindowProcessingWindow = new AddModifyHotKeyWindowProcessingWindow(ApplicationData, Window.GetWindow(this), -1);

                    AddModifyHotKeyWindowProcessingWindow.Closed += AddModifyHotKeyWindowProcessingWindow_Closed;
                    // Show is non-modal, so this method returns at once and the cleanup happens in
                    // AddModifyHotKeyWindowProcessingWindow_Closed.
                    AddModifyHotKeyWindowProcessingWindow.Show();
                }
            }
            catch
            {
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
            }
        }

        /// <summary>
        /// ButtonModify_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonModify_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exactly one row must be selected. Its index is passed as the position in
                // Setting.HotKeyInformation because rows mirror that list.
                if (AddModifyHotKeyWindowProcessingWindow is null && ListBoxHotKey.SelectedItems.Count == 1)
                {
                    AddModifyHotKeyWindowProcessingWindow = new AddModifyHotKeyWindowProcessingWindow(ApplicationData, Window.GetWindow(this), ListBoxHotKey.SelectedIndex);

                    AddModifyHotKeyWindowProcessingWindow.Closed += AddModifyHotKeyWindowProcessingWindow_Closed;
                    AddModifyHotKeyWindowProcessingWindow.Show();
                }
            }
            catch
            {
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
            }
        }

        /// <summary>
        /// AddModifyHotKeyWindowProcessingWindow_Closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddModifyHotKeyWindowProcessingWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // Guards against a close arriving after the field was already cleared.
                if (!(AddModifyHotKeyWindowProcessingWindow is null))
                {
                    // The list is rebuilt only when the dialog reports a change; a cancelled
                    // dialog leaves the rows alone.
                    if (AddModifyHotKeyWindowProcessingWindow.AddedOrModified)
                    {
                        //追加変更されたとき、処理を再登録する
                        if (ListBoxHotKey.SelectedIndex == -1)
                        {
                            RenewalHotKeyListBox();
                        }
                        else
                        {
                            // The selection is saved and reapplied around the rebuild so the
                            // edited row stays selected.
                            int backup_hot_key_index = ListBoxHotKey.SelectedIndex;
                            RenewalHotKeyListBox();
                            ListBoxHotKey.SelectedIndex = backup_hot_key_index;
                        }
                    }

                    // Returns focus to the dialog's Owner, since closing a non-modal window may
                    // leave another window active.
                    AddModifyHotKeyWindowProcessingWindow.Owner.Activate();

                    // Clearing the field lets Add and Modify open a new dialog.
                    AddModifyHotKeyWindowProcessingWindow = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ButtonDelete_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The && short-circuits, so the Yes/No confirmation appears only when exactly one
                // row is selected.
                if (ListBoxHotKey.SelectedItems.Count == 1 && AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.AllowDelete, AppControl.FlatMessageBoxButton.YesNo, Window.GetWindow(this)) == AppControl.FlatMessageBoxResult.Yes)
                {
                    //HotKeyを解除
                    HotKeyProcessing.UnregisterAllHotKeys(ApplicationData);

                    // Hotkeys were released before removal because each entry holds its own id;
                    // once an entry is gone its id could no longer be released. Registration below
                    // then renumbers everything.
                    try
                    {
                        // The setting entry is removed first and the row second; both use the same
                        // SelectedIndex, which is still unchanged when the setting list shrinks.
                        ApplicationData.Setting.HotKeyInformation.RemoveAt(ListBoxHotKey.SelectedIndex);
                        ListBoxHotKey.Items.RemoveAt(ListBoxHotKey.SelectedIndex);

                        AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Deleted, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
                    }
                    catch
                    {
                        // Even after an error here, execution falls through to re-register, so
                        // hotkeys are not left released.
                        AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
                    }

                    //HotKeyを登録
                    HotKeyProcessing.RegisterAllHotKeys(ApplicationData);
                }
            }
            catch
            {
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
            }
        }

        /// <summary>
        /// ButtonMoveUp_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonMoveUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The guard keeps the first row from moving up; the button state enforces the same
                // rule.
                if (ListBoxHotKey.SelectedIndex != 0)
                {
                    int backup_hot_key_index = ListBoxHotKey.SelectedIndex;

                    // List.Reverse over two items swaps neighbours. With index 3 selected,
                    // Reverse(2, 2) swaps entries 2 and 3, and the selection follows to 2. Hotkeys
                    // are not re-registered because each entry carries its id with it.
                    ApplicationData.Setting.HotKeyInformation.Reverse(backup_hot_key_index - 1, 2);

                    // Rows are rebuilt from the reordered setting list, so the row order again
                    // matches it index for index.
                    RenewalHotKeyListBox();

                    ListBoxHotKey.SelectedIndex = backup_hot_key_index - 1;
                }
            }
            catch
            {
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
            }
        }

        /// <summary>
        /// ButtonMoveDown_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonMoveDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Blocks moving the last row down; with 4 rows and index 3, 3 + 1 equals Count.
                if ((ListBoxHotKey.SelectedIndex + 1) != ListBoxHotKey.Items.Count)
                {
                    int backup_hot_key_index = ListBoxHotKey.SelectedIndex;

                    // With index 1 selected, Reverse(1, 2) swaps entries 1 and 2, and the
                    // selection moves to 2.
                    ApplicationData.Setting.HotKeyInformation.Reverse(backup_hot_key_index, 2);

                    RenewalHotKeyListBox();

                    ListBoxHotKey.SelectedIndex = backup_hot_key_index + 1;
                }
            }
            catch
            {
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
            }
        }

        /// <summary>
        /// ウィンドウ選択開始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonSelectWindowTarget_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The host window is minimized so that windows behind it can be picked.
                Window.GetWindow(this).WindowState = WindowState.Minimized;

                WindowSelectionFrame.StartWindowSelection();
            }
            catch
            {
                // On failure the host is restored before the error box, so the box is shown over a
                // visible window.
                Window.GetWindow(this).WindowState = WindowState.Normal;
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
            }
        }

        /// <summary>
        /// WindowSelectionFrame_MouseLeftButtonUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowSelectionFrame_MouseLeftButtonUp(object sender, MouseLeftButtonUpEventArgs e)
        {
            try
            {
                // Selection is stopped before the action runs, so the frame no longer tracks the
                // mouse while the target window is changed.
                WindowSelectionFrame.StopWindowSelection();

                // The action runs and the host is restored only when exactly one row is selected.
                if (ListBoxHotKey.SelectedItems.Count == 1)
                {
                    // This is the same code path as a pressed hotkey, but it targets the picked
                    // window instead of the foreground window.
                    HotKeyProcessing.PerformTheSpecifiedHotKeyAction(ApplicationData, WindowSelectionFrame.SelectedHwnd, ApplicationData.Setting.HotKeyInformation[ListBoxHotKey.SelectedIndex]);

                    // Restores the host that ButtonSelectWindowTarget_PreviewMouseDown minimized
                    // once the action has been applied.
                    Window.GetWindow(this).WindowState = WindowState.Normal;
                }
            }
            catch
            {
                Window.GetWindow(this).WindowState = WindowState.Normal;
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
            }
        }

        /// <summary>
        /// ApplicationData_ProcessingEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationData_ProcessingEvent(object sender, ProcessingEventArgs e)
        {
            //処理用イベント

            try
            {
                // Only language changes are handled here; every other event value is ignored.
                if (e.ProcessingEventValue == ProcessingEventValue.Language)
                {
                    //言語情報変更がされたとき処理
                    SettingLanguage();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 言語情報を設定
        /// </summary>
        private void SettingLanguage()
        {
            try
            {
                // Rows are rebuilt first because their text is made from language strings.
                RenewalHotKeyListBox();

                ButtonAddition.Text = ApplicationData.Language.LanguageWindow.Add;
                ButtonModify.Text = ApplicationData.Language.LanguageWindow.Modify;
                ButtonDelete.Text = ApplicationData.Language.LanguageWindow.Delete;
                ButtonMoveUp.Text = ApplicationData.Language.LanguageWindow.MoveUp;
                ButtonMoveDown.Text = ApplicationData.Language.LanguageWindow.MoveDown;
                ButtonSelectWindowTarget.Text = ApplicationData.Language.LanguageWindow.Select;
                ButtonSelectWindowTarget.ToolTip = ApplicationData.Language.LanguageWindow.HoldDownMouseCursorMoveToSelectWindow;
                TextBlockExplanation.Text = ApplicationData.Language.LanguageWindow.HotkeyExplanation;
            }
            catch
            {
            }
        }

        /// <summary>
        /// キーリストボックスを更新
        /// </summary>
        private void RenewalHotKeyListBox()
        {
            // With no entries, the else branch just clears the rows.
            if (ApplicationData.Setting.HotKeyInformation.Count != 0)
            {
                int backup_hot_key_index = -1;

                //選択されているインデックス
                if (ListBoxHotKey.SelectedItems.Count != 0)
                {
                    // The index is saved because Items.Clear drops the selection.
                    backup_hot_key_index = ListBoxHotKey.SelectedIndex;
                }

                ListBoxHotKey.Items.Clear();

                foreach (HotKeyInformation hotkey_information in ApplicationData.Setting.HotKeyInformation)
                {
                    // A row height of 50 fits the three lines that GetStringHotKeyInformation
                    // produces: name, description and key text.
                    AppControl.ListBoxItemValidState list_box_item = new AppControl.ListBoxItemValidState() { Content = GetStringHotKeyInformation(hotkey_information), Height = 50d };
                    ListBoxHotKey.Items.Add(list_box_item);
                }

                //選択中の項目を選択状態にする
                if (backup_hot_key_index != -1)
                {
                    // Reapplies the saved index after refilling, so a rebuild keeps the same row
                    // selected.
                    ListBoxHotKey.SelectedIndex = backup_hot_key_index;
                }
            }
            else
            {
                ListBoxHotKey.Items.Clear();
            }
        }

        /// <summary>
        /// ホットキー情報を取得
        /// </summary>
        /// <param name="hot_key_information"></param>
        /// <returns></returns>
        string GetStringHotKeyInformation(HotKeyInformation hot_key_information)
        {
            // Text accumulates here; if an exception occurs, the part built so far is returned.
            string result = "";

            try
            {
                // Every line after the registered name starts with two spaces of indentation.
                result += hot_key_information.RegisteredName + "\n  ";

                switch (hot_key_information.HotKeyItem)
                {
                    case HotKeyItem.SpecifyLocationAndSize:
                        // The separator is empty until a part is written, so the first part gets
                        // no leading slash. For example, X Middle, Y Top and a width value give
                        // "X=Middle/Y=Top/Width=300 px".
                        string separator = "";

                        switch (hot_key_information.LocationAndSize.WindowXDecision)
                        {
                            case WindowXDecision.Left:
                                result += this.ApplicationData.Language.LanguageWindow.X + "=" + this.ApplicationData.Language.LanguageWindow.LeftEdge;
                                separator = "/";
                                break;
                            case WindowXDecision.Middle:
                                result += this.ApplicationData.Language.LanguageWindow.X + "=" + this.ApplicationData.Language.LanguageWindow.Middle;
                                separator = "/";
                                break;
                            case WindowXDecision.Right:
                                result += this.ApplicationData.Language.LanguageWindow.X + "=" + this.ApplicationData.Language.LanguageWindow.RightEdge;
                                separator = "/";
                                break;
                            case WindowXDecision.Value:
                                // A Value setting shows the number with a unit label: Pixel when
                                // the value type is Pixel, otherwise Percent.
                                result += this.ApplicationData.Language.LanguageWindow.X + "=" + hot_key_information.LocationAndSize.WindowLocation.X.ToString() + " " + (hot_key_information.LocationAndSize.WindowXLocationValueType == LocationAndSizeValueType.Pixel ? this.ApplicationData.Language.LanguageWindow.Pixel : this.ApplicationData.Language.LanguageWindow.Percent);
                                separator = "/";
                                break;
                        }
                        // Y is prefixed with the separator left by the X switch, which is still
                        // empty when X matched no case.
                        switch (hot_key_information.LocationAndSize.WindowYDecision)
                        {
                            case WindowYDecision.Top:
                                result += separator + this.ApplicationData.Language.LanguageWindow.Y + "=" + this.ApplicationData.Language.LanguageWindow.TopEdge;
                                separator = "/";
                                break;
                            case WindowYDecision.Middle:
                                result += separator + this.ApplicationData.Language.LanguageWindow.Y + "=" + this.ApplicationData.Language.LanguageWindow.Middle;
                                separator = "/";
                                break;
                            case WindowYDecision.Bottom:
                                result += separator + this.ApplicationData.Language.LanguageWindow.Y + "=" + this.ApplicationData.Language.LanguageWindow.BottomEdge;
                                separator = "/";
                                break;
                            case WindowYDecision.Value:
                                result += separator + this.ApplicationData.Language.LanguageWindow.Y + "=" + hot_key_information.LocationAndSize.WindowLocation.Y.ToString() + " " + (hot_key_information.LocationAndSize.WindowYLocationValueType == LocationAndSizeValueType.Pixel ? this.ApplicationData.Language.LanguageWindow.Pixel : this.ApplicationData.Language.LanguageWindow.Percent);
                                separator = "/";
                                break;
                        }
                        // Width and height appear only when set by value; other decisions add
                        // nothing to the text.
                        if (hot_key_information.LocationAndSize.WindowWidthDecision == WindowWidthDecision.Value)
                        {
                            result += separator + this.ApplicationData.Language.LanguageWindow.Width + "=" + hot_key_information.LocationAndSize.WindowSize.Width.ToString() + " " + (hot_key_information.LocationAndSize.WindowWidthValueType == LocationAndSizeValueType.Pixel ? this.ApplicationData.Language.LanguageWindow.Pixel : this.ApplicationData.Language.LanguageWindow.Percent);
                            separator = "/";
                        }
                        if (hot_key_information.LocationAndSize.WindowHeightDecision == WindowHeightDecision.Value)
                        {
                            // Height is the last part, so the separator is not updated after it.
                            result += separator + this.ApplicationData.Language.LanguageWindow.Height + "=" + hot_key_information.LocationAndSize.WindowSize.Height.ToString() + " " + (hot_key_information.LocationAndSize.WindowHeightValueType == LocationAndSizeValueType.Pixel ? this.ApplicationData.Language.LanguageWindow.Pixel : this.ApplicationData.Language.LanguageWindow.Percent);
                        }
                        break;
                    case HotKeyItem.MoveXCoordinate:
                        // Move and resize entries read "label | amount" followed by the Pixel
                        // label.
                        result += this.ApplicationData.Language.LanguageWindow.MoveXCoordinate + " | " + hot_key_information.WindowMoveAmount.ToString() + " " + this.ApplicationData.Language.LanguageWindow.Pixel;
                        break;
                    case HotKeyItem.MoveYCoordinate:
                        result += this.ApplicationData.Language.LanguageWindow.MoveYCoordinate + " | " + hot_key_information.WindowMoveAmount.ToString() + " " + this.ApplicationData.Language.LanguageWindow.Pixel;
                        break;
                    case HotKeyItem.MoveXAndYCoordinate:
                        result += this.ApplicationData.Language.LanguageWindow.MoveXAndYCoordinate + " | " + hot_key_information.WindowMoveAmount.ToString() + " " + this.ApplicationData.Language.LanguageWindow.Pixel;
                        break;
                    case HotKeyItem.IncreaseDecreaseWidth:
                        result += this.ApplicationData.Language.LanguageWindow.IncreaseDecreaseWidth + " | " + hot_key_information.WindowResizeAmount.ToString() + " " + this.ApplicationData.Language.LanguageWindow.Pixel;
                        break;
                    case HotKeyItem.IncreaseDecreaseHeight:
                        result += this.ApplicationData.Language.LanguageWindow.IncreaseDecreaseHeight + " | " + hot_key_information.WindowResizeAmount.ToString() + " " + this.ApplicationData.Language.LanguageWindow.Pixel;
                        break;
                    case HotKeyItem.IncreaseDecreaseWidthAndHeight:
                        result += this.ApplicationData.Language.LanguageWindow.IncreaseDecreaseWidthAndHeight + " | " + hot_key_information.WindowResizeAmount.ToString() + " " + this.ApplicationData.Language.LanguageWindow.Pixel;
                        break;
                    case HotKeyItem.StartStopSpecifiedWindowProcessing:
                        result += this.ApplicationData.Language.LanguageWindow.StartStopSpecifiedWindowProcessing;
                        break;
                    case HotKeyItem.AlwaysForefrontOrCancel:
                        result += this.ApplicationData.Language.LanguageWindow.AlwaysShowOrCancelOnTop;
                        break;
                    case HotKeyItem.SpecifyOrCancelTransparency:
                        // The transparency value is shown as a bare number with no unit.
                        result += this.ApplicationData.Language.LanguageWindow.SpecifyCancelTransparency + " | " + hot_key_information.Transparency.ToString();
                        break;
                    case HotKeyItem.BulkExecutionOfSpecifiedWindow:
                        result += this.ApplicationData.Language.LanguageWindow.BulkExecutionOfSpecifiedWindow;
                        break;
                    case HotKeyItem.ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow:
                        result += this.ApplicationData.Language.LanguageWindow.ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow;
                        break;
                }

                // The third line is the key combination as text from the hotkey library.
                result += "\n  " + EvbeRix.FEHotKeyWPF.HotKeyWPF.GetHotKeyString(hot_key_information.HotKeyValue);
            }
            catch
            {
            }

            return result;
        }
    }
}

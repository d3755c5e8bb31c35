/*
 * Builds the main settings window on top of a shared ApplicationData object. The constructor
 * restores the saved window geometry and copies each stored setting into its switch or numeric
 * control. It then initializes the hot-key and setting child controls and applies the language
 * strings, and only after that attaches the change handlers, so setting the initial values cannot
 * reach them. Afterwards each control writes its value straight into ApplicationData.Setting, and
 * some also raise a processing event. The window listens to ApplicationData.ProcessingEvent for
 * language changes and for specified-window state changes made elsewhere. Closing detaches that
 * listener, disposes the child controls and stores the window's normal bounds and state.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace RenneMex.Source
{
    /// <summary>
    /// メイン画面 (指定ウィンドウ、マグネット、ホットキー、設定のタブ)
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// アプリケーションのデータ
        /// </summary>
        private readonly ApplicationData ApplicationData;

        /// <summary>
        /// 指定ウィンドウの追加/変更画面
        /// </summary>
        private AddModifyWindowSpecifiedWindow AddModifyWindowSpecifiedWindow = null;

        /// <summary>
        /// インスタンスを初期化せずに、直接使用しないでください。
        /// </summary>
        public MainWindow()
        {
            // The parameterless constructor is blocked because every handler reads settings from
            // the ApplicationData that only the other constructor receives.
            throw new Exception("Do not use.");
        }

        /// <summary>
        /// メイン画面
        /// </summary>
        /// <param name="application_data">アプリケーションのデータ</param>
        public MainWindow(ApplicationData application_data)
        {
            // InitializeComponent must run first, because it creates every named control used
            // below.
            InitializeComponent();

            ApplicationData = application_data;

            // 前回の位置、サイズ、状態
            if (ApplicationData.Setting.MainWindowSize.Width != 0 && ApplicationData.Setting.MainWindowSize.Height != 0)
            {
                // A stored size of zero in either dimension means no geometry has been saved yet,
                // so this branch only runs after a previous close has written a size. For example,
                // a stored 800x600 at (100, 50) reopens the window exactly there.
                WindowStartupLocation = WindowStartupLocation.Manual;
                Left = ApplicationData.Setting.CoordinateInTheMainWindow.X;
                Top = ApplicationData.Setting.CoordinateInTheMainWindow.Y;
                Width = ApplicationData.Setting.MainWindowSize.Width;
                Height = ApplicationData.Setting.MainWindowSize.Height;
            }
            else
            {
                // With no saved geometry the window is centered on the screen.
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            // A window closed while minimized would otherwise reopen minimized, so Minimized is
            // mapped to Normal, while Normal and Maximized are restored as saved.
            WindowState = ApplicationData.Setting.WindowStateOfTheMainWindow == WindowState.Minimized ? WindowState.Normal : ApplicationData.Setting.WindowStateOfTheMainWindow;

            // Nothing is selected in the list yet, so the buttons that act on a selected entry
            // start disabled. The SelectionChanged handler below enables them again.
            ButtonModify.IsEnabled = false;
            ButtonDelete.IsEnabled = false;
            ButtonActive.IsEnabled = false;
            SwitchButtonSpecifiedWindow.IsValidState = ApplicationData.Setting.SpecifiedWindow;
            // Fills the list from the stored specified-window entries. List positions match
            // indexes in ProcessingInformationSpecifiedWindow, which the modify, delete and toggle
            // handlers rely on.
            RenewalSpecifiedWindowListBox();

            SwitchButtonMagnet.IsValidState = ApplicationData.Setting.Magnet;
            SwitchButtonPasteToTheEdgeOfScreen.IsValidState = ApplicationData.Setting.PasteToTheEdgeOfScreen;
            SwitchButtonPasteIntoAnotherWindow.IsValidState = ApplicationData.Setting.PasteIntoAnotherWindow;
            SwitchButtonPressAndHoldTheKeyWhilePasting.IsValidState = ApplicationData.Setting.PressAndHoldTheKeyWhilePasting;
            NumericUpDownStopTimeWhenPastedToTheScreenEdge.ValueInt = ApplicationData.Setting.StopTimeWhenPastedToTheScreenEdge;
            NumericUpDownDecisionDistanceToPasteToTheScreenEdge.ValueInt = ApplicationData.Setting.DecisionDistanceToPasteToTheScreenEdge;

            // Both child controls receive the same ApplicationData and are disposed again in
            // MainWindow_Closing.
            HotKeyProcessingWindowControl.Initialize(ApplicationData);
            SettingControl.Initialize(ApplicationData);
            // Sets all caption texts from the current language. It runs again on each Language
            // processing event.
            SettingLanguage();

            // Handlers are attached only after all initial values are set, so none of the
            // assignments above reach them.
            SwitchButtonSpecifiedWindow.ChangeValidState += SwitchButtonSpecifiedWindow_ChangeValidState;
            // SelectedIndex is -1 when nothing is selected, including right after the list is
            // rebuilt, so the three buttons are enabled only while an entry is selected.
            ListBoxSpecifiedWindow.SelectionChanged += (sender, e) => ButtonModify.IsEnabled = ButtonDelete.IsEnabled = ButtonActive.IsEnabled = ListBoxSpecifiedWindow.SelectedIndex != -1;
            // Index -1 opens the dialog in add mode; otherwise the selected index names the entry
            // to modify.
            ButtonAddition.Click += (sender, e) => OpenAddModifyWindowSpecifiedWindow(-1);
            ButtonModify.Click += (sender, e) => OpenAddModifyWindowSpecifiedWindow(ListBoxSpecifiedWindow.SelectedIndex);
            ButtonDelete.Click += ButtonDelete_Click;
            ButtonActive.Click += ButtonActive_Click;
            SwitchButtonMagnet.ChangeValidState += SwitchButtonMagnet_ChangeValidState;
            // These three switches and the decision distance only update the setting. Unlike the
            // magnet switch and the stop time, they raise no processing event.
            SwitchButtonPasteToTheEdgeOfScreen.ChangeValidState += (sender, e) => ApplicationData.Setting.PasteToTheEdgeOfScreen = SwitchButtonPasteToTheEdgeOfScreen.IsValidState;
            SwitchButtonPasteIntoAnotherWindow.ChangeValidState += (sender, e) => ApplicationData.Setting.PasteIntoAnotherWindow = SwitchButtonPasteIntoAnotherWindow.IsValidState;
            SwitchButtonPressAndHoldTheKeyWhilePasting.ChangeValidState += (sender, e) => ApplicationData.Setting.PressAndHoldTheKeyWhilePasting = SwitchButtonPressAndHoldTheKeyWhilePasting.IsValidState;
            NumericUpDownStopTimeWhenPastedToTheScreenEdge.ChangeValue += NumericUpDownStopTimeWhenPastedToTheScreenEdge_ChangeValue;
            NumericUpDownDecisionDistanceToPasteToTheScreenEdge.ChangeValue += (sender, e) => ApplicationData.Setting.DecisionDistanceToPasteToTheScreenEdge = NumericUpDownDecisionDistanceToPasteToTheScreenEdge.ValueInt;
            Closing += MainWindow_Closing;
            // This subscription is removed again in MainWindow_Closing.
            ApplicationData.ProcessingEvent += ApplicationData_ProcessingEvent;
        }

        /// <summary>
        /// 閉じる時: 位置、サイズ、状態を記録
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Unsubscribing first means ApplicationData no longer holds this window's handler
                // once the window closes.
                ApplicationData.ProcessingEvent -= ApplicationData_ProcessingEvent;
                HotKeyProcessingWindowControl.Dispose();
                SettingControl.Dispose();

                // When the window is not Normal, Left, Top, Width and Height describe the
                // maximized frame, so RestoreBounds supplies the normal bounds instead. The next
                // start reopens at those bounds and then applies the saved state on top.
                Rect bounds = WindowState == WindowState.Normal ? new Rect(Left, Top, Width, Height) : RestoreBounds;
                // The int casts truncate to whole pixels, so for example a Left of 120.6 is stored
                // as 120.
                ApplicationData.Setting.CoordinateInTheMainWindow = new System.Drawing.Point((int)bounds.Left, (int)bounds.Top);
                ApplicationData.Setting.MainWindowSize = new System.Drawing.Size((int)bounds.Width, (int)bounds.Height);
                // If Minimized is stored here, the constructor turns it into Normal on the next
                // start.
                ApplicationData.Setting.WindowStateOfTheMainWindow = WindowState;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 指定ウィンドウの処理の有効/無効
        /// </summary>
        private void SwitchButtonSpecifiedWindow_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                // The setting is written before the event is raised, so listeners reading
                // ApplicationData.Setting already see the new value.
                ApplicationData.Setting.SpecifiedWindow = SwitchButtonSpecifiedWindow.IsValidState;
                // MainWindow itself receives this event in ApplicationData_ProcessingEvent. That
                // handler sets the switch again without firing ChangeValidState, so no loop
                // arises.
                ApplicationData.DoProcessingEvent(ProcessingEventValue.SpecifiedWindow_SpecifiedWindowValidState);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 指定ウィンドウの追加/変更画面を開く
        /// </summary>
        /// <param name="index">変更する項目 (-1: 追加)</param>
        private void OpenAddModifyWindowSpecifiedWindow(int index)
        {
            try
            {
                // Only one add/modify dialog exists at a time. While the field is set, further add
                // or modify clicks are ignored; the field is cleared in
                // AddModifyWindowSpecifiedWindow_Closed.
                if (AddModifyWindowSpecifiedWindow is null)
                {
                    AddModifyWindowSpecifiedWindow = new AddModifyWindowSpecifiedWindow(ApplicationData, this, index);
                    AddModifyWindowSpecifiedWindow.Closed += AddModifyWindowSpecifiedWindow_Closed;
                    // Show is modeless, so the main window stays usable while the dialog is open.
                    AddModifyWindowSpecifiedWindow.Show();
                }
            }
            catch
            {
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, this);
            }
        }

        /// <summary>
        /// 追加/変更画面が閉じた時、追加変更されていれば一覧を更新
        /// </summary>
        private void AddModifyWindowSpecifiedWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // The list is rebuilt only when the dialog reports a change. The earlier selection
                // index is then reapplied, which selects the same position even if the entries
                // changed.
                if (AddModifyWindowSpecifiedWindow.AddedOrModified)
                {
                    int backup_index = ListBoxSpecifiedWindow.SelectedIndex;
                    RenewalSpecifiedWindowListBox();
                    ListBoxSpecifiedWindow.SelectedIndex = backup_index;
                }
                // Focus returns to the main window once the dialog closes.
                Activate();
            }
            catch
            {
            }
            finally
            {
                // Clearing the field in finally lets the next add or modify click open a new
                // dialog, even when the refresh above threw.
                AddModifyWindowSpecifiedWindow = null;
            }
        }

        /// <summary>
        /// 指定ウィンドウの削除
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Removal needs both a selected entry and a Yes answer; a No leaves the list
                // unchanged.
                if (ListBoxSpecifiedWindow.SelectedIndex != -1 && AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.AllowDelete, AppControl.FlatMessageBoxButton.YesNo, this) == AppControl.FlatMessageBoxResult.Yes)
                {
                    // Hot keys are unregistered while the list still holds the entry being
                    // removed, then re-registered from the shortened list, so the registrations
                    // follow the new list contents.
                    HotKeyProcessing.UnregisterAllHotKeys(ApplicationData);
                    ApplicationData.Setting.ProcessingInformationSpecifiedWindow.RemoveAt(ListBoxSpecifiedWindow.SelectedIndex);
                    HotKeyProcessing.RegisterAllHotKeys(ApplicationData);
                    // Rebuilding the list clears the selection, so the SelectionChanged handler
                    // disables the three selection buttons again.
                    RenewalSpecifiedWindowListBox();
                    AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Deleted, AppControl.FlatMessageBoxButton.OK, this);
                }
            }
            catch
            {
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, this);
            }
        }

        /// <summary>
        /// 選択した指定ウィンドウの処理の有効/無効を切り替え
        /// </summary>
        private void ButtonActive_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The index is read before the rebuild, which clears the selection, and is
                // reapplied afterwards so the toggled entry stays selected.
                int backup_index = ListBoxSpecifiedWindow.SelectedIndex;
                if (backup_index != -1)
                {
                    ProcessingInformationSpecifiedWindow specified_window = ApplicationData.Setting.ProcessingInformationSpecifiedWindow[backup_index];
                    // Only the stored entry is flipped. The list is then rebuilt so its item shows
                    // the new state.
                    specified_window.WindowProcessingValidState = !specified_window.WindowProcessingValidState;
                    RenewalSpecifiedWindowListBox();
                    ListBoxSpecifiedWindow.SelectedIndex = backup_index;
                }
            }
            catch
            {
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, this);
            }
        }

        /// <summary>
        /// マグネットの有効/無効
        /// </summary>
        private void SwitchButtonMagnet_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                ApplicationData.Setting.Magnet = SwitchButtonMagnet.IsValidState;
                // Only this magnet switch and the stop time raise a processing event, so listeners
                // learn when magnet is turned on or off.
                ApplicationData.DoProcessingEvent(ProcessingEventValue.Magnet_MagnetValidState);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 貼り付けた時に止める時間の変更
        /// </summary>
        private void NumericUpDownStopTimeWhenPastedToTheScreenEdge_ChangeValue(object sender, AppControl.NumericUpDownChangeValueArgs e)
        {
            try
            {
                ApplicationData.Setting.StopTimeWhenPastedToTheScreenEdge = NumericUpDownStopTimeWhenPastedToTheScreenEdge.ValueInt;
                // Raising Magnet_StopTimeWhenPasting after storing the value lets listeners pick
                // up the new stop time.
                ApplicationData.DoProcessingEvent(ProcessingEventValue.Magnet_StopTimeWhenPasting);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 言語が変更された時、文字列を更新 (指定ウィンドウの有効状態が変更された時はスイッチを更新)
        /// </summary>
        private void ApplicationData_ProcessingEvent(object sender, ProcessingEventArgs e)
        {
            try
            {
                // Only these two event values are handled; all others are ignored.
                if (e.ProcessingEventValue == ProcessingEventValue.Language)
                {
                    SettingLanguage();
                }
                else if (e.ProcessingEventValue == ProcessingEventValue.SpecifiedWindow_SpecifiedWindowValidState)
                {
                    // IsValidStateDoNotEvent updates the switch without raising ChangeValidState.
                    // A change made elsewhere is therefore shown without writing the setting or
                    // raising the event a second time.
                    SwitchButtonSpecifiedWindow.IsValidStateDoNotEvent = ApplicationData.Setting.SpecifiedWindow;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 指定ウィンドウの一覧を更新
        /// </summary>
        private void RenewalSpecifiedWindowListBox()
        {
            // Items are rebuilt from scratch in list order, so item i always shows entry i of
            // ProcessingInformationSpecifiedWindow. Clearing also drops the current selection.
            ListBoxSpecifiedWindow.Items.Clear();
            foreach (ProcessingInformationSpecifiedWindow specified_window in ApplicationData.Setting.ProcessingInformationSpecifiedWindow)
            {
                ListBoxSpecifiedWindow.Items.Add(new AppControl.ListBoxItemValidState() { Text = specified_window.RegisteredName, IsValidState = specified_window.WindowProcessingValidState, Height = 30 });
            }
        }

        /// <summary>
        /// 言語の文字列を設定
        /// </summary>
        private void SettingLanguage()
        {
            LanguageWindow language_window = ApplicationData.Language.LanguageWindow;

            // The title stays the application name in every language.
            Title = Common.ApplicationName;
            TabItemSpecifiedWindow.Header = language_window.SpecifiedWindow;
            SwitchButtonSpecifiedWindow.Text = language_window.StartStopSpecifiedWindowProcessing;
            ButtonAddition.Text = language_window.Add;
            ButtonModify.Text = language_window.Modify;
            ButtonDelete.Text = language_window.Delete;
            ButtonActive.Text = language_window.Active;
            TabItemMagnet.Header = language_window.Magnet;
            // The magnet tab and its main switch share the same text.
            SwitchButtonMagnet.Text = language_window.Magnet;
            SwitchButtonPasteToTheEdgeOfScreen.Text = language_window.PasteToTheEdgeOfScreen;
            SwitchButtonPasteIntoAnotherWindow.Text = language_window.PasteIntoAnotherWindow;
            SwitchButtonPressAndHoldTheKeyWhilePasting.Text = language_window.PressAndHoldTheKeyWhilePasting;
            LabelStopTimeWhenPastedToTheScreenEdge.Content = language_window.StopTimeWhenPastedToTheScreenEdge;
            LabelDecisionDistanceToPasteToTheScreenEdge.Content = language_window.DecisionDistanceToPasteToTheScreenEdge;
            TabItemHotKey.Header = language_window.HotKey;
            TabItemSetting.Header = language_window.Setting;
        }
    }
}

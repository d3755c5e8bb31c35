/*
 * Backs a settings panel. Initialize copies values from ApplicationData.Setting into switches,
 * numeric spinners and combo boxes, then subscribes handlers that write each later user change
 * straight back into that same Setting object. Some handlers also call
 * ApplicationData.DoProcessingEvent so that other subscribers can react. The control itself
 * listens to ProcessingEvent to retranslate its texts when the language changes. Run-at-startup
 * lives either as a current-user startup entry or as a scheduled task that a separate helper
 * executable creates and deletes, and the switch shows on if either one exists. Initialize must
 * run before any handler can fire, and Dispose detaches from ApplicationData's event.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;


namespace RenneMex.Source
{
    /// <summary>
    /// SettingControl.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingControl : UserControl
    {
        /// <summary>
        /// Shared application state, assigned only in Initialize. Every handler reads or writes its
        /// Setting and Language members, so nothing in this control works before Initialize has
        /// run.
        /// </summary>
        private ApplicationData ApplicationData;


        /// <summary>
        /// Only builds the XAML-defined tree. The control holds no data until Initialize is called.
        /// </summary>
        public SettingControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Fills every control from the current settings and only then attaches the change
        /// handlers. It has no try block, so an exception here, for example from Directory.GetFiles
        /// when the language folder does not exist, reaches the caller.
        /// </summary>
        public void Initialize(ApplicationData application_data)
        {
            ApplicationData = application_data;


            // Texts are translated before anything else. This also sets the text of the
            // coordinate-method and window-range combo items, which their selection handlers later
            // compare against.
            SettingLanguage();


            // Builds one combo item per file in the language folder under the application path.
            // Each item shows the file name without its extension, so "en.xml" would appear as
            // "en". An empty folder leaves the combo box empty.
            foreach (string path in Directory.GetFiles(Processing.GetApplicationPath() + "\\" + Common.LanguageFolderName + "\\"))
            {
                ComboBoxItem combo_box_item = new ComboBoxItem();
                combo_box_item.Content = Path.GetFileNameWithoutExtension(path);
                // An exact, case-sensitive string comparison. When no file name equals the saved
                // language, no item starts selected.
                if ((string)combo_box_item.Content == ApplicationData.Setting.Language)
                {
                    combo_box_item.IsSelected = true;
                }
                ComboBoxLanguage.Items.Add(combo_box_item);
            }


            // A registered scheduled task counts as enabled. Only when none exists are the startup
            // entries searched for this application's registration name.
            if (RenneMex_TaskScheduler.TaskSchedulerProcessing.CheckRegistered())
            {
                SwitchButtonRunAtWindowsStartup.IsValidState = true;
            }
            else
            {
                // Stops at the first startup entry whose name matches. If none matches, the switch
                // keeps its default state.
                foreach (EvbeRix.FEStartupControl.StartupInformation information in EvbeRix.FEStartupControl.StartupControl.GetRegisterStartup())
                {
                    if (information.RegisterName == Common.StartupRegistrationName)
                    {
                        SwitchButtonRunAtWindowsStartup.IsValidState = true;
                        break;
                    }
                }
            }


            SwitchButtonAutomaticallyCheckForUpdatesWhenRun.IsValidState = ApplicationData.Setting.AutomaticallyCheckForUpdates;
            SwitchButtonCheckForUpdatesIncludingBetaVersion.IsValidState = ApplicationData.Setting.CheckForUpdatesIncludingBetaVersion;


            // The enum value is used directly as the item index, so the enum order must match the
            // XAML item order: index 0 for Display and index 1 for Global, as SettingLanguage
            // labels them.
            ComboBoxCoordinateSpecificationMethod.SelectedIndex = (int)ApplicationData.Setting.CoordinateSpecificationMethod;
            // With exactly one screen the choice between coordinate methods is hidden, but the
            // stored setting is still shown in the hidden combo box.
            if (System.Windows.Forms.Screen.AllScreens.Length == 1)
            {
                LabelCoordinateSpecificationMethod.Visibility = Visibility.Collapsed;
                ComboBoxCoordinateSpecificationMethod.Visibility = Visibility.Collapsed;
            }


            SwitchButtonStopProcessingWhenWindowIsFullScreen.IsValidState = ApplicationData.Setting.StopProcessingWhenWindowIsFullScreen;


            SwitchButtonRegisterMultipleWindowActions.IsValidState = ApplicationData.Setting.RegisterMultipleWindowActions;
            SwitchButtonStopProcessingWhileMovingWindow.IsValidState = ApplicationData.Setting.DoNotProcessDuringWindowMove;
            NumericUpDownProcessingInterval.ValueInt = ApplicationData.Setting.ProcessingInterval;
            // Same index mapping as above: index 0 is ActiveWindowOnly and index 1 is all windows,
            // which the handler stores as IncludeInactiveWindow.
            ComboBoxProcessingWindowRange.SelectedIndex = (int)ApplicationData.Setting.ProcessingWindowRange;
            // The wait between windows only applies when inactive windows are also processed, so
            // it is disabled for the active-window-only range.
            if (ApplicationData.Setting.ProcessingWindowRange == ProcessingWindowRange.ActiveWindowOnly)
            {
                LabelWaitTimeToProcessNextWindow.IsEnabled = false;
                NumericUpDownWaitTimeToProcessNextWindow.IsEnabled = false;
            }
            NumericUpDownWaitTimeToProcessNextWindow.ValueInt = ApplicationData.Setting.WaitTimeToProcessNextWindow;
            SwitchButtonCaseSensitiveWindowQueries.IsValidState = ApplicationData.Setting.CaseSensitiveWindowQueries;
            SwitchButtonStopProcessingShowAddModify.IsValidState = ApplicationData.Setting.StopProcessingShowSpecifiedWindowAddModify;


            SwitchButtonMoveThePastePosition.IsValidState = ApplicationData.Setting.MoveThePastePosition;
            // The four edge-offset spinners are usable only while moving the paste position is
            // switched on. Their values are still loaded when they are disabled.
            StackPanelShiftAwayFromScreenEdge.IsEnabled = SwitchButtonMoveThePastePosition.IsValidState;
            NumericUpDownLeftEdge.ValueInt = ApplicationData.Setting.ShiftAwayFromScreenEdgeLeft;
            NumericUpDownTopEdge.ValueInt = ApplicationData.Setting.ShiftAwayFromScreenEdgeTop;
            NumericUpDownRightEdge.ValueInt = ApplicationData.Setting.ShiftAwayFromScreenEdgeRight;
            NumericUpDownBottomEdge.ValueInt = ApplicationData.Setting.ShiftAwayFromScreenEdgeBottom;


            // Handlers are attached after all initial values are assigned, so filling the controls
            // above never runs them, never writes back into Setting and never raises processing
            // events.
            ComboBoxLanguage.SelectionChanged += ComboBoxLanguage_SelectionChanged;
            SwitchButtonRunAtWindowsStartup.ChangeValidState += SwitchButtonRunAtWindowsStartup_ChangeValidState;
            SwitchButtonAutomaticallyCheckForUpdatesWhenRun.ChangeValidState += SwitchButtonAutomaticallyCheckForUpdatesWhenRun_ChangeValidState;
            SwitchButtonCheckForUpdatesIncludingBetaVersion.ChangeValidState += SwitchButtonCheckForUpdatesIncludingBetaVersion_ChangeValidState;
            ComboBoxCoordinateSpecificationMethod.SelectionChanged += ComboBoxCoordinateSpecificationMethod_SelectionChanged;
            SwitchButtonStopProcessingWhenWindowIsFullScreen.ChangeValidState += SwitchButtonStopProcessingWhenWindowIsFullScreen_ChangeValidState;
            SwitchButtonRegisterMultipleWindowActions.ChangeValidState += SwitchButtonRegisterMultipleWindowActions_ChangeValidState;
            SwitchButtonStopProcessingWhileMovingWindow.ChangeValidState += SwitchButtonStopProcessingWhileMovingWindow_ChangeValidState;
            NumericUpDownProcessingInterval.ChangeValue += NumericUpDownProcessingInterval_ChangeValue;
            ComboBoxProcessingWindowRange.SelectionChanged += ComboBoxProcessingWindowRange_SelectionChanged;
            NumericUpDownWaitTimeToProcessNextWindow.ChangeValue += NumericUpDownWaitTimeToProcessNextWindow_ChangeValue;
            SwitchButtonCaseSensitiveWindowQueries.ChangeValidState += SwitchButtonCaseSensitiveWindowQueries_ChangeValidState;
            SwitchButtonStopProcessingShowAddModify.ChangeValidState += SwitchButtonStopProcessingShowAddModify_ChangeValidState;
            SwitchButtonMoveThePastePosition.ChangeValidState += SwitchButtonMoveThePastePosition_ChangeValidState;
            NumericUpDownLeftEdge.ChangeValue += NumericUpDownLeftEdge_ChangeValue;
            NumericUpDownTopEdge.ChangeValue += NumericUpDownTopEdge_ChangeValue;
            NumericUpDownRightEdge.ChangeValue += NumericUpDownRightEdge_ChangeValue;
            NumericUpDownBottomEdge.ChangeValue += NumericUpDownBottomEdge_ChangeValue;


            // Keeps labels in step with language changes made anywhere that raises
            // ProcessingEvent, including this control's own language combo box.
            ApplicationData.ProcessingEvent += ApplicationData_ProcessingEvent;
        }


        /// <summary>
        /// Removes the only subscription this control makes on ApplicationData. Without it,
        /// ApplicationData's event keeps a reference to this control and keeps calling its handler.
        /// </summary>
        public void Dispose()
        {
            ApplicationData.ProcessingEvent -= ApplicationData_ProcessingEvent;
        }


        /// <summary>
        /// Applies a new language by storing the chosen file name and reloading texts through
        /// ApplicationData.ReadLanguage. Reselecting the language that is already current does
        /// nothing.
        /// </summary>
        private void ComboBoxLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                string language = (string)((ComboBoxItem)ComboBoxLanguage.SelectedItem).Content;
                if (language != ApplicationData.Setting.Language)
                {
                    // The previous name is kept so that a failed load can be rolled back.
                    string current_language = ApplicationData.Setting.Language;
                    ApplicationData.Setting.Language = language;
                    try
                    {
                        ApplicationData.ReadLanguage(null);
                    }
                    catch
                    {
                        // Rolls back to the previous language and reselects its item, so the
                        // setting and the combo box agree again before the error message is shown.
                        ApplicationData.Setting.Language = current_language;
                        Processing.SelectComboBoxItem(ComboBoxLanguage, current_language);
                        AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
                    }
                    // Raised whether or not the load succeeded. Its
                    // ApplicationData_ProcessingEvent subscriber then refreshes this control's
                    // texts through SettingLanguage.
                    ApplicationData.DoProcessingEvent(ProcessingEventValue.Language);
                }
            }
            catch
            {
                // Reached, for example, when SelectedItem is null or is not a ComboBoxItem holding
                // a string.
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
            }
        }


        /// <summary>
        /// Registers or removes automatic start by one of two methods and keeps the switch honest.
        /// When an attempt fails, the switch is flipped back and an error is shown.
        /// </summary>
        private void SwitchButtonRunAtWindowsStartup_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                if (SwitchButtonRunAtWindowsStartup.IsValidState)
                {
                    // On enabling, the user chooses: Yes adds a normal current-user startup entry,
                    // and No uses the scheduled-task helper instead.
                    if (AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.NormalExecution, AppControl.FlatMessageBoxButton.YesNo, null) == AppControl.FlatMessageBoxResult.Yes)
                    {
                        // Registers the running executable's own path with empty arguments and a
                        // normal window state, under the shared registration name that Initialize
                        // looks for.
                        EvbeRix.FEStartupControl.StartupControl.RegisterStartup(EvbeRix.FEStartupControl.StartupRegisterPlace.CurrentUser, Common.StartupRegistrationName, Environment.ProcessPath, "", EvbeRix.FEStartupControl.WindowState.Normal);
                    }
                    else
                    {
                        // Runs the helper executable from the application folder with the
                        // create-task argument. UseShellExecute is true, so it is started through
                        // the shell rather than as a direct child process.
                        using (Process process = new Process())
                        {
                            process.StartInfo.FileName = Processing.GetApplicationPath() + "\\" + Common.TaskSchedulerProcessExecutable;
                            process.StartInfo.Arguments = Common.CreateTask;
                            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            process.StartInfo.UseShellExecute = true;
                            process.Start();
                            // Waits for the helper to exit so that the CheckRegistered call just
                            // below sees its result.
                            process.WaitForExit();

                            // Success is judged by whether the task now exists, not by the
                            // helper's exit code. On success the switch text changes to the
                            // variant for the task-based method.
                            if (RenneMex_TaskScheduler.TaskSchedulerProcessing.CheckRegistered())
                            {
                                SwitchButtonRunAtWindowsStartup.Text = ApplicationData.Language.LanguageWindow.RunAtWindowsStartupAdministrator;
                            }
                            else
                            {
                                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
                                // Undoes the user's toggle by assigning the opposite of the
                                // current state through IsValidStateDoNotEvent rather than
                                // IsValidState, the property whose change event Initialize
                                // subscribes to.
                                SwitchButtonRunAtWindowsStartup.IsValidStateDoNotEvent = !SwitchButtonRunAtWindowsStartup.IsValidState;
                            }
                        }
                    }
                }
                else
                {
                    // On disabling, the scheduled task is removed if one exists. Otherwise the
                    // current-user startup entry is deleted.
                    if (RenneMex_TaskScheduler.TaskSchedulerProcessing.CheckRegistered())
                    {
                        using (Process process = new Process())
                        {
                            process.StartInfo.FileName = Processing.GetApplicationPath() + "\\" + Common.TaskSchedulerProcessExecutable;
                            process.StartInfo.Arguments = Common.DeleteTask;
                            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            process.StartInfo.UseShellExecute = true;
                            process.Start();
                            process.WaitForExit();

                            // The task still existing after the helper exits means deletion
                            // failed, so the switch is set back to on.
                            if (RenneMex_TaskScheduler.TaskSchedulerProcessing.CheckRegistered())
                            {
                                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
                                SwitchButtonRunAtWindowsStartup.IsValidStateDoNotEvent = !SwitchButtonRunAtWindowsStartup.IsValidState;
                            }
                            else
                            {
                                // With the task gone, the text returns to the plain variant,
                                // matching what SettingLanguage chooses when no task is
                                // registered.
                                SwitchButtonRunAtWindowsStartup.Text = ApplicationData.Language.LanguageWindow.RunAtWindowsStartup;
                            }
                        }
                    }
                    else
                    {
                        // Deletion under the current-user location only. Nothing afterwards checks
                        // that the entry is gone.
                        EvbeRix.FEStartupControl.StartupControl.DeleteStartup(EvbeRix.FEStartupControl.StartupRegisterPlace.CurrentUser, Common.StartupRegistrationName);
                    }
                }
            }
            catch
            {
                // Any exception in either branch, including a failed Process.Start, shows an error
                // and reverts the switch the same way.
                AppControl.FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, AppControl.FlatMessageBoxButton.OK, Window.GetWindow(this));
                SwitchButtonRunAtWindowsStartup.IsValidStateDoNotEvent = !SwitchButtonRunAtWindowsStartup.IsValidState;
            }
        }


        /// <summary>
        /// Like most handlers below, copies the control's value into Setting and ignores any
        /// exception, so a failure leaves the setting unchanged without telling the user.
        /// </summary>
        private void SwitchButtonAutomaticallyCheckForUpdatesWhenRun_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                ApplicationData.Setting.AutomaticallyCheckForUpdates = SwitchButtonAutomaticallyCheckForUpdatesWhenRun.IsValidState;
            }
            catch
            {
            }
        }


        private void SwitchButtonCheckForUpdatesIncludingBetaVersion_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                ApplicationData.Setting.CheckForUpdatesIncludingBetaVersion = SwitchButtonCheckForUpdatesIncludingBetaVersion.IsValidState;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Maps the selected item by its displayed text, not its index. If the text matches neither
        /// translated string, the setting stays as it was.
        /// </summary>
        private void ComboBoxCoordinateSpecificationMethod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (ApplicationData.Language.LanguageWindow.DisplayCoordinates == (string)((ComboBoxItem)ComboBoxCoordinateSpecificationMethod.SelectedItem).Content)
                {
                    ApplicationData.Setting.CoordinateSpecificationMethod = CoordinateSpecificationMethod.Display;
                }
                else if (ApplicationData.Language.LanguageWindow.GlobalCoordinates == (string)((ComboBoxItem)ComboBoxCoordinateSpecificationMethod.SelectedItem).Content)
                {
                    ApplicationData.Setting.CoordinateSpecificationMethod = CoordinateSpecificationMethod.Global;
                }
            }
            catch
            {
            }
        }


        private void SwitchButtonStopProcessingWhenWindowIsFullScreen_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                // When the option is turned off, the WindowIsStopOnFullScreen flag is cleared
                // before the event is raised, so subscribers never see the option off with the
                // flag still set.
                ApplicationData.Setting.StopProcessingWhenWindowIsFullScreen = SwitchButtonStopProcessingWhenWindowIsFullScreen.IsValidState;
                if (!(ApplicationData.Setting.StopProcessingWhenWindowIsFullScreen))
                {
                    ApplicationData.WindowIsStopOnFullScreen = false;
                }
                ApplicationData.DoProcessingEvent(ProcessingEventValue.StopProcessingWhenWindowIsFullScreen);
            }
            catch
            {
            }
        }


        private void SwitchButtonRegisterMultipleWindowActions_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                ApplicationData.Setting.RegisterMultipleWindowActions = SwitchButtonRegisterMultipleWindowActions.IsValidState;
            }
            catch
            {
            }
        }


        /// <summary>
        /// The setting is named DoNotProcessDuringWindowMove even though the switch is named
        /// StopProcessingWhileMovingWindow. Unlike several other handlers, this one also raises a
        /// processing event after storing the value.
        /// </summary>
        private void SwitchButtonStopProcessingWhileMovingWindow_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                ApplicationData.Setting.DoNotProcessDuringWindowMove = SwitchButtonStopProcessingWhileMovingWindow.IsValidState;
                ApplicationData.DoProcessingEvent(ProcessingEventValue.SpecifiedWindow_StopProcessingWhileMovingWindow);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Stores the interval as ValueInt and raises a processing event, so subscribers learn of
        /// the new interval as soon as it changes.
        /// </summary>
        private void NumericUpDownProcessingInterval_ChangeValue(object sender, AppControl.NumericUpDownChangeValueArgs e)
        {
            try
            {
                ApplicationData.Setting.ProcessingInterval = NumericUpDownProcessingInterval.ValueInt;
                ApplicationData.DoProcessingEvent(ProcessingEventValue.SpecifiedWindow_ProcessingInterval);
            }
            catch
            {
            }
        }


        /// <summary>
        /// As with the coordinate method, the choice is decided by comparing the displayed text
        /// with the current translations. The wait-time controls are enabled or disabled to match,
        /// as in Initialize.
        /// </summary>
        private void ComboBoxProcessingWindowRange_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                string text = (string)((ComboBoxItem)ComboBoxProcessingWindowRange.SelectedItem).Content;
                if (text == ApplicationData.Language.LanguageWindow.ActiveWindowOnly)
                {
                    ApplicationData.Setting.ProcessingWindowRange = ProcessingWindowRange.ActiveWindowOnly;
                    LabelWaitTimeToProcessNextWindow.IsEnabled = false;
                    NumericUpDownWaitTimeToProcessNextWindow.IsEnabled = false;
                }
                else if (text == ApplicationData.Language.LanguageWindow.AllWindow)
                {
                    ApplicationData.Setting.ProcessingWindowRange = ProcessingWindowRange.IncludeInactiveWindow;
                    LabelWaitTimeToProcessNextWindow.IsEnabled = true;
                    NumericUpDownWaitTimeToProcessNextWindow.IsEnabled = true;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Stored even while the control is disabled for the active-window-only range, since
        /// disabling a control does not clear its value.
        /// </summary>
        private void NumericUpDownWaitTimeToProcessNextWindow_ChangeValue(object sender, AppControl.NumericUpDownChangeValueArgs e)
        {
            try
            {
                ApplicationData.Setting.WaitTimeToProcessNextWindow = NumericUpDownWaitTimeToProcessNextWindow.ValueInt;
            }
            catch
            {
            }
        }


        private void SwitchButtonCaseSensitiveWindowQueries_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                ApplicationData.Setting.CaseSensitiveWindowQueries = SwitchButtonCaseSensitiveWindowQueries.IsValidState;
            }
            catch
            {
            }
        }


        private void SwitchButtonStopProcessingShowAddModify_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                ApplicationData.Setting.StopProcessingShowSpecifiedWindowAddModify = SwitchButtonStopProcessingShowAddModify.IsValidState;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Keeps the edge-offset panel's enabled state tied to the switch, the same rule Initialize
        /// applies at load time.
        /// </summary>
        private void SwitchButtonMoveThePastePosition_ChangeValidState(object sender, AppControl.SwitchButtonEventArgs e)
        {
            try
            {
                ApplicationData.Setting.MoveThePastePosition = SwitchButtonMoveThePastePosition.IsValidState;
                StackPanelShiftAwayFromScreenEdge.IsEnabled = SwitchButtonMoveThePastePosition.IsValidState;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Each of the four edge handlers stores one offset from its spinner's ValueInt. None of
        /// them raises a processing event.
        /// </summary>
        private void NumericUpDownLeftEdge_ChangeValue(object sender, AppControl.NumericUpDownChangeValueArgs e)
        {
            try
            {
                ApplicationData.Setting.ShiftAwayFromScreenEdgeLeft = NumericUpDownLeftEdge.ValueInt;
            }
            catch
            {
            }
        }


        private void NumericUpDownTopEdge_ChangeValue(object sender, AppControl.NumericUpDownChangeValueArgs e)
        {
            try
            {
                ApplicationData.Setting.ShiftAwayFromScreenEdgeTop = NumericUpDownTopEdge.ValueInt;
            }
            catch
            {
            }
        }


        private void NumericUpDownRightEdge_ChangeValue(object sender, AppControl.NumericUpDownChangeValueArgs e)
        {
            try
            {
                ApplicationData.Setting.ShiftAwayFromScreenEdgeRight = NumericUpDownRightEdge.ValueInt;
            }
            catch
            {
            }
        }


        private void NumericUpDownBottomEdge_ChangeValue(object sender, AppControl.NumericUpDownChangeValueArgs e)
        {
            try
            {
                ApplicationData.Setting.ShiftAwayFromScreenEdgeBottom = NumericUpDownBottomEdge.ValueInt;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Reacts only to language changes. Every other ProcessingEventValue is ignored here.
        /// </summary>
        private void ApplicationData_ProcessingEvent(object sender, ProcessingEventArgs e)
        {
            try
            {
                if (e.ProcessingEventValue == ProcessingEventValue.Language)
                {
                    SettingLanguage();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Rewrites every visible text from ApplicationData.Language. Everything runs inside one
        /// try block, so an exception partway through leaves the later texts unchanged.
        /// </summary>
        private void SettingLanguage()
        {
            try
            {
                TabItemSettingGeneral.Header = ApplicationData.Language.LanguageWindow.General;
                LabelLanguage.Content = ApplicationData.Language.LanguageWindow.Language;
                LabelTranslators.Content = ApplicationData.Language.LanguageWindow.Translators;
                // The startup switch text depends on which method is in use, so it is decided
                // again on every refresh.
                if (RenneMex_TaskScheduler.TaskSchedulerProcessing.CheckRegistered())
                {
                    SwitchButtonRunAtWindowsStartup.Text = ApplicationData.Language.LanguageWindow.RunAtWindowsStartupAdministrator;
                }
                else
                {
                    SwitchButtonRunAtWindowsStartup.Text = ApplicationData.Language.LanguageWindow.RunAtWindowsStartup;
                }
                SwitchButtonAutomaticallyCheckForUpdatesWhenRun.Text = ApplicationData.Language.LanguageWindow.AutomaticallyCheckForUpdatesWhenRun;
                SwitchButtonCheckForUpdatesIncludingBetaVersion.Text = ApplicationData.Language.LanguageWindow.CheckForUpdatesIncludingBetaVersion;
                // The coordinate items are addressed by position. The XAML must therefore define
                // at least two items, and their order must match the enum cast used in Initialize.
                LabelCoordinateSpecificationMethod.Content = ApplicationData.Language.LanguageWindow.CoordinateSpecificationMethod;
                ((ComboBoxItem)ComboBoxCoordinateSpecificationMethod.Items[0]).Content = ApplicationData.Language.LanguageWindow.DisplayCoordinates;
                ((ComboBoxItem)ComboBoxCoordinateSpecificationMethod.Items[1]).Content = ApplicationData.Language.LanguageWindow.GlobalCoordinates;
                SwitchButtonStopProcessingWhenWindowIsFullScreen.Text = ApplicationData.Language.LanguageWindow.StopProcessingWhenWindowIsFullScreen;
                TabItemSettingDesignatedWindow.Header = ApplicationData.Language.LanguageWindow.SpecifiedWindow;
                LabelProcessingWindowRange.Content = ApplicationData.Language.LanguageWindow.ProcessingWindowRange;
                SwitchButtonRegisterMultipleWindowActions.Text = ApplicationData.Language.LanguageWindow.RegisterMultipleWindowActions;
                SwitchButtonStopProcessingWhileMovingWindow.Text = ApplicationData.Language.LanguageWindow.StopProcessingWhileMovingWindow;
                // The window-range items are also addressed by position. Their new text is exactly
                // what ComboBoxProcessingWindowRange_SelectionChanged compares against.
                LabelProcessingInterval.Content = ApplicationData.Language.LanguageWindow.ProcessingInterval;
                ((ComboBoxItem)ComboBoxProcessingWindowRange.Items[0]).Content = ApplicationData.Language.LanguageWindow.ActiveWindowOnly;
                ((ComboBoxItem)ComboBoxProcessingWindowRange.Items[1]).Content = ApplicationData.Language.LanguageWindow.AllWindow;
                LabelWaitTimeToProcessNextWindow.Content = ApplicationData.Language.LanguageWindow.WaitTimeToProcessNextWindow;
                SwitchButtonCaseSensitiveWindowQueries.Text = ApplicationData.Language.LanguageWindow.CaseSensitiveWindowQueries;
                SwitchButtonStopProcessingShowAddModify.Text = ApplicationData.Language.LanguageWindow.StopProcessingShowAddModify;
                TabItemSettingMoveThePastePosition.Header = ApplicationData.Language.LanguageWindow.MoveThePastePosition;
                SwitchButtonMoveThePastePosition.Text = ApplicationData.Language.LanguageWindow.MoveThePastePosition;
                LabelLeftEdge.Content = ApplicationData.Language.LanguageWindow.Left;
                LabelTopEdge.Content = ApplicationData.Language.LanguageWindow.Top;
                LabelRightEdge.Content = ApplicationData.Language.LanguageWindow.Right;
                LabelBottomEdge.Content = ApplicationData.Language.LanguageWindow.Bottom;
            }
            catch
            {
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Forms;
using EvbeRix.FEWindowSelectionFrame;
using AppControl;
using EvbeRix.FEHotKeyWPF;

namespace RenneMex.Source
{
    public partial class AddModifyWindowSpecifiedWindow : Window
    {
        /// <summary>
        /// Shared application state: settings, the language strings used for every label and combo
        /// item, and the processing-event channel used to pause processing and hot keys while this
        /// dialog is open.
        /// </summary>
        private readonly ApplicationData ApplicationData;
        /// <summary>
        /// Public result flag for the caller. It is set to true only on the two success paths of
        /// ButtonAddOrModify_Click, right before Close, so a cancel or a failed validation leaves
        /// it false.
        /// </summary>
        public bool AddedOrModified = false;
        /// <summary>
        /// The working entry that every handler edits. Its ProcessingItem list, TitleNameNotInclude
        /// list and DoNotProcessSize list are kept index-for-index parallel with ListBoxItem,
        /// ListBoxTitleNameExclusionString and ListBoxDoNotProcessSize, so any insert or remove
        /// must touch both sides in the same order.
        /// </summary>
        private readonly ProcessingInformationSpecifiedWindow ProcessingInformationSpecifiedWindow;
        /// <summary>
        /// Buffer for the hot key currently shown in TextBoxHotKey. Key presses overwrite it,
        /// SettingValueToItemControl reloads it from the selected item or clears it, and
        /// GetControlValueItem copies it into the item being built.
        /// </summary>
        private readonly EvbeRix.FEHotKeyWPF.HotKeyInformation HotKeyInformation = new();
        /// <summary>
        /// Selects the dialog mode: -1 means a new entry is appended to the settings list, any
        /// other value is the index of the stored entry that is read at construction and replaced
        /// on success.
        /// </summary>
        private readonly int IndexOfTheItemToModify = -1;
        /// <summary>
        /// Non-null only while a five-second capture countdown is pending; the Tick handler and the
        /// Closed handler both reset it to null.
        /// </summary>
        private DispatcherTimer? WindowInformationAcquisitionTimer;
        /// <summary>
        /// Live only between a mouse press on one of the two selection buttons and the matching
        /// mouse-up; the mouse-up handler always clears it in its finally block.
        /// </summary>
        private WindowSelectionFrame? WindowSelectionFrame;
        /// <summary>
        /// Chooses what a capture fills in: true for the full set (title, class, file name, then
        /// item values), false for item values only (display, state, position, size). Set by
        /// whichever of the four capture buttons started the capture.
        /// </summary>
        private bool GetAllWindowInformation;

        public AddModifyWindowSpecifiedWindow()
        {
            // The parameterless constructor only throws, so every instance has to be built through
            // the constructor that receives application data and an owner.
            throw new Exception("Do not use.");
        }

        /// <summary>
        /// Builds the dialog in a fixed order: layout adjustments, localized texts, control values
        /// from the working entry, enable states, and finally event wiring. Wiring last means none
        /// of the SelectionChanged or TextChanged handlers run while the initial values are being
        /// set, which is why the enable-state helpers are called explicitly near the end.
        /// </summary>
        public AddModifyWindowSpecifiedWindow(ApplicationData application_data, Window owner_window, int index_of_the_item_to_modify = -1)
        {
            // Must run first so that every named XAML control exists before the lines below touch
            // it.
            InitializeComponent();

            ApplicationData = application_data;
            IndexOfTheItemToModify = index_of_the_item_to_modify;
            // In add mode a fresh entry is created; in modify mode the entry is built from the
            // stored element at the given index (with true as the second argument).
            // ButtonAddOrModify_Click later writes this object back into the same slot of the
            // settings list.
            ProcessingInformationSpecifiedWindow = IndexOfTheItemToModify == -1 ? new ProcessingInformationSpecifiedWindow() : new ProcessingInformationSpecifiedWindow(ApplicationData.Setting.ProcessingInformationSpecifiedWindow[IndexOfTheItemToModify], true);
            Owner = owner_window;

            // When only one window action may be registered, the item list and its add/modify
            // panel are hidden and the width is limited to 400..600, so the dialog edits only the
            // single item shown in the item controls.
            if (!ApplicationData.Setting.RegisterMultipleWindowActions)
            {
                MinWidth = 400;
                MaxWidth = 600;
                GridItemList.Visibility = Visibility.Collapsed;
                GridAddAndModifyItem.Visibility = Visibility.Collapsed;
                // With the list panel collapsed, the information-to-retrieve area is moved to a
                // top margin of 78 and the list column is given zero width.
                ScrollViewerInformationToRetrieve.Margin = new Thickness(0, 78, 0, 0);
                ColumnDefinitionItemList.Width = new GridLength(0);
                LabelItemName.Visibility = Visibility.Collapsed;
                TextBoxItemName.Visibility = Visibility.Collapsed;
            }

            // Display selection only matters for per-display coordinates on a multi-screen system;
            // with global coordinates or a single screen, every display-related control is hidden.
            if (ApplicationData.Setting.CoordinateSpecificationMethod == CoordinateSpecificationMethod.Global || Screen.AllScreens.Length == 1)
            {
                CheckBoxDisplay.Visibility = Visibility.Collapsed;
                LabelDisplayToUseAsStandard.Visibility = Visibility.Collapsed;
                ComboBoxDisplayToUseAsStandard.Visibility = Visibility.Collapsed;
                LabelDisplay.Visibility = Visibility.Collapsed;
                ComboBoxDisplay.Visibility = Visibility.Collapsed;
            }

            // Manual sizing is required before the saved Width and Height below take effect;
            // otherwise the window would keep sizing itself to its content.
            SizeToContent = SizeToContent.Manual;

            // A stored size of 0 means no size has been saved yet, so the minimum is used. For
            // example, with a saved width of 0 and multiple actions disabled, Width becomes
            // MinWidth, which is 400 here.
            Width = ApplicationData.Setting.SpecifiedWindowAddModifyWindowSize.Width == 0 ? MinWidth : ApplicationData.Setting.SpecifiedWindowAddModifyWindowSize.Width;
            Height = ApplicationData.Setting.SpecifiedWindowAddModifyWindowSize.Height == 0 ? MinHeight : ApplicationData.Setting.SpecifiedWindowAddModifyWindowSize.Height;

            // The information-to-retrieve options start folded on every open.
            ExpanderInformationToRetrieve.IsExpanded = false;

            // Each screen's DeviceName becomes one combo entry. GetControlValueItem stores
            // ComboBoxDisplay.Text as the item's display, and the capture code selects by
            // Screen.FromHandle(...).DeviceName, so these strings are the link between stored
            // items and physical screens. The combo starts on the first entry, and
            // SettingValueToItemControl then selects the stored display.
            foreach (Screen screen in Screen.AllScreens)
            {
                ComboBoxItem com_item = new()
                {
                    Content = screen.DeviceName
                };
                ComboBoxDisplay.Items.Add(com_item);
            }

            // The dialog title and the main button share one label, chosen by the mode that
            // IndexOfTheItemToModify encodes.
            if (IndexOfTheItemToModify == -1)
            {
                Title = ApplicationData.Language.LanguageWindow.Add;
                ButtonAddOrModify.Content = ApplicationData.Language.LanguageWindow.Add;
            }
            else
            {
                Title = ApplicationData.Language.LanguageWindow.Modify;
                ButtonAddOrModify.Content = ApplicationData.Language.LanguageWindow.Modify;
            }
            ButtonGetWindowInformation.Content = ApplicationData.Language.LanguageWindow.GetWindowInformation;
            ButtonHoldDownMouseCursorMoveToSelectWindow.ToolTip = ApplicationData.Language.LanguageWindow.HoldDownMouseCursorMoveToSelectWindow;
            ButtonGetItemWindowInformationOnly.Content = ApplicationData.Language.LanguageWindow.GetItemWindowInformationOnly;
            ButtonHoldDownMouseCursorMoveToSelectWindowOnly.ToolTip = ApplicationData.Language.LanguageWindow.HoldDownMouseCursorMoveToSelectWindow;
            ExpanderInformationToRetrieve.Header = ApplicationData.Language.LanguageWindow.InformationToRetrieve;
            CheckBoxTitleName.Content = ApplicationData.Language.LanguageWindow.TitleName;
            CheckBoxClassName.Content = ApplicationData.Language.LanguageWindow.ClassName;
            CheckBoxFileName.Content = ApplicationData.Language.LanguageWindow.FileName;
            CheckBoxWindowState.Content = ApplicationData.Language.LanguageWindow.WindowState;
            CheckBoxX.Content = ApplicationData.Language.LanguageWindow.X;
            CheckBoxY.Content = ApplicationData.Language.LanguageWindow.Y;
            CheckBoxWidth.Content = ApplicationData.Language.LanguageWindow.Width;
            CheckBoxHeight.Content = ApplicationData.Language.LanguageWindow.Height;
            CheckBoxDisplay.Content = ApplicationData.Language.LanguageWindow.Display;
            LabelRegisteredName.Content = ApplicationData.Language.LanguageWindow.RegisteredName;
            GroupBoxWindowDecide.Header = ApplicationData.Language.LanguageWindow.WindowDecide;
            // Combo items are addressed by fixed position, so the item order in XAML must match
            // these assignments. Later code turns a selection back into an enum by comparing its
            // text with the same language strings, so the two have to stay identical.
            LabelTitleName.Content = ApplicationData.Language.LanguageWindow.TitleName;
            ((ComboBoxItem)ComboBoxTitleNameMatchingCondition.Items[0]).Content = ApplicationData.Language.LanguageWindow.ExactMatch;
            ((ComboBoxItem)ComboBoxTitleNameMatchingCondition.Items[1]).Content = ApplicationData.Language.LanguageWindow.PartialMatch;
            ((ComboBoxItem)ComboBoxTitleNameMatchingCondition.Items[2]).Content = ApplicationData.Language.LanguageWindow.ForwardMatch;
            ((ComboBoxItem)ComboBoxTitleNameMatchingCondition.Items[3]).Content = ApplicationData.Language.LanguageWindow.BackwardMatch;
            LabelClassName.Content = ApplicationData.Language.LanguageWindow.ClassName;
            ((ComboBoxItem)ComboBoxClassNameMatchingCondition.Items[0]).Content = ApplicationData.Language.LanguageWindow.ExactMatch;
            ((ComboBoxItem)ComboBoxClassNameMatchingCondition.Items[1]).Content = ApplicationData.Language.LanguageWindow.PartialMatch;
            ((ComboBoxItem)ComboBoxClassNameMatchingCondition.Items[2]).Content = ApplicationData.Language.LanguageWindow.ForwardMatch;
            ((ComboBoxItem)ComboBoxClassNameMatchingCondition.Items[3]).Content = ApplicationData.Language.LanguageWindow.BackwardMatch;
            LabelFileName.Content = ApplicationData.Language.LanguageWindow.FileName;
            ButtonFileNameFileSelection.ToolTip = ApplicationData.Language.LanguageWindow.FileSelection;
            ((ComboBoxItem)ComboBoxFileNameMatchingCondition.Items[0]).Content = ApplicationData.Language.LanguageWindow.IncludePath;
            ((ComboBoxItem)ComboBoxFileNameMatchingCondition.Items[1]).Content = ApplicationData.Language.LanguageWindow.DoNotIncludePath;
            // These three labels double as the values GetSpecifiedWindowInformation reads back;
            // DoNotSpecify maps to NotSpecified there.
            LabelUntitledWindowConditions.Content = ApplicationData.Language.LanguageWindow.UntitledWindowConditions;
            ((ComboBoxItem)ComboBoxUntitledWindowConditions.Items[0]).Content = ApplicationData.Language.LanguageWindow.DoNotSpecify;
            ((ComboBoxItem)ComboBoxUntitledWindowConditions.Items[1]).Content = ApplicationData.Language.LanguageWindow.DoNotProcessUntitledWindow;
            ((ComboBoxItem)ComboBoxUntitledWindowConditions.Items[2]).Content = ApplicationData.Language.LanguageWindow.ProcessOnlyUntitledWindow;
            LabelProcessOnlyOnce.Content = ApplicationData.Language.LanguageWindow.ProcessOnlyOnce;
            ((ComboBoxItem)ComboBoxProcessOnlyOnce.Items[0]).Content = ApplicationData.Language.LanguageWindow.DoNotSpecify;
            ((ComboBoxItem)ComboBoxProcessOnlyOnce.Items[1]).Content = ApplicationData.Language.LanguageWindow.ProcessOnlyOnce;
            ((ComboBoxItem)ComboBoxProcessOnlyOnce.Items[2]).Content = ApplicationData.Language.LanguageWindow.EnableProcessingAgainWhenWindowClose;
            SwitchButtonCloseWindow.Text = ApplicationData.Language.LanguageWindow.CloseWindow;
            LabelDelay.Content = ApplicationData.Language.LanguageWindow.NumberOfTimesNotToProcessingFirst;
            // Position 0 is DisplayWithWindow, 1 MoveToSpecifiedDisplay and 2
            // OnlySpecifiedDisplay; GetSelectedDisplayToUseAsStandard matches on these texts, not
            // on positions.
            LabelDisplayToUseAsStandard.Content = ApplicationData.Language.LanguageWindow.DisplayToUseAsStandard;
            ((ComboBoxItem)ComboBoxDisplayToUseAsStandard.Items[0]).Content = ApplicationData.Language.LanguageWindow.DisplayWithWindow;
            ((ComboBoxItem)ComboBoxDisplayToUseAsStandard.Items[1]).Content = ApplicationData.Language.LanguageWindow.MoveToSpecifiedDisplay;
            ((ComboBoxItem)ComboBoxDisplayToUseAsStandard.Items[2]).Content = ApplicationData.Language.LanguageWindow.OnlySpecifiedDisplay;
            GroupBoxItem.Header = ApplicationData.Language.LanguageWindow.Item;
            LabelItemName.Content = ApplicationData.Language.LanguageWindow.ItemName;
            GroupBoxLocationAndSize.Header = ApplicationData.Language.LanguageWindow.LocationAndSize;
            LabelWindowState.Content = ApplicationData.Language.LanguageWindow.WindowState;
            ((ComboBoxItem)ComboBoxWindowState.Items[0]).Content = ApplicationData.Language.LanguageWindow.DoNotChange;
            ((ComboBoxItem)ComboBoxWindowState.Items[1]).Content = ApplicationData.Language.LanguageWindow.NormalWindow;
            ((ComboBoxItem)ComboBoxWindowState.Items[2]).Content = ApplicationData.Language.LanguageWindow.Maximize;
            ((ComboBoxItem)ComboBoxWindowState.Items[3]).Content = ApplicationData.Language.LanguageWindow.Minimize;
            SwitchButtonProcessOnlyWhenNormalWindow.Text = ApplicationData.Language.LanguageWindow.ProcessOnlyWhenNormalWindow;
            // The X and Y combos put CoordinateSpecification last; only that choice enables the
            // numeric field and the unit combo (see SettingTheEnabledStateOfTheXControl). The unit
            // combos put Pixel at position 0, which the capture code relies on when it sets
            // SelectedIndex to 0.
            LabelX.Content = ApplicationData.Language.LanguageWindow.X;
            ((ComboBoxItem)ComboBoxX.Items[0]).Content = ApplicationData.Language.LanguageWindow.DoNotChange;
            ((ComboBoxItem)ComboBoxX.Items[1]).Content = ApplicationData.Language.LanguageWindow.Left;
            ((ComboBoxItem)ComboBoxX.Items[2]).Content = ApplicationData.Language.LanguageWindow.Middle;
            ((ComboBoxItem)ComboBoxX.Items[3]).Content = ApplicationData.Language.LanguageWindow.Right;
            ((ComboBoxItem)ComboBoxX.Items[4]).Content = ApplicationData.Language.LanguageWindow.CoordinateSpecification;
            ((ComboBoxItem)ComboBoxXType.Items[0]).Content = ApplicationData.Language.LanguageWindow.Pixel;
            ((ComboBoxItem)ComboBoxXType.Items[1]).Content = ApplicationData.Language.LanguageWindow.Percent;
            LabelY.Content = ApplicationData.Language.LanguageWindow.Y;
            ((ComboBoxItem)ComboBoxY.Items[0]).Content = ApplicationData.Language.LanguageWindow.DoNotChange;
            ((ComboBoxItem)ComboBoxY.Items[1]).Content = ApplicationData.Language.LanguageWindow.Top;
            ((ComboBoxItem)ComboBoxY.Items[2]).Content = ApplicationData.Language.LanguageWindow.Middle;
            ((ComboBoxItem)ComboBoxY.Items[3]).Content = ApplicationData.Language.LanguageWindow.Bottom;
            ((ComboBoxItem)ComboBoxY.Items[4]).Content = ApplicationData.Language.LanguageWindow.CoordinateSpecification;
            ((ComboBoxItem)ComboBoxYType.Items[0]).Content = ApplicationData.Language.LanguageWindow.Pixel;
            ((ComboBoxItem)ComboBoxYType.Items[1]).Content = ApplicationData.Language.LanguageWindow.Percent;
            // Width and Height offer only two choices, so their decision is either DoNotChange or
            // a specified value.
            LabelWidth.Content = ApplicationData.Language.LanguageWindow.Width;
            ((ComboBoxItem)ComboBoxWidth.Items[0]).Content = ApplicationData.Language.LanguageWindow.DoNotChange;
            ((ComboBoxItem)ComboBoxWidth.Items[1]).Content = ApplicationData.Language.LanguageWindow.WidthSpecification;
            ((ComboBoxItem)ComboBoxWidthType.Items[0]).Content = ApplicationData.Language.LanguageWindow.Pixel;
            ((ComboBoxItem)ComboBoxWidthType.Items[1]).Content = ApplicationData.Language.LanguageWindow.Percent;
            LabelHeight.Content = ApplicationData.Language.LanguageWindow.Height;
            ((ComboBoxItem)ComboBoxHeight.Items[0]).Content = ApplicationData.Language.LanguageWindow.DoNotChange;
            ((ComboBoxItem)ComboBoxHeight.Items[1]).Content = ApplicationData.Language.LanguageWindow.HeightSpecification;
            ((ComboBoxItem)ComboBoxHeightType.Items[0]).Content = ApplicationData.Language.LanguageWindow.Pixel;
            ((ComboBoxItem)ComboBoxHeightType.Items[1]).Content = ApplicationData.Language.LanguageWindow.Percent;
            SwitchButtonClientArea.Text = ApplicationData.Language.LanguageWindow.ClientArea;
            LabelDisplay.Content = ApplicationData.Language.LanguageWindow.Display;
            GroupBoxOther.Header = ApplicationData.Language.LanguageWindow.Other;
            // The fourth entry reuses the Forefront label itself, and GetControlValueItem maps
            // that text to Forefront.Forefront.
            LabelForefront.Content = ApplicationData.Language.LanguageWindow.Forefront;
            ((ComboBoxItem)ComboBoxForefront.Items[0]).Content = ApplicationData.Language.LanguageWindow.DoNotChange;
            ((ComboBoxItem)ComboBoxForefront.Items[1]).Content = ApplicationData.Language.LanguageWindow.AlwaysForefront;
            ((ComboBoxItem)ComboBoxForefront.Items[2]).Content = ApplicationData.Language.LanguageWindow.AlwaysCancelForefront;
            ((ComboBoxItem)ComboBoxForefront.Items[3]).Content = ApplicationData.Language.LanguageWindow.Forefront;
            SwitchButtonSpecifyTransparency.Text = ApplicationData.Language.LanguageWindow.SpecifyTransparency;
            LabelHotKey.Content = ApplicationData.Language.LanguageWindow.HotKey;
            GroupBoxConditionsThatDoNotProcess.Header = ApplicationData.Language.LanguageWindow.ConditionsThatDoNotProcess;
            GroupBoxTitleNameExclusionString.Header = ApplicationData.Language.LanguageWindow.TitleNameExclusionString;
            ButtonAddTitleNameExclusionString.Content = ApplicationData.Language.LanguageWindow.Add;
            ButtonDeleteTitleNameExclusionString.Content = ApplicationData.Language.LanguageWindow.Delete;
            GroupBoxDoNotProcessSize.Header = ApplicationData.Language.LanguageWindow.Size;
            LabelDoNotProcessSizeWidth.Content = ApplicationData.Language.LanguageWindow.Width;
            LabelDoNotProcessSizeHeight.Content = ApplicationData.Language.LanguageWindow.Height;
            ButtonDoNotProcessSizeAdd.Content = ApplicationData.Language.LanguageWindow.Add;
            ButtonDoNotProcessSizeDelete.Content = ApplicationData.Language.LanguageWindow.Delete;
            ButtonAddItem.Content = ApplicationData.Language.LanguageWindow.AddItem;
            ButtonModifyItem.Content = ApplicationData.Language.LanguageWindow.ItemModification;
            ButtonActiveItem.Content = ApplicationData.Language.LanguageWindow.Active;
            ButtonDeleteItem.Content = ApplicationData.Language.LanguageWindow.DeleteItem;
            ButtonCopyItem.Content = ApplicationData.Language.LanguageWindow.Copy;
            ButtonCancel.Content = ApplicationData.Language.LanguageWindow.Cancel;

            // Restores the last-used choice of which fields a capture should fill; the Closed
            // handler saves these check states back.
            CheckBoxTitleName.IsChecked = ApplicationData.Setting.WindowInformationGetItem.TitleName;
            CheckBoxClassName.IsChecked = ApplicationData.Setting.WindowInformationGetItem.ClassName;
            CheckBoxFileName.IsChecked = ApplicationData.Setting.WindowInformationGetItem.FileName;
            CheckBoxWindowState.IsChecked = ApplicationData.Setting.WindowInformationGetItem.WindowState;
            CheckBoxX.IsChecked = ApplicationData.Setting.WindowInformationGetItem.X;
            CheckBoxY.IsChecked = ApplicationData.Setting.WindowInformationGetItem.Y;
            CheckBoxWidth.IsChecked = ApplicationData.Setting.WindowInformationGetItem.Width;
            CheckBoxHeight.IsChecked = ApplicationData.Setting.WindowInformationGetItem.Height;
            CheckBoxDisplay.IsChecked = ApplicationData.Setting.WindowInformationGetItem.Display;

            // Registered name
            TextBoxRegisteredName.Text = ProcessingInformationSpecifiedWindow.RegisteredName;

            // Title name
            TextBoxTitleName.Text = ProcessingInformationSpecifiedWindow.TitleName;

            // Title name matching condition
            string matching_condition;
            // Each stored enum is turned into its localized label, which
            // Processing.SelectComboBoxItem receives together with the combo; any value outside
            // the listed cases falls back to ExactMatch.
            switch (ProcessingInformationSpecifiedWindow.TitleNameMatchCondition)
            {
                case NameMatchCondition.ExactMatch: matching_condition = ApplicationData.Language.LanguageWindow.ExactMatch; break;
                case NameMatchCondition.PartialMatch: matching_condition = ApplicationData.Language.LanguageWindow.PartialMatch; break;
                case NameMatchCondition.ForwardMatch: matching_condition = ApplicationData.Language.LanguageWindow.ForwardMatch; break;
                case NameMatchCondition.BackwardMatch: matching_condition = ApplicationData.Language.LanguageWindow.BackwardMatch; break;
                // Unknown values fall back to the first entry, so an unexpected stored condition
                // shows as ExactMatch and is saved as ExactMatch on the next successful add or
                // modify.
                default: matching_condition = ApplicationData.Language.LanguageWindow.ExactMatch; break;
            }
            // The same string variable is reused for every combo below; each block overwrites it
            // before use.
            Processing.SelectComboBoxItem(ComboBoxTitleNameMatchingCondition, matching_condition);

            // Class name
            TextBoxClassName.Text = ProcessingInformationSpecifiedWindow.ClassName;

            // Class name matching condition
            switch (ProcessingInformationSpecifiedWindow.ClassNameMatchCondition)
            {
                case NameMatchCondition.ExactMatch: matching_condition = ApplicationData.Language.LanguageWindow.ExactMatch; break;
                case NameMatchCondition.PartialMatch: matching_condition = ApplicationData.Language.LanguageWindow.PartialMatch; break;
                case NameMatchCondition.ForwardMatch: matching_condition = ApplicationData.Language.LanguageWindow.ForwardMatch; break;
                case NameMatchCondition.BackwardMatch: matching_condition = ApplicationData.Language.LanguageWindow.BackwardMatch; break;
                default: matching_condition = ApplicationData.Language.LanguageWindow.ExactMatch; break;
            }
            Processing.SelectComboBoxItem(ComboBoxClassNameMatchingCondition, matching_condition);

            // File name
            TextBoxFileName.Text = ProcessingInformationSpecifiedWindow.FileName;

            // File name matching condition
            if (ProcessingInformationSpecifiedWindow.FileNameMatchCondition == FileNameMatchCondition.DoNotIncludePath)
            {
                // Only DoNotIncludePath is tested; every other stored value is shown as
                // IncludePath.
                matching_condition = ApplicationData.Language.LanguageWindow.DoNotIncludePath;
            }
            else
            {
                matching_condition = ApplicationData.Language.LanguageWindow.IncludePath;
            }
            Processing.SelectComboBoxItem(ComboBoxFileNameMatchingCondition, matching_condition);

            // Untitled window conditions
            switch (ProcessingInformationSpecifiedWindow.UntitledWindowProcessCondition)
            {
                // NotSpecified and any unknown value both land on DoNotSpecify in the default
                // branch.
                case UntitledWindowProcessCondition.DoNotProcessUntitledWindow: matching_condition = ApplicationData.Language.LanguageWindow.DoNotProcessUntitledWindow; break;
                case UntitledWindowProcessCondition.ProcessOnlyUntitledWindow: matching_condition = ApplicationData.Language.LanguageWindow.ProcessOnlyUntitledWindow; break;
                default: matching_condition = ApplicationData.Language.LanguageWindow.DoNotSpecify; break;
            }
            Processing.SelectComboBoxItem(ComboBoxUntitledWindowConditions, matching_condition);

            // Process only once
            switch (ProcessingInformationSpecifiedWindow.ProcessOnlyOnce)
            {
                case ProcessOnlyOnce.ProcessOnlyOnce: matching_condition = ApplicationData.Language.LanguageWindow.ProcessOnlyOnce; break;
                case ProcessOnlyOnce.EnableProcessingAgainWhenWindowClose: matching_condition = ApplicationData.Language.LanguageWindow.EnableProcessingAgainWhenWindowClose; break;
                default: matching_condition = ApplicationData.Language.LanguageWindow.DoNotSpecify; break;
            }
            Processing.SelectComboBoxItem(ComboBoxProcessOnlyOnce, matching_condition);

            // Close window
            SwitchButtonCloseWindow.IsValidState = ProcessingInformationSpecifiedWindow.CloseWindow;

            // Delay
            NumericUpDownDelay.ValueInt = ProcessingInformationSpecifiedWindow.NumberOfTimesNotToProcessingFirst;

            // Display to use as standard
            switch (ProcessingInformationSpecifiedWindow.DisplayToUseAsStandard)
            {
                // Unknown values default to MoveToSpecifiedDisplay, not to the first combo entry.
                case DisplayToUseAsStandard.DisplayWithWindow: matching_condition = ApplicationData.Language.LanguageWindow.DisplayWithWindow; break;
                case DisplayToUseAsStandard.OnlySpecifiedDisplay: matching_condition = ApplicationData.Language.LanguageWindow.OnlySpecifiedDisplay; break;
                default: matching_condition = ApplicationData.Language.LanguageWindow.MoveToSpecifiedDisplay; break;
            }
            Processing.SelectComboBoxItem(ComboBoxDisplayToUseAsStandard, matching_condition);

            // Display
            ComboBoxDisplay.SelectedIndex = 0;

            // Show item list
            foreach (ProcessingItem add_item in ProcessingInformationSpecifiedWindow.ProcessingItem)
            {
                // One list row per processing item, in the same order, carrying its name and
                // active flag; the item list and this list box must stay parallel for all
                // index-based handlers.
                ListBoxItemValidState item = new()
                {
                    Text = add_item.ItemName,
                    IsValidState = add_item.ActiveState
                };
                ListBoxItem.Items.Add(item);
            }
            // Selects the first active item, if any. SelectionChanged is not yet wired, so this
            // does not load the item controls; the explicit SettingValueToItemControl call below
            // does that.
            for (int i = 0; i < ProcessingInformationSpecifiedWindow.ProcessingItem.Count; i++)
            {
                if (ProcessingInformationSpecifiedWindow.ProcessingItem[i].ActiveState)
                {
                    ListBoxItem.SelectedIndex = i;
                    break;
                }
            }

            // Title name exclusion string
            foreach (string add_item in ProcessingInformationSpecifiedWindow.TitleNameNotInclude)
            {
                // Exclusion strings are listed in stored order so a list index equals an index
                // into TitleNameNotInclude.
                ListBoxItem item = new()
                {
                    Content = add_item
                };
                ListBoxTitleNameExclusionString.Items.Add(item);
            }

            // Do not process size
            foreach (System.Windows.Size add_item in ProcessingInformationSpecifiedWindow.DoNotProcessSize)
            {
                ListBoxItem item = new();
                // Each size is shown as width, a dash and height; for example an 800 by 600 entry
                // reads 800 - 600.
                item.Content = add_item.Width.ToString() + " - " + add_item.Height.ToString();
                ListBoxDoNotProcessSize.Items.Add(item);
            }

            // Item
            SettingValueToItemControl();

            // Control enable state
            SettingTheEnabledStateOfThePositionAndSizeControl();
            // The transparency value is editable only while the specify-transparency switch is on;
            // SwitchButtonSpecifyTransparency_ChangeValidState keeps it so afterwards.
            NumericUpDownTransparency.IsEnabled = SwitchButtonSpecifyTransparency.IsValidState;
            // The explicit display combo is disabled when the window's own display is the
            // reference, mirroring what ComboBoxDisplayToUseAsStandard_SelectionChanged does
            // later.
            if (ProcessingInformationSpecifiedWindow.DisplayToUseAsStandard == DisplayToUseAsStandard.DisplayWithWindow)
            {
                LabelDisplay.IsEnabled = false;
                ComboBoxDisplay.IsEnabled = false;
            }
            // Exclusion add and delete, and size delete, start disabled; they are enabled by text
            // entry or list selection through their handlers.
            ButtonAddTitleNameExclusionString.IsEnabled = false;
            ButtonDeleteTitleNameExclusionString.IsEnabled = false;
            ButtonDoNotProcessSizeDelete.IsEnabled = false;
            // SettingValueToItemControl has already filled TextBoxItemName, so an empty name here
            // means no usable item name yet, and both item buttons stay off until
            // TextBoxItemName_TextChanged sees text.
            if (string.IsNullOrEmpty(TextBoxItemName.Text))
            {
                ButtonAddItem.IsEnabled = false;
                ButtonModifyItem.IsEnabled = false;
            }
            // The main button needs at least one of title, class or file name; this sets its
            // initial state and the three TextChanged handlers maintain it.
            SettingAddAndModifyButtonEnableState();

            // Event
            Loaded += AddModifyWindowSpecifiedWindow_Loaded;
            // Every handler from here on is attached after all initial values were set, so the
            // setup above triggered none of them.
            Closed += AddModifyWindowSpecifiedWindow_Closed;
            ButtonGetWindowInformation.Click += ButtonGetWindowInformation_Click;
            // PreviewMouseDown is used so the selection starts as the button is pressed; the
            // mouse-up that ends it is then received by WindowSelectionFrame.
            ButtonHoldDownMouseCursorMoveToSelectWindow.PreviewMouseDown += ButtonHoldDownMouseCursorMoveToSelectWindow_PreviewMouseDown;
            ButtonGetItemWindowInformationOnly.Click += ButtonGetItemWindowInformationOnly_Click;
            ButtonHoldDownMouseCursorMoveToSelectWindowOnly.PreviewMouseDown += ButtonHoldDownMouseCursorMoveToSelectWindowOnly_PreviewMouseDown;
            TextBoxTitleName.TextChanged += TextBoxTitleName_TextChanged;
            TextBoxClassName.TextChanged += TextBoxClassName_TextChanged;
            TextBoxFileName.TextChanged += TextBoxFileName_TextChanged;
            ButtonFileNameFileSelection.Click += ButtonFileNameFileSelection_Click;
            TextBoxItemName.TextChanged += TextBoxItemName_TextChanged;
            SwitchButtonCloseWindow.ChangeValidState += SwitchButtonCloseWindow_ChangeValidState;
            ComboBoxWindowState.SelectionChanged += ComboBoxWindowState_SelectionChanged;
            ComboBoxX.SelectionChanged += ComboBoxX_SelectionChanged;
            ComboBoxXType.SelectionChanged += ComboBoxXType_SelectionChanged;
            ComboBoxY.SelectionChanged += ComboBoxY_SelectionChanged;
            ComboBoxYType.SelectionChanged += ComboBoxYType_SelectionChanged;
            ComboBoxWidth.SelectionChanged += ComboBoxWidth_SelectionChanged;
            ComboBoxWidthType.SelectionChanged += ComboBoxWidthType_SelectionChanged;
            ComboBoxHeight.SelectionChanged += ComboBoxHeight_SelectionChanged;
            ComboBoxHeightType.SelectionChanged += ComboBoxHeightType_SelectionChanged;
            ComboBoxDisplayToUseAsStandard.SelectionChanged += ComboBoxDisplayToUseAsStandard_SelectionChanged;
            SwitchButtonSpecifyTransparency.ChangeValidState += SwitchButtonSpecifyTransparency_ChangeValidState;
            // PreviewKeyDown runs before the TextBox processes the key, which lets the handler
            // record the combination and mark the key handled so no text is typed.
            TextBoxHotKey.PreviewKeyDown += TextBoxHotKey_PreviewKeyDown;
            TextBoxHotKey.GotFocus += TextBoxHotKey_GotFocus;
            TextBoxHotKey.LostFocus += TextBoxHotKey_LostFocus;
            ListBoxTitleNameExclusionString.SelectionChanged += ListBoxTitleNameExclusionString_SelectionChanged;
            TextBoxTitleNameExclusionString.TextChanged += TextBoxTitleNameExclusionString_TextChanged;
            ButtonAddTitleNameExclusionString.Click += ButtonAddTitleNameExclusionString_Click;
            ButtonDeleteTitleNameExclusionString.Click += ButtonDeleteTitleNameExclusionString_Click;
            ListBoxDoNotProcessSize.SelectionChanged += ListBoxDoNotProcessSize_SelectionChanged;
            ButtonDoNotProcessSizeAdd.Click += ButtonDoNotProcessSizeAdd_Click;
            ButtonDoNotProcessSizeDelete.Click += ButtonDoNotProcessSizeDelete_Click;
            ButtonAddItem.Click += ButtonAddItem_Click;
            ButtonModifyItem.Click += ButtonModifyItem_Click;
            // Any selection change in the item list reloads all item controls from the newly
            // selected item.
            ListBoxItem.SelectionChanged += ListBoxItem_SelectionChanged;
            ButtonActiveItem.Click += ButtonActiveItem_Click;
            ButtonDeleteItem.Click += ButtonDeleteItem_Click;
            ButtonCopyItem.Click += ButtonCopyItem_Click;
            ButtonAddOrModify.Click += ButtonAddOrModify_Click;
            ButtonCancel.Click += ButtonCancel_Click;
        }

        /// <summary>
        /// On open, specified-window processing is paused if the setting asks for it; errors are
        /// swallowed so a failing pause does not stop the dialog from loading.
        /// </summary>
        private void AddModifyWindowSpecifiedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ApplicationData.Setting.StopProcessingShowSpecifiedWindowAddModify)
                {
                    ApplicationData.DoProcessingEvent(ProcessingEventValue.PauseSpecifiedWindowProcessing);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Cleanup and persistence on close: any pending capture timer is stopped and released, the
        /// retrieval check boxes and current window size are stored in the settings, processing is
        /// unpaused and the settings are written. All of it sits in one try, so an exception at any
        /// step skips the rest silently.
        /// </summary>
        private void AddModifyWindowSpecifiedWindow_Closed(object? sender, EventArgs e)
        {
            try
            {
                if (WindowInformationAcquisitionTimer is not null)
                {
                    if (WindowInformationAcquisitionTimer.IsEnabled)
                    {
                        WindowInformationAcquisitionTimer.Stop();
                    }
                    WindowInformationAcquisitionTimer = null;
                }

                // IsChecked is a nullable bool; these check boxes are used as two-state, so the
                // cast yields their true or false state.
                ApplicationData.Setting.WindowInformationGetItem.TitleName = (bool)CheckBoxTitleName.IsChecked;
                ApplicationData.Setting.WindowInformationGetItem.ClassName = (bool)CheckBoxClassName.IsChecked;
                ApplicationData.Setting.WindowInformationGetItem.FileName = (bool)CheckBoxFileName.IsChecked;
                ApplicationData.Setting.WindowInformationGetItem.WindowState = (bool)CheckBoxWindowState.IsChecked;
                ApplicationData.Setting.WindowInformationGetItem.X = (bool)CheckBoxX.IsChecked;
                ApplicationData.Setting.WindowInformationGetItem.Y = (bool)CheckBoxY.IsChecked;
                ApplicationData.Setting.WindowInformationGetItem.Width = (bool)CheckBoxWidth.IsChecked;
                ApplicationData.Setting.WindowInformationGetItem.Height = (bool)CheckBoxHeight.IsChecked;
                ApplicationData.Setting.WindowInformationGetItem.Display = (bool)CheckBoxDisplay.IsChecked;
                // The size is truncated to whole units for storage; a width of 612.7 is saved as
                // 612 and becomes the Width on the next open.
                ApplicationData.Setting.SpecifiedWindowAddModifyWindowSize.Width = (int)Width;
                ApplicationData.Setting.SpecifiedWindowAddModifyWindowSize.Height = (int)Height;

                // The unpause is sent whether or not Loaded paused processing, so it does not
                // depend on StopProcessingShowSpecifiedWindowAddModify.
                ApplicationData.DoProcessingEvent(ProcessingEventValue.UnpauseSpecifiedWindowProcessing);
                ApplicationData.WriteSetting();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Starts the full capture: after the user confirms the notice, a one-shot DispatcherTimer
        /// waits five seconds and then reads whatever window is in the foreground. That gap gives
        /// the user time to bring the target window to the front.
        /// </summary>
        private void ButtonGetWindowInformation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.WaitingTimeToRetrieveInformation, FlatMessageBoxButton.Ok, this) == FlatMessageBoxResult.Ok)
                {
                    // True makes the tick fill title, class and file name as well as item values.
                    GetAllWindowInformation = true;
                    WindowInformationAcquisitionTimer = new();
                    WindowInformationAcquisitionTimer.Interval = new TimeSpan(0, 0, 5);
                    WindowInformationAcquisitionTimer.Tick += WindowInformationAcquisitionTimer_Tick;

                    // Disabling the capture panel prevents a second timer from being started while
                    // one is pending; the Tick handler re-enables it in its finally block.
                    StackPanelGetWindowInformation.IsEnabled = false;
                    WindowInformationAcquisitionTimer.Start();
                }
            }
            catch
            {
                WindowInformationAcquisitionTimer = null;
                StackPanelGetWindowInformation.IsEnabled = true;
                // On failure the timer is dropped and the panel re-enabled so the user can retry.
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// Starts the full capture by mouse: both this dialog and its owner are minimized so the
        /// windows underneath can be pointed at, and the frame reports the chosen window through
        /// its MouseLeftButtonUp event.
        /// </summary>
        private void ButtonHoldDownMouseCursorMoveToSelectWindow_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                GetAllWindowInformation = true;

                WindowSelectionFrame = new()
                {
                    MouseLeftUpStop = true
                };
                WindowSelectionFrame.MouseLeftButtonUp += WindowSelectionFrame_MouseLeftButtonUp;

                // Minimizing must happen before StartWindowSelection so that neither dialog is the
                // window under the cursor.
                WindowState = WindowState.Minimized;
                Owner.WindowState = WindowState.Minimized;
                WindowSelectionFrame.StartWindowSelection();
            }
            catch
            {
                // If starting fails, both windows are restored so the user is not left with
                // everything minimized.
                WindowSelectionFrame = null;
                Owner.WindowState = WindowState.Normal;
                WindowState = WindowState.Normal;
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// Same five-second foreground capture as ButtonGetWindowInformation_Click, but with the
        /// flag false so only the item values (display, state, position, size) are filled.
        /// </summary>
        private void ButtonGetItemWindowInformationOnly_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.WaitingTimeToRetrieveInformation, FlatMessageBoxButton.Ok, this) == FlatMessageBoxResult.Ok)
                {
                    GetAllWindowInformation = false;
                    WindowInformationAcquisitionTimer = new();
                    WindowInformationAcquisitionTimer.Interval = new TimeSpan(0, 0, 5);
                    WindowInformationAcquisitionTimer.Tick += WindowInformationAcquisitionTimer_Tick;

                    StackPanelGetWindowInformation.IsEnabled = false;
                    WindowInformationAcquisitionTimer.Start();
                }
            }
            catch
            {
                WindowInformationAcquisitionTimer = null;
                StackPanelGetWindowInformation.IsEnabled = true;
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// Mouse-driven capture of item values only; identical to the full variant except for the
        /// flag.
        /// </summary>
        private void ButtonHoldDownMouseCursorMoveToSelectWindowOnly_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                GetAllWindowInformation = false;

                WindowSelectionFrame = new()
                {
                    MouseLeftUpStop = true
                };
                WindowSelectionFrame.MouseLeftButtonUp += WindowSelectionFrame_MouseLeftButtonUp;

                WindowState = WindowState.Minimized;
                Owner.WindowState = WindowState.Minimized;
                WindowSelectionFrame.StartWindowSelection();
            }
            catch
            {
                WindowSelectionFrame = null;
                Owner.WindowState = WindowState.Normal;
                WindowState = WindowState.Normal;
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// Runs once, five seconds after the countdown started, on the UI thread (DispatcherTimer),
        /// so controls can be written directly. Stopping first turns the repeating timer into a
        /// single shot.
        /// </summary>
        private void WindowInformationAcquisitionTimer_Tick(object? sender, EventArgs e)
        {
            try
            {
                WindowInformationAcquisitionTimer.Stop();

                if (GetAllWindowInformation)
                {
                    // GetForegroundWindow returns whatever window is active at this moment, which
                    // is why the user was asked to switch to the target window during the
                    // countdown.
                    GetInformationFromWindowHandle(NativeMethods.GetForegroundWindow());
                }
                else
                {
                    GetItemsInformationFromTheWindowHandle(NativeMethods.GetForegroundWindow());
                }

                // Activate brings the dialog back in front before reporting the result, since
                // another window had the focus during the capture.
                Activate();
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.SelectionComplete, FlatMessageBoxButton.Ok, this);
            }
            catch
            {
                Activate();
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
            finally
            {
                // Runs on success and on failure alike, so the capture buttons always come back
                // and a new countdown can be started.
                WindowInformationAcquisitionTimer = null;
                StackPanelGetWindowInformation.IsEnabled = true;
            }
        }

        /// <summary>
        /// Ends a mouse-driven capture: the frame is stopped, the window under the release point
        /// (SelectedHwnd) is read into the controls, and both minimized windows are restored and
        /// the dialog activated before the result message.
        /// </summary>
        private void WindowSelectionFrame_MouseLeftButtonUp(object? sender, MouseLeftButtonUpEventArgs e)
        {
            try
            {
                WindowSelectionFrame.StopWindowSelection();

                // The flag set by the button that started this selection decides between the full
                // fill and the item-only fill.
                if (GetAllWindowInformation)
                {
                    GetInformationFromWindowHandle(WindowSelectionFrame.SelectedHwnd);
                }
                else
                {
                    GetItemsInformationFromTheWindowHandle(WindowSelectionFrame.SelectedHwnd);
                }

                Owner.WindowState = WindowState.Normal;
                WindowState = WindowState.Normal;
                Activate();
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.SelectionComplete, FlatMessageBoxButton.Ok, this);
            }
            catch
            {
                Owner.WindowState = WindowState.Normal;
                WindowState = WindowState.Normal;
                Activate();
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
            finally
            {
                // Clearing the frame in finally means each press builds a fresh frame with its own
                // event subscription.
                WindowSelectionFrame = null;
            }
        }

        /// <summary>
        /// Title, class and file name changes all funnel into the same check, so the main button is
        /// enabled as long as any one of the three is non-empty.
        /// </summary>
        private void TextBoxTitleName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                SettingAddAndModifyButtonEnableState();
            }
            catch
            {

            }
        }

        private void TextBoxClassName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                SettingAddAndModifyButtonEnableState();
            }
            catch
            {

            }
        }

        private void TextBoxFileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                SettingAddAndModifyButtonEnableState();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Lets the user pick an executable for the file-name condition. The text written depends
        /// on the current file-name match mode: with IncludePath the full path is kept, with
        /// DoNotIncludePath only the name without extension, so picking C:\Tools\app.exe gives app.
        /// </summary>
        private void ButtonFileNameFileSelection_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using OpenFileDialog ofd = new();
                ofd.Title = ApplicationData.Language.LanguageWindow.FileSelection;
                // The first filter entry lists .exe files and the second lists all files.
                ofd.Filter = ".exe|*.exe*|All Files(*.*)|*.*";
                ofd.Multiselect = false;
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The selected combo text is compared with the localized labels; if neither
                    // matches, the chosen file is ignored and the text box is unchanged.
                    if ((string)((ComboBoxItem)ComboBoxFileNameMatchingCondition.SelectedItem).Content == ApplicationData.Language.LanguageWindow.IncludePath)
                    {
                        TextBoxFileName.Text = ofd.FileName;
                    }
                    else if ((string)((ComboBoxItem)ComboBoxFileNameMatchingCondition.SelectedItem).Content == ApplicationData.Language.LanguageWindow.DoNotIncludePath)
                    {
                        TextBoxFileName.Text = System.IO.Path.GetFileNameWithoutExtension(ofd.FileName);
                    }
                }
            }
            catch
            {
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// Keeps the item buttons in step with the item name: an empty name disables both; a
        /// non-empty name enables Add, and enables Modify only when a list row is selected.
        /// </summary>
        private void TextBoxItemName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(TextBoxItemName.Text))
                {
                    ButtonAddItem.IsEnabled = false;
                    ButtonModifyItem.IsEnabled = false;
                }
                else
                {
                    ButtonAddItem.IsEnabled = true;
                    if (ListBoxItem.SelectedItems.Count != 0)
                    {
                        ButtonModifyItem.IsEnabled = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// When the close-window switch is on, the display reference and the whole item group are
        /// disabled, and re-enabled when it is switched off. Only the enabled state changes; stored
        /// item values are left untouched.
        /// </summary>
        private void SwitchButtonCloseWindow_ChangeValidState(object sender, SwitchButtonEventArgs e)
        {
            try
            {
                if (SwitchButtonCloseWindow.IsValidState)
                {
                    LabelDisplayToUseAsStandard.IsEnabled = false;
                    ComboBoxDisplayToUseAsStandard.IsEnabled = false;
                    GroupBoxItem.IsEnabled = false;
                }
                else
                {
                    LabelDisplayToUseAsStandard.IsEnabled = true;
                    ComboBoxDisplayToUseAsStandard.IsEnabled = true;
                    GroupBoxItem.IsEnabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Position and size are only editable for the Normal window state. Switching to Normal
        /// first recomputes each field's inner controls from its own combo, then the outer labels
        /// and grids are enabled or disabled by SettingTheEnabledStateOfThePositionAndSizeControl.
        /// </summary>
        private void ComboBoxWindowState_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if ((string)((ComboBoxItem)ComboBoxWindowState.SelectedItem).Content == ApplicationData.Language.LanguageWindow.NormalWindow)
                {
                    SettingTheEnabledStateOfTheXControl();
                    SettingTheEnabledStateOfTheYControl();
                    SettingTheEnabledStateOfTheWidthControl();
                    SettingTheEnabledStateOfTheHeightControl();
                }
                SettingTheEnabledStateOfThePositionAndSizeControl();
            }
            catch
            {
            }
        }

        /// <summary>
        /// X's numeric field and unit combo follow the X decision combo; only
        /// CoordinateSpecification enables them.
        /// </summary>
        private void ComboBoxX_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                SettingTheEnabledStateOfTheXControl();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Changing the unit swaps the X field between decimal percent with the Common percent
        /// limits and whole pixels with the Common pixel limits. The current value is not
        /// converted; only the mode and range change.
        /// </summary>
        private void ComboBoxXType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if ((string)((ComboBoxItem)ComboBoxXType.SelectedItem).Content == ApplicationData.Language.LanguageWindow.Percent)
                {
                    NumericUpDownX.IsUseDecimal = true;
                    NumericUpDownX.MinimumValue = Common.PercentMinimize;
                    NumericUpDownX.MaximumValue = Common.PercentMaximize;
                }
                else
                {
                    NumericUpDownX.IsUseDecimal = false;
                    NumericUpDownX.MinimumValue = Common.PixelMinimize;
                    NumericUpDownX.MaximumValue = Common.PixelMaximize;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Y counterpart of ComboBoxX_SelectionChanged.
        /// </summary>
        private void ComboBoxY_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                SettingTheEnabledStateOfTheYControl();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Y counterpart of the X unit handler: percent gives decimals within the percent limits,
        /// pixel gives whole numbers within the pixel limits.
        /// </summary>
        private void ComboBoxYType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if ((string)((ComboBoxItem)ComboBoxYType.SelectedItem).Content == ApplicationData.Language.LanguageWindow.Percent)
                {
                    NumericUpDownY.IsUseDecimal = true;
                    NumericUpDownY.MinimumValue = Common.PercentMinimize;
                    NumericUpDownY.MaximumValue = Common.PercentMaximize;
                }
                else
                {
                    NumericUpDownY.IsUseDecimal = false;
                    NumericUpDownY.MinimumValue = Common.PixelMinimize;
                    NumericUpDownY.MaximumValue = Common.PixelMaximize;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The width field and its unit combo are enabled only while WidthSpecification is
        /// selected.
        /// </summary>
        private void ComboBoxWidth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                SettingTheEnabledStateOfTheWidthControl();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Width counterpart of the unit handlers above, switching decimal mode and range between
        /// percent and pixel.
        /// </summary>
        private void ComboBoxWidthType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if ((string)((ComboBoxItem)ComboBoxWidthType.SelectedItem).Content == ApplicationData.Language.LanguageWindow.Percent)
                {
                    NumericUpDownWidth.IsUseDecimal = true;
                    NumericUpDownWidth.MinimumValue = Common.PercentMinimize;
                    NumericUpDownWidth.MaximumValue = Common.PercentMaximize;
                }
                else
                {
                    NumericUpDownWidth.IsUseDecimal = false;
                    NumericUpDownWidth.MinimumValue = Common.PixelMinimize;
                    NumericUpDownWidth.MaximumValue = Common.PixelMaximize;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The height field and its unit combo are enabled only while HeightSpecification is
        /// selected.
        /// </summary>
        private void ComboBoxHeight_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                SettingTheEnabledStateOfTheHeightControl();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Height counterpart of the unit handlers, switching decimal mode and range between
        /// percent and pixel.
        /// </summary>
        private void ComboBoxHeightType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if ((string)((ComboBoxItem)ComboBoxHeightType.SelectedItem).Content == ApplicationData.Language.LanguageWindow.Percent)
                {
                    NumericUpDownHeight.IsUseDecimal = true;
                    NumericUpDownHeight.MinimumValue = Common.PercentMinimize;
                    NumericUpDownHeight.MaximumValue = Common.PercentMaximize;
                }
                else
                {
                    NumericUpDownHeight.IsUseDecimal = false;
                    NumericUpDownHeight.MinimumValue = Common.PixelMinimize;
                    NumericUpDownHeight.MaximumValue = Common.PixelMaximize;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Re-establishes the active-item rule for the new display reference and then toggles the
        /// explicit display combo. With OnlySpecifiedDisplay under per-display coordinates, at most
        /// one item per display may be active; otherwise at most one item in total. After either
        /// pass at least one item is forced active.
        /// </summary>
        private void ComboBoxDisplayToUseAsStandard_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (ProcessingInformationSpecifiedWindow.ProcessingItem.Count != 0)
                {
                    // Pairwise pass: for every pair sharing a display where both are active, the
                    // later one is switched off. Example: A(display 1, on), B(display 1, on),
                    // C(display 2, on) leaves A and C on and B off.
                    if (GetSelectedDisplayToUseAsStandard() == DisplayToUseAsStandard.OnlySpecifiedDisplay && ApplicationData.Setting.CoordinateSpecificationMethod == CoordinateSpecificationMethod.Display)
                    {
                        for (int i = 0; i < ProcessingInformationSpecifiedWindow.ProcessingItem.Count - 1; i++)
                        {
                            for (int j = i + 1; j < ProcessingInformationSpecifiedWindow.ProcessingItem.Count; j++)
                            {
                                if (ProcessingInformationSpecifiedWindow.ProcessingItem[i].LocationAndSize.Display == ProcessingInformationSpecifiedWindow.ProcessingItem[j].LocationAndSize.Display)
                                {
                                    if (ProcessingInformationSpecifiedWindow.ProcessingItem[i].ActiveState && ProcessingInformationSpecifiedWindow.ProcessingItem[j].ActiveState)
                                    {
                                        ProcessingInformationSpecifiedWindow.ProcessingItem[j].ActiveState = false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The flag marks that the first active item has been kept; every item
                        // after it, and every inactive item before it, ends up off. With the same
                        // A, B, C example, only A stays on.
                        bool flag = false;
                        for (int i = 0; i < ProcessingInformationSpecifiedWindow.ProcessingItem.Count; i++)
                        {
                            if (ProcessingInformationSpecifiedWindow.ProcessingItem[i].ActiveState && !flag)
                            {
                                flag = true;
                            }
                            else
                            {
                                ProcessingInformationSpecifiedWindow.ProcessingItem[i].ActiveState = false;
                            }
                        }
                    }
                    // If no item is active after the passes, the first item is made active, so a
                    // non-empty list always has an active item.
                    bool active_state = false;
                    foreach (ProcessingItem item in ProcessingInformationSpecifiedWindow.ProcessingItem)
                    {
                        if (item.ActiveState)
                        {
                            active_state = true;
                            break;
                        }
                    }
                    if (!active_state)
                    {
                        ProcessingInformationSpecifiedWindow.ProcessingItem[0].ActiveState = true;
                    }
                    // The list box marks are refreshed from the model because the loops above
                    // changed ActiveState directly on the items.
                    SettingTheActiveStateOfTheItemListBox();
                }
                // Only an explicit display reference needs the display combo; DisplayWithWindow
                // disables it.
                if (GetSelectedDisplayToUseAsStandard() == DisplayToUseAsStandard.DisplayWithWindow)
                {
                    LabelDisplay.IsEnabled = false;
                    ComboBoxDisplay.IsEnabled = false;
                }
                else
                {
                    LabelDisplay.IsEnabled = true;
                    ComboBoxDisplay.IsEnabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The transparency value is editable only while its switch is on.
        /// </summary>
        private void SwitchButtonSpecifyTransparency_ChangeValidState(object sender, SwitchButtonEventArgs e)
        {
            try
            {
                NumericUpDownTransparency.IsEnabled = SwitchButtonSpecifyTransparency.IsValidState;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Records the pressed combination as the item's hot key. HotKeyWPF.GetHotKey builds it
        /// from the key event; when the resulting string is Tab the previous combination is kept,
        /// otherwise it is copied into HotKeyInformation and shown. The event is always marked
        /// handled, so the key never reaches the text box as input.
        /// </summary>
        private void TextBoxHotKey_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                EvbeRix.FEHotKeyWPF.HotKeyInformation hk = HotKeyWPF.GetHotKey(e, true);
                if (HotKeyWPF.GetHotKeyString(hk) != "Tab")
                {
                    HotKeyInformation.Copy(hk);
                    TextBoxHotKey.Text = HotKeyWPF.GetHotKeyString(HotKeyInformation);
                }
                e.Handled = true;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Hot-key processing is stopped for as long as this box has focus, so pressing a
        /// combination here is only recorded.
        /// </summary>
        private void TextBoxHotKey_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                ApplicationData.DoProcessingEvent(ProcessingEventValue.StopHotKeyProcessing);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restarts hot-key processing when focus leaves the hot-key box, pairing with the stop
        /// sent on GotFocus.
        /// </summary>
        private void TextBoxHotKey_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                ApplicationData.DoProcessingEvent(ProcessingEventValue.StartHotKeyProcessing);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delete is enabled only when an exclusion string is selected, since the delete handler
        /// removes by SelectedIndex.
        /// </summary>
        private void ListBoxTitleNameExclusionString_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (ListBoxTitleNameExclusionString.SelectedItems.Count == 0)
                {
                    ButtonDeleteTitleNameExclusionString.IsEnabled = false;
                }
                else
                {
                    ButtonDeleteTitleNameExclusionString.IsEnabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Add is enabled only when there is text; empty exclusion strings cannot be added through
        /// the button.
        /// </summary>
        private void TextBoxTitleNameExclusionString_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(TextBoxTitleNameExclusionString.Text))
                {
                    ButtonAddTitleNameExclusionString.IsEnabled = false;
                }
                else
                {
                    ButtonAddTitleNameExclusionString.IsEnabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends a title exclusion string to the model and the list box in the same order, so
        /// both stay index-aligned. An exact, case-sensitive duplicate is rejected with a message
        /// and nothing is added.
        /// </summary>
        private void ButtonAddTitleNameExclusionString_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (string item in ProcessingInformationSpecifiedWindow.TitleNameNotInclude)
                {
                    if (item == TextBoxTitleNameExclusionString.Text)
                    {
                        FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.ThereAreDuplicateItems, FlatMessageBoxButton.Ok, this);
                        return;
                    }
                }

                ProcessingInformationSpecifiedWindow.TitleNameNotInclude.Add(TextBoxTitleNameExclusionString.Text);
                ListBoxItem item_new = new()
                {
                    Content = TextBoxTitleNameExclusionString.Text
                };
                ListBoxTitleNameExclusionString.Items.Add(item_new);
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Added, FlatMessageBoxButton.Ok, this);
            }
            catch
            {
            }
        }

        /// <summary>
        /// After confirmation, removes the selected exclusion from the model first and then from
        /// the list box, both at SelectedIndex. The model removal must come first because removing
        /// the list row changes SelectedIndex.
        /// </summary>
        private void ButtonDeleteTitleNameExclusionString_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.AllowDelete, FlatMessageBoxButton.YesNo, this) == FlatMessageBoxResult.Yes)
                {
                    ProcessingInformationSpecifiedWindow.TitleNameNotInclude.RemoveAt(ListBoxTitleNameExclusionString.SelectedIndex);
                    ListBoxTitleNameExclusionString.Items.RemoveAt(ListBoxTitleNameExclusionString.SelectedIndex);
                    FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Deleted, FlatMessageBoxButton.Ok, this);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delete is enabled only while a size row is selected.
        /// </summary>
        private void ListBoxDoNotProcessSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (ListBoxDoNotProcessSize.SelectedItems.Count == 0)
                {
                    ButtonDoNotProcessSizeDelete.IsEnabled = false;
                }
                else
                {
                    ButtonDoNotProcessSizeDelete.IsEnabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds a size not to process. Duplicates are detected by comparing both width and height
        /// with the numeric fields; for example 800 by 600 is rejected if 800 - 600 is already
        /// listed, while 800 by 601 is accepted.
        /// </summary>
        private void ButtonDoNotProcessSizeAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (System.Windows.Size item in ProcessingInformationSpecifiedWindow.DoNotProcessSize)
                {
                    if (item.Width == NumericUpDownDoNotProcessSizeWidth.ValueInt && item.Height == NumericUpDownDoNotProcessSizeHeight.ValueInt)
                    {
                        FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.ThereAreDuplicateItems, FlatMessageBoxButton.Ok, this);
                        return;
                    }
                }

                // The model stores a Size, built from the whole-number field values, and the list
                // shows the same pair as text, appended at the end of both lists.
                ProcessingInformationSpecifiedWindow.DoNotProcessSize.Add(new System.Windows.Size(NumericUpDownDoNotProcessSizeWidth.ValueInt, NumericUpDownDoNotProcessSizeHeight.ValueInt));
                ListBoxItem item_new = new();
                item_new.Content = NumericUpDownDoNotProcessSizeWidth.ValueInt.ToString() + " - " + NumericUpDownDoNotProcessSizeHeight.ValueInt.ToString();
                ListBoxDoNotProcessSize.Items.Add(item_new);
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Added, FlatMessageBoxButton.Ok, this);
            }
            catch
            {
            }
        }

        /// <summary>
        /// After confirmation, removes the selected size from the model and then from the list box,
        /// the model first because the list removal changes SelectedIndex.
        /// </summary>
        private void ButtonDoNotProcessSizeDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.AllowDelete, FlatMessageBoxButton.YesNo, this) == FlatMessageBoxResult.Yes)
                {
                    ProcessingInformationSpecifiedWindow.DoNotProcessSize.RemoveAt(ListBoxDoNotProcessSize.SelectedIndex);
                    ListBoxDoNotProcessSize.Items.RemoveAt(ListBoxDoNotProcessSize.SelectedIndex);
                    FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Deleted, FlatMessageBoxButton.Ok, this);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// AddItem validates and appends; the active marks are refreshed afterward because AddItem
        /// may have switched the new item off.
        /// </summary>
        private void ButtonAddItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AddItem())
                {
                    SettingTheActiveStateOfTheItemListBox();
                    FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Added, FlatMessageBoxButton.Ok, this);
                }
            }
            catch
            {
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// ModifyItem rewrites the selected item from the controls; the marks are refreshed because
        /// the active state may have changed.
        /// </summary>
        private void ButtonModifyItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ModifyItem())
                {
                    SettingTheActiveStateOfTheItemListBox();
                    FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Modified, FlatMessageBoxButton.Ok, this);
                }
            }
            catch
            {
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// Loads the newly selected item into the controls; with no selection the controls show
        /// defaults from a fresh ProcessingItem.
        /// </summary>
        private void ListBoxItem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                SettingValueToItemControl();
            }
            catch
            {
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// Toggles the selected item's active state and repairs the rule. Turning an item on
        /// switches off its rivals: same-display items under OnlySpecifiedDisplay with per-display
        /// coordinates, every other item otherwise. Turning one off leaves it off unless no item
        /// remains active, in which case item 0 is turned on.
        /// </summary>
        private void ButtonActiveItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ProcessingInformationSpecifiedWindow.ProcessingItem[ListBoxItem.SelectedIndex].ActiveState = !ProcessingInformationSpecifiedWindow.ProcessingItem[ListBoxItem.SelectedIndex].ActiveState;
                if (ProcessingInformationSpecifiedWindow.ProcessingItem[ListBoxItem.SelectedIndex].ActiveState)
                {
                    if (GetSelectedDisplayToUseAsStandard() == DisplayToUseAsStandard.OnlySpecifiedDisplay && ApplicationData.Setting.CoordinateSpecificationMethod == CoordinateSpecificationMethod.Display)
                    {
                        for (int i = 0; i < ProcessingInformationSpecifiedWindow.ProcessingItem.Count; i++)
                        {
                            if (ProcessingInformationSpecifiedWindow.ProcessingItem[i].LocationAndSize.Display == ProcessingInformationSpecifiedWindow.ProcessingItem[ListBoxItem.SelectedIndex].LocationAndSize.Display)
                            {
                                if (i != ListBoxItem.SelectedIndex)
                                {
                                    ProcessingInformationSpecifiedWindow.ProcessingItem[i].ActiveState = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ProcessingInformationSpecifiedWindow.ProcessingItem.Count; i++)
                        {
                            if (ProcessingInformationSpecifiedWindow.ProcessingItem[i].ActiveState && i != ListBoxItem.SelectedIndex)
                            {
                                ProcessingInformationSpecifiedWindow.ProcessingItem[i].ActiveState = false;
                            }
                        }
                    }
                }
                else
                {
                    bool active_state = false;
                    foreach (ProcessingItem item in ProcessingInformationSpecifiedWindow.ProcessingItem)
                    {
                        if (item.ActiveState)
                        {
                            active_state = true;
                            break;
                        }
                    }
                    // Example: with A (index 0) the only active item, toggling A off leaves none
                    // active, so A is turned back on; toggling off B while it was the only active
                    // item turns A on instead.
                    if (!active_state)
                    {
                        ProcessingInformationSpecifiedWindow.ProcessingItem[0].ActiveState = true;
                    }
                }
                SettingTheActiveStateOfTheItemListBox();
            }
            catch
            {
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// Deletes the selected item from the model and then the list box at the same index. If
        /// items remain and none is active, the first becomes active so the one-active rule still
        /// holds.
        /// </summary>
        private void ButtonDeleteItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ListBoxItem.SelectedItems.Count == 1)
                {
                    ProcessingInformationSpecifiedWindow.ProcessingItem.RemoveAt(ListBoxItem.SelectedIndex);
                    ListBoxItem.Items.RemoveAt(ListBoxItem.SelectedIndex);

                    if (ProcessingInformationSpecifiedWindow.ProcessingItem.Count != 0)
                    {
                        bool flag = false;
                        foreach (ProcessingItem item in ProcessingInformationSpecifiedWindow.ProcessingItem)
                        {
                            if (item.ActiveState)
                            {
                                flag = true;
                                break;
                            }
                        }

                        if (!flag)
                        {
                            ProcessingInformationSpecifiedWindow.ProcessingItem[0].ActiveState = true;
                        }
                    }

                    SettingTheActiveStateOfTheItemListBox();
                    FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Deleted, FlatMessageBoxButton.Ok, this);
                }
            }
            catch
            {
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// Duplicates the selected item under a new name and appends it, shown as inactive. The
        /// suffix counter starts at 1 and rises until no item carries that name.
        /// </summary>
        private void ButtonCopyItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ListBoxItem.SelectedItems.Count == 1)
                {
                    ProcessingItem item = new(ProcessingInformationSpecifiedWindow.ProcessingItem[ListBoxItem.SelectedIndex], false);
                    int count = 1;
                    for (int j = 0; j < ProcessingInformationSpecifiedWindow.ProcessingItem.Count; j++)
                    {
                        // Setting j to -1 restarts the scan at index 0 after the loop increments
                        // it, so a new counter value is tested against every name again. Example:
                        // copying Main with Main - Copy 1 present gives count 2 and the name Main
                        // - Copy 2, where Copy is the localized label.
                        if (ProcessingInformationSpecifiedWindow.ProcessingItem[j].ItemName == item.ItemName + " - " + ApplicationData.Language.LanguageWindow.Copy + " " + count.ToString())
                        {
                            j = -1;
                            count++;
                        }
                    }
                    item.ItemName += " - " + ApplicationData.Language.LanguageWindow.Copy + " " + count.ToString();
                    ProcessingInformationSpecifiedWindow.ProcessingItem.Add(item);
                    ListBoxItemValidState item_new = new()
                    {
                        Text = item.ItemName,
                        Height = 30,
                        IsValidState = false
                    };
                    ListBoxItem.Items.Add(item_new);
                    // Selection is unchanged, so this only refreshes the item controls and button
                    // states for the current row.
                    SettingValueToItemControl();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Commits the dialog. An empty registered name is filled from the title, else the class,
        /// else the file name. After the uniqueness check, the window fields are copied into the
        /// working entry and the item list is settled: in add mode an empty list receives one item
        /// built from the controls; in modify mode the selected item is rewritten from the
        /// controls. Only then is the entry stored and the dialog closed.
        /// </summary>
        private void ButtonAddOrModify_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(TextBoxRegisteredName.Text))
                {
                    if (string.IsNullOrEmpty(TextBoxTitleName.Text))
                    {
                        if (string.IsNullOrEmpty(TextBoxClassName.Text))
                        {
                            if (!string.IsNullOrEmpty(TextBoxFileName.Text))
                            {
                                TextBoxRegisteredName.Text = TextBoxFileName.Text;
                            }
                        }
                        else
                        {
                            TextBoxRegisteredName.Text = TextBoxClassName.Text;
                        }
                    }
                    else
                    {
                        TextBoxRegisteredName.Text = TextBoxTitleName.Text;
                    }
                }
                if (CheckTheValueOfTheSpecifiedWindowInformation())
                {
                    GetSpecifiedWindowInformation();
                    bool item_control_return_value = true;

                    // Add mode: if items already exist, the item controls are not read here, and
                    // only the items already in the list are saved.
                    if (IndexOfTheItemToModify == -1)
                    {
                        if (ProcessingInformationSpecifiedWindow.ProcessingItem.Count == 0)
                        {
                            // The first item takes the registered name when no item name was
                            // typed.
                            if (string.IsNullOrEmpty(TextBoxItemName.Text))
                            {
                                TextBoxItemName.Text = TextBoxRegisteredName.Text;
                            }
                            item_control_return_value = AddItem();
                        }

                        if (item_control_return_value)
                        {
                            // All hot keys are unregistered before the settings list changes and
                            // registered again afterward, so the registrations are rebuilt from
                            // the updated list, including this entry's item hot keys.
                            HotKeyProcessing.UnregisterAllHotKeys(ApplicationData);
                            ApplicationData.Setting.ProcessingInformationSpecifiedWindow.Add(ProcessingInformationSpecifiedWindow);
                            HotKeyProcessing.RegisterAllHotKeys(ApplicationData);
                            FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Added, FlatMessageBoxButton.Ok, this);
                            AddedOrModified = true;
                            Close();
                        }
                    }
                    else
                    {
                        // Modify mode: a single selected item is rewritten from the item controls,
                        // so edits not yet applied with the item Modify button are kept. With no
                        // selection the result stays true and the entry is saved as is.
                        if (ListBoxItem.SelectedItems.Count == 1)
                        {
                            if (string.IsNullOrEmpty(TextBoxItemName.Text))
                            {
                                TextBoxItemName.Text = TextBoxRegisteredName.Text;
                            }
                            item_control_return_value = ModifyItem();
                        }

                        if (item_control_return_value)
                        {
                            HotKeyProcessing.UnregisterAllHotKeys(ApplicationData);
                            // The stored element at the original index is replaced by the working
                            // entry.
                            ApplicationData.Setting.ProcessingInformationSpecifiedWindow[IndexOfTheItemToModify] = ProcessingInformationSpecifiedWindow;
                            HotKeyProcessing.RegisterAllHotKeys(ApplicationData);
                            FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.Modified, FlatMessageBoxButton.Ok, this);
                            AddedOrModified = true;
                            Close();
                        }
                    }
                }
            }
            catch
            {
                // Any exception on this path shows a generic error and leaves the dialog open;
                // AddedOrModified stays false unless the settings were already updated.
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.ErrorOccurred, FlatMessageBoxButton.Ok, this);
            }
        }

        /// <summary>
        /// Closing here runs the Closed handler, which persists dialog preferences and unpauses
        /// processing; AddedOrModified keeps its value, false unless a commit succeeded.
        /// </summary>
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The main button requires at least one matching criterion: it is disabled only when
        /// title, class and file name are all empty.
        /// </summary>
        private void SettingAddAndModifyButtonEnableState()
        {
            if (string.IsNullOrEmpty(TextBoxTitleName.Text) && string.IsNullOrEmpty(TextBoxClassName.Text) && string.IsNullOrEmpty(TextBoxFileName.Text))
            {
                ButtonAddOrModify.IsEnabled = false;
            }
            else
            {
                ButtonAddOrModify.IsEnabled = true;
            }
        }

        /// <summary>
        /// The four position and size rows (labels and grids) are enabled only when the
        /// window-state combo shows the Normal label; Maximize, Minimize and DoNotChange disable
        /// them.
        /// </summary>
        private void SettingTheEnabledStateOfThePositionAndSizeControl()
        {
            if ((string)((ComboBoxItem)ComboBoxWindowState.SelectedItem).Content == ApplicationData.Language.LanguageWindow.NormalWindow)
            {
                LabelX.IsEnabled = true;
                GridX.IsEnabled = true;
                LabelY.IsEnabled = true;
                GridY.IsEnabled = true;
                LabelWidth.IsEnabled = true;
                GridWidth.IsEnabled = true;
                LabelHeight.IsEnabled = true;
                GridHeight.IsEnabled = true;
            }
            else
            {
                LabelX.IsEnabled = false;
                GridX.IsEnabled = false;
                LabelY.IsEnabled = false;
                GridY.IsEnabled = false;
                LabelWidth.IsEnabled = false;
                GridWidth.IsEnabled = false;
                LabelHeight.IsEnabled = false;
                GridHeight.IsEnabled = false;
            }
        }

        /// <summary>
        /// Enforces unique registered names across the stored entries. In add mode every stored
        /// entry is compared; in modify mode the entry's own slot is skipped so saving it under its
        /// unchanged name passes. The first clash shows a message and returns false.
        /// </summary>
        private bool CheckTheValueOfTheSpecifiedWindowInformation()
        {
            bool ret = true;

            if (IndexOfTheItemToModify == -1)
            {
                for (int i = 0; i < ApplicationData.Setting.ProcessingInformationSpecifiedWindow.Count; i++)
                {
                    if (TextBoxRegisteredName.Text == ApplicationData.Setting.ProcessingInformationSpecifiedWindow[i].RegisteredName)
                    {
                        FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.ThereIsADuplicateItemInTheRegistrationName, FlatMessageBoxButton.Ok, this);
                        ret = false;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < ApplicationData.Setting.ProcessingInformationSpecifiedWindow.Count; i++)
                {
                    if (i != IndexOfTheItemToModify)
                    {
                        if (TextBoxRegisteredName.Text == ApplicationData.Setting.ProcessingInformationSpecifiedWindow[i].RegisteredName)
                        {
                            FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.ThereIsADuplicateItemInTheRegistrationName, FlatMessageBoxButton.Ok, this);
                            ret = false;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Copies the entry-level controls into the working object. Each enum is chosen by
        /// comparing the selected combo text with localized labels; if no label matches, that field
        /// keeps its previous value.
        /// </summary>
        private void GetSpecifiedWindowInformation()
        {
            // Registered name
            ProcessingInformationSpecifiedWindow.RegisteredName = TextBoxRegisteredName.Text;

            // Title name
            ProcessingInformationSpecifiedWindow.TitleName = TextBoxTitleName.Text;

            // Title name matching condition
            string ? matching_condition = (string)((ComboBoxItem)ComboBoxTitleNameMatchingCondition.SelectedItem).Content;
            if (matching_condition == ApplicationData.Language.LanguageWindow.ExactMatch)
            {
                ProcessingInformationSpecifiedWindow.TitleNameMatchCondition = NameMatchCondition.ExactMatch;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.PartialMatch)
            {
                ProcessingInformationSpecifiedWindow.TitleNameMatchCondition = NameMatchCondition.PartialMatch;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.ForwardMatch)
            {
                ProcessingInformationSpecifiedWindow.TitleNameMatchCondition = NameMatchCondition.ForwardMatch;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.BackwardMatch)
            {
                ProcessingInformationSpecifiedWindow.TitleNameMatchCondition = NameMatchCondition.BackwardMatch;
            }

            // Class name
            ProcessingInformationSpecifiedWindow.ClassName = TextBoxClassName.Text;

            // Class name matching condition
            matching_condition = (string)((ComboBoxItem)ComboBoxClassNameMatchingCondition.SelectedItem).Content;
            if (matching_condition == ApplicationData.Language.LanguageWindow.ExactMatch)
            {
                ProcessingInformationSpecifiedWindow.ClassNameMatchCondition = NameMatchCondition.ExactMatch;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.PartialMatch)
            {
                ProcessingInformationSpecifiedWindow.ClassNameMatchCondition = NameMatchCondition.PartialMatch;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.ForwardMatch)
            {
                ProcessingInformationSpecifiedWindow.ClassNameMatchCondition = NameMatchCondition.ForwardMatch;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.BackwardMatch)
            {
                ProcessingInformationSpecifiedWindow.ClassNameMatchCondition = NameMatchCondition.BackwardMatch;
            }

            // File name
            ProcessingInformationSpecifiedWindow.FileName = TextBoxFileName.Text;

            // File name matching condition
            matching_condition = (string)((ComboBoxItem)ComboBoxFileNameMatchingCondition.SelectedItem).Content;
            if (matching_condition == ApplicationData.Language.LanguageWindow.IncludePath)
            {
                ProcessingInformationSpecifiedWindow.FileNameMatchCondition = FileNameMatchCondition.IncludePath;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.DoNotIncludePath)
            {
                ProcessingInformationSpecifiedWindow.FileNameMatchCondition = FileNameMatchCondition.DoNotIncludePath;
            }

            // Untitled window conditions
            matching_condition = (string)((ComboBoxItem)ComboBoxUntitledWindowConditions.SelectedItem).Content;
            if (matching_condition == ApplicationData.Language.LanguageWindow.DoNotSpecify)
            {
                ProcessingInformationSpecifiedWindow.UntitledWindowProcessCondition = UntitledWindowProcessCondition.NotSpecified;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.DoNotProcessUntitledWindow)
            {
                ProcessingInformationSpecifiedWindow.UntitledWindowProcessCondition = UntitledWindowProcessCondition.DoNotProcessUntitledWindow;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.ProcessOnlyUntitledWindow)
            {
                ProcessingInformationSpecifiedWindow.UntitledWindowProcessCondition = UntitledWindowProcessCondition.ProcessOnlyUntitledWindow;
            }

            // Process only once
            matching_condition = (string)((ComboBoxItem)ComboBoxProcessOnlyOnce.SelectedItem).Content;
            if (matching_condition == ApplicationData.Language.LanguageWindow.DoNotSpecify)
            {
                ProcessingInformationSpecifiedWindow.ProcessOnlyOnce = ProcessOnlyOnce.DoNotSpecify;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.ProcessOnlyOnce)
            {
                ProcessingInformationSpecifiedWindow.ProcessOnlyOnce = ProcessOnlyOnce.ProcessOnlyOnce;
            }
            else if (matching_condition == ApplicationData.Language.LanguageWindow.EnableProcessingAgainWhenWindowClose)
            {
                ProcessingInformationSpecifiedWindow.ProcessOnlyOnce = ProcessOnlyOnce.EnableProcessingAgainWhenWindowClose;
            }

            // Close window
            ProcessingInformationSpecifiedWindow.CloseWindow = SwitchButtonCloseWindow.IsValidState;

            // Delay
            ProcessingInformationSpecifiedWindow.NumberOfTimesNotToProcessingFirst = NumericUpDownDelay.ValueInt;

            // Display to use as standard
            ProcessingInformationSpecifiedWindow.DisplayToUseAsStandard = GetSelectedDisplayToUseAsStandard();
        }

        /// <summary>
        /// Creates a processing item from the controls and appends it. The item name must be
        /// non-empty and unused. The new item comes in active from GetControlValueItem and is
        /// switched off if it would break the active rule: another active item on the same display
        /// under OnlySpecifiedDisplay with per-display coordinates, or any active item otherwise.
        /// </summary>
        private bool AddItem()
        {
            bool ret = false;

            if (CheckTheValueOfTheItemControl(true))
            {
                ProcessingItem? add_item = GetControlValueItem();
                if (add_item is not null)
                {
                    if (GetSelectedDisplayToUseAsStandard() == DisplayToUseAsStandard.OnlySpecifiedDisplay && ApplicationData.Setting.CoordinateSpecificationMethod == CoordinateSpecificationMethod.Display)
                    {
                        foreach (ProcessingItem item in ProcessingInformationSpecifiedWindow.ProcessingItem)
                        {
                            if (item.ActiveState && item.LocationAndSize.Display == add_item.LocationAndSize.Display)
                            {
                                add_item.ActiveState = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (ProcessingItem item in ProcessingInformationSpecifiedWindow.ProcessingItem)
                        {
                            if (item.ActiveState)
                            {
                                add_item.ActiveState = false;
                                break;
                            }
                        }
                    }

                    // The model and the list box receive the item at the same position, keeping
                    // them parallel.
                    ProcessingInformationSpecifiedWindow.ProcessingItem.Add(add_item);
                    ListBoxItemValidState item_new = new()
                    {
                        Text = add_item.ItemName,
                        Height = 30,
                        IsValidState = add_item.ActiveState
                    };
                    ListBoxItem.Items.Add(item_new);
                    // Selecting the new row fires ListBoxItem_SelectionChanged, which reloads the
                    // controls from the stored item.
                    ListBoxItem.SelectedIndex = ListBoxItem.Items.Count - 1;
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Rewrites the selected item in place from the controls. The name must be non-empty and
        /// not used by any other item. The active rule is applied as in AddItem but ignores the
        /// selected item itself, so an item does not conflict with its own previous state.
        /// </summary>
        private bool ModifyItem()
        {
            bool ret = false;

            if (ListBoxItem.SelectedItems.Count == 1)
            {
                if (CheckTheValueOfTheItemControl(false))
                {
                    // The index is saved because the row at that position is replaced below, and
                    // the same index is selected again afterward.
                    int index = ListBoxItem.SelectedIndex;
                    ProcessingItem? modify_item = GetControlValueItem();
                    if (GetSelectedDisplayToUseAsStandard() == DisplayToUseAsStandard.OnlySpecifiedDisplay && ApplicationData.Setting.CoordinateSpecificationMethod == CoordinateSpecificationMethod.Display)
                    {
                        for (int i = 0; i < ProcessingInformationSpecifiedWindow.ProcessingItem.Count; i++)
                        {
                            if (ProcessingInformationSpecifiedWindow.ProcessingItem[i].LocationAndSize.Display == modify_item.LocationAndSize.Display)
                            {
                                if (ProcessingInformationSpecifiedWindow.ProcessingItem[i].ActiveState && i != ListBoxItem.SelectedIndex)
                                {
                                    modify_item.ActiveState = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ProcessingInformationSpecifiedWindow.ProcessingItem.Count; i++)
                        {
                            if (ProcessingInformationSpecifiedWindow.ProcessingItem[i].ActiveState && i != ListBoxItem.SelectedIndex)
                            {
                                modify_item.ActiveState = false;
                                break;
                            }
                        }
                    }
                    // Copy (with true) writes into the existing object, so other references to
                    // that list element see the new values.
                    ProcessingInformationSpecifiedWindow.ProcessingItem[ListBoxItem.SelectedIndex].Copy(modify_item, true);
                    ListBoxItemValidState item_new = new()
                    {
                        Text = modify_item.ItemName,
                        Height = 30,
                        IsValidState = modify_item.ActiveState
                    };
                    // The replaced row is a new ListBoxItemValidState carrying the updated name
                    // and active mark.
                    ListBoxItem.Items[ListBoxItem.SelectedIndex] = item_new;
                    ListBoxItem.SelectedIndex = index;
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Validates the item name for an add (true) or a modify (false). An empty name always
        /// fails. For an add, every existing item name is compared; for a modify, the selected
        /// position is skipped so the item may keep its own name. Each failure shows its own
        /// message.
        /// </summary>
        private bool CheckTheValueOfTheItemControl(bool addition_or_modify)
        {
            if (string.IsNullOrEmpty(TextBoxItemName.Text))
            {
                FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.NoItemNameHasBeenEntered, FlatMessageBoxButton.Ok, this);
                return false;
            }

            if (addition_or_modify)
            {
                foreach (ProcessingItem item in ProcessingInformationSpecifiedWindow.ProcessingItem)
                {
                    if (item.ItemName == TextBoxItemName.Text)
                    {
                        FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.ThereAreDuplicateItems, FlatMessageBoxButton.Ok, this);
                        return false;
                    }
                }
            }
            else
            {
                // This counter tracks the position in the item list during foreach so it can be
                // compared with the list box's SelectedIndex.
                int li_idx = 0;
                foreach (ProcessingItem item in ProcessingInformationSpecifiedWindow.ProcessingItem)
                {
                    if (li_idx != ListBoxItem.SelectedIndex)
                    {
                        if (item.ItemName == TextBoxItemName.Text)
                        {
                            FlatMessageBoxWindow.Show(ApplicationData.Language.Confirm, ApplicationData.Language.LanguageWindow.ThereAreDuplicateItems, FlatMessageBoxButton.Ok, this);
                            return false;
                        }
                    }
                    li_idx++;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a new ProcessingItem from the item controls, starting active. Some combos are
        /// read through Text and others through the selected item's Content; both give the
        /// displayed label, which is compared with localized strings, and an unmatched label leaves
        /// that field at the new item's default. Setting a unit also updates the matching field's
        /// decimal mode.
        /// </summary>
        private ProcessingItem GetControlValueItem()
        {
            ProcessingItem item = new()
            {
                ActiveState = true
            };

            // Item name
            item.ItemName = TextBoxItemName.Text;

            // Display
            item.LocationAndSize.Display = ComboBoxDisplay.Text;

            // Forefront
            if (ComboBoxForefront.Text == ApplicationData.Language.LanguageWindow.DoNotChange)
            {
                item.Forefront = Forefront.DoNotChange;
            }
            else if (ComboBoxForefront.Text == ApplicationData.Language.LanguageWindow.AlwaysForefront)
            {
                item.Forefront = Forefront.Always;
            }
            else if (ComboBoxForefront.Text == ApplicationData.Language.LanguageWindow.AlwaysCancelForefront)
            {
                item.Forefront = Forefront.Cancel;
            }
            else if (ComboBoxForefront.Text == ApplicationData.Language.LanguageWindow.Forefront)
            {
                item.Forefront = Forefront.Forefront;
            }

            // Specify transparency
            item.SpecifyTransparency = SwitchButtonSpecifyTransparency.IsValidState;

            // Transparency
            item.Transparency = (int)NumericUpDownTransparency.Value;

            // Hot key
            item.HotKey.Copy(HotKeyInformation);

            // Window state
            string ? enum_string = (string)((ComboBoxItem)ComboBoxWindowState.SelectedItem).Content;
            if (enum_string == ApplicationData.Language.LanguageWindow.DoNotChange)
            {
                item.WindowState = TargetWindowState.DoNotChange;
            }
            else if (enum_string == ApplicationData.Language.LanguageWindow.NormalWindow)
            {
                item.WindowState = TargetWindowState.Normal;
            }
            else if (enum_string == ApplicationData.Language.LanguageWindow.Maximize)
            {
                item.WindowState = TargetWindowState.Maximize;
            }
            else if (enum_string == ApplicationData.Language.LanguageWindow.Minimize)
            {
                item.WindowState = TargetWindowState.Minimize;
            }

            // Process only when normal window
            item.ProcessOnlyWhenNormalWindow = SwitchButtonProcessOnlyWhenNormalWindow.IsValidState;

            // Window X decision
            if (ComboBoxX.Text == ApplicationData.Language.LanguageWindow.DoNotChange)
            {
                item.LocationAndSize.WindowXDecision = WindowXDecision.DoNotChange;
            }
            else if (ComboBoxX.Text == ApplicationData.Language.LanguageWindow.Left)
            {
                item.LocationAndSize.WindowXDecision = WindowXDecision.Left;
            }
            else if (ComboBoxX.Text == ApplicationData.Language.LanguageWindow.Middle)
            {
                item.LocationAndSize.WindowXDecision = WindowXDecision.Middle;
            }
            else if (ComboBoxX.Text == ApplicationData.Language.LanguageWindow.Right)
            {
                item.LocationAndSize.WindowXDecision = WindowXDecision.Right;
            }
            else if (ComboBoxX.Text == ApplicationData.Language.LanguageWindow.CoordinateSpecification)
            {
                item.LocationAndSize.WindowXDecision = WindowXDecision.Value;
            }

            // Window X
            item.LocationAndSize.WindowLocation.X = NumericUpDownX.Value;

            // Window X value type
            enum_string = (string)((ComboBoxItem)ComboBoxXType.SelectedItem).Content;
            // Pixel and percent also switch the X field's decimal mode here, so the field matches
            // the unit just stored.
            if (enum_string == ApplicationData.Language.LanguageWindow.Pixel)
            {
                NumericUpDownX.IsUseDecimal = false;
                item.LocationAndSize.WindowXLocationValueType = LocationAndSizeValueType.Pixel;
            }
            else if (enum_string == ApplicationData.Language.LanguageWindow.Percent)
            {
                NumericUpDownX.IsUseDecimal = true;
                item.LocationAndSize.WindowXLocationValueType = LocationAndSizeValueType.Percent;
            }

            // Window Y decision
            if (ComboBoxY.Text == ApplicationData.Language.LanguageWindow.DoNotChange)
            {
                item.LocationAndSize.WindowYDecision = WindowYDecision.DoNotChange;
            }
            else if (ComboBoxY.Text == ApplicationData.Language.LanguageWindow.Top)
            {
                item.LocationAndSize.WindowYDecision = WindowYDecision.Top;
            }
            else if (ComboBoxY.Text == ApplicationData.Language.LanguageWindow.Middle)
            {
                item.LocationAndSize.WindowYDecision = WindowYDecision.Middle;
            }
            else if (ComboBoxY.Text == ApplicationData.Language.LanguageWindow.Bottom)
            {
                item.LocationAndSize.WindowYDecision = WindowYDecision.Bottom;
            }
            else if (ComboBoxY.Text == ApplicationData.Language.LanguageWindow.CoordinateSpecification)
            {
                item.LocationAndSize.WindowYDecision = WindowYDecision.Value;
            }

            // Window Y
            item.LocationAndSize.WindowLocation.Y = NumericUpDownY.Value;

            // Window Y value type
            enum_string = (string)((ComboBoxItem)ComboBoxYType.SelectedItem).Content;
            if (enum_string == ApplicationData.Language.LanguageWindow.Pixel)
            {
                NumericUpDownY.IsUseDecimal = false;
                item.LocationAndSize.WindowYLocationValueType = LocationAndSizeValueType.Pixel;
            }
            else if (enum_string == ApplicationData.Language.LanguageWindow.Percent)
            {
                NumericUpDownY.IsUseDecimal = true;
                item.LocationAndSize.WindowYLocationValueType = LocationAndSizeValueType.Percent;
            }

            // Window width decision
            if (ComboBoxWidth.Text == ApplicationData.Language.LanguageWindow.DoNotChange)
            {
                item.LocationAndSize.WindowWidthDecision = WindowWidthDecision.DoNotChange;
            }
            else if (ComboBoxWidth.Text == ApplicationData.Language.LanguageWindow.WidthSpecification)
            {
                item.LocationAndSize.WindowWidthDecision = WindowWidthDecision.Value;
            }

            // Window width
            item.LocationAndSize.WindowSize.Width = NumericUpDownWidth.Value;

            // Window width value type
            enum_string = (string)((ComboBoxItem)ComboBoxWidthType.SelectedItem).Content;
            if (enum_string == ApplicationData.Language.LanguageWindow.Pixel)
            {
                NumericUpDownWidth.IsUseDecimal = false;
                item.LocationAndSize.WindowWidthValueType = LocationAndSizeValueType.Pixel;
            }
            else if (enum_string == ApplicationData.Language.LanguageWindow.Percent)
            {
                NumericUpDownWidth.IsUseDecimal = true;
                item.LocationAndSize.WindowWidthValueType = LocationAndSizeValueType.Percent;
            }

            // Window height decision
            if (ComboBoxHeight.Text == ApplicationData.Language.LanguageWindow.DoNotChange)
            {
                item.LocationAndSize.WindowHeightDecision = WindowHeightDecision.DoNotChange;
            }
            else if (ComboBoxHeight.Text == ApplicationData.Language.LanguageWindow.HeightSpecification)
            {
                item.LocationAndSize.WindowHeightDecision = WindowHeightDecision.Value;
            }

            // Window height
            item.LocationAndSize.WindowSize.Height = NumericUpDownHeight.Value;

            // Window height value type
            enum_string = (string)((ComboBoxItem)ComboBoxHeightType.SelectedItem).Content;
            if (enum_string == ApplicationData.Language.LanguageWindow.Pixel)
            {
                NumericUpDownHeight.IsUseDecimal = false;
                item.LocationAndSize.WindowHeightValueType = LocationAndSizeValueType.Pixel;
            }
            else if (enum_string == ApplicationData.Language.LanguageWindow.Percent)
            {
                NumericUpDownHeight.IsUseDecimal = true;
                item.LocationAndSize.WindowHeightValueType = LocationAndSizeValueType.Percent;
            }

            // Client area
            item.LocationAndSize.ClientArea = SwitchButtonClientArea.IsValidState;

            // Callers receive an item that is not yet in any list; AddItem appends it and
            // ModifyItem copies it into the selected item.
            return item;
        }

        /// <summary>
        /// Mirrors each model item's ActiveState into the list row at the same index; it assumes
        /// both lists have equal length and order.
        /// </summary>
        private void SettingTheActiveStateOfTheItemListBox()
        {
            for (int i = 0; i < ListBoxItem.Items.Count; i++)
            {
                ((ListBoxItemValidState)ListBoxItem.Items[i]).IsValidState = ProcessingInformationSpecifiedWindow.ProcessingItem[i].ActiveState;
            }
        }

        /// <summary>
        /// Loads the selected item, or a fresh default item when nothing is selected, into every
        /// item control, and sets the item buttons. Toggle-active and delete need exactly one
        /// selected row and more than one item, so the only remaining item cannot be deactivated or
        /// removed. Modify and copy need exactly one selected row.
        /// </summary>
        private void SettingValueToItemControl()
        {
            ProcessingItem item;
            if (ListBoxItem.SelectedItems.Count == 0)
            {
                item = new();
            }
            else
            {
                item = ProcessingInformationSpecifiedWindow.ProcessingItem[ListBoxItem.SelectedIndex];
            }

            if (ListBoxItem.SelectedItems.Count == 1)
            {
                if (ProcessingInformationSpecifiedWindow.ProcessingItem.Count != 1)
                {
                    ButtonActiveItem.IsEnabled = true;
                    ButtonDeleteItem.IsEnabled = true;
                }
                else
                {
                    ButtonActiveItem.IsEnabled = false;
                    ButtonDeleteItem.IsEnabled = false;
                }
            }
            else
            {
                ButtonActiveItem.IsEnabled = false;
                ButtonDeleteItem.IsEnabled = false;
            }

            // Modify button and copy button
            if (ListBoxItem.SelectedItems.Count == 1)
            {
                ButtonModifyItem.IsEnabled = true;
                ButtonCopyItem.IsEnabled = true;
                // The hot-key buffer follows the selection: the selected item's combination, or an
                // empty one when nothing is selected.
                HotKeyInformation.Copy(ProcessingInformationSpecifiedWindow.ProcessingItem[ListBoxItem.SelectedIndex].HotKey);
            }
            else
            {
                ButtonModifyItem.IsEnabled = false;
                ButtonCopyItem.IsEnabled = false;
                HotKeyInformation.Copy(new EvbeRix.FEHotKeyWPF.HotKeyInformation());
            }

            // Item name
            TextBoxItemName.Text = item.ItemName;

            // Window state
            string matching_condition;
            switch (item.WindowState)
            {
                case TargetWindowState.Normal: matching_condition = ApplicationData.Language.LanguageWindow.NormalWindow; break;
                case TargetWindowState.Maximize: matching_condition = ApplicationData.Language.LanguageWindow.Maximize; break;
                case TargetWindowState.Minimize: matching_condition = ApplicationData.Language.LanguageWindow.Minimize; break;
                default: matching_condition = ApplicationData.Language.LanguageWindow.DoNotChange; break;
            }
            // The window state is selected first; the position and size group enable state that
            // depends on it is applied further down.
            Processing.SelectComboBoxItem(ComboBoxWindowState, matching_condition);

            // Process only when normal window
            SwitchButtonProcessOnlyWhenNormalWindow.IsValidState = item.ProcessOnlyWhenNormalWindow;

            // Window X decision
            switch (item.LocationAndSize.WindowXDecision)
            {
                case WindowXDecision.Left: matching_condition = ApplicationData.Language.LanguageWindow.Left; break;
                case WindowXDecision.Middle: matching_condition = ApplicationData.Language.LanguageWindow.Middle; break;
                case WindowXDecision.Right: matching_condition = ApplicationData.Language.LanguageWindow.Right; break;
                case WindowXDecision.Value: matching_condition = ApplicationData.Language.LanguageWindow.CoordinateSpecification; break;
                default: matching_condition = ApplicationData.Language.LanguageWindow.DoNotChange; break;
            }
            // The decision combo and the enabled state of its field are set from the stored
            // decision; while the constructor runs the X handlers are not yet wired, so the
            // enabled state is set here directly.
            Processing.SelectComboBoxItem(ComboBoxX, matching_condition);

            // Window X
            if (item.LocationAndSize.WindowXDecision == WindowXDecision.Value)
            {
                NumericUpDownX.IsEnabled = true;
                ComboBoxXType.IsEnabled = true;
            }
            else
            {
                NumericUpDownX.IsEnabled = false;
                ComboBoxXType.IsEnabled = false;
            }

            // Window X value type
            if (item.LocationAndSize.WindowXLocationValueType == LocationAndSizeValueType.Percent)
            {
                matching_condition = ApplicationData.Language.LanguageWindow.Percent;
                NumericUpDownX.IsUseDecimal = true;
            }
            else
            {
                matching_condition = ApplicationData.Language.LanguageWindow.Pixel;
                NumericUpDownX.IsUseDecimal = false;
            }
            Processing.SelectComboBoxItem(ComboBoxXType, matching_condition);

            // Window X
            NumericUpDownX.Value = item.LocationAndSize.WindowLocation.X;

            // Window Y decision
            switch (item.LocationAndSize.WindowYDecision)
            {
                case WindowYDecision.Top: matching_condition = ApplicationData.Language.LanguageWindow.Top; break;
                case WindowYDecision.Middle: matching_condition = ApplicationData.Language.LanguageWindow.Middle; break;
                case WindowYDecision.Bottom: matching_condition = ApplicationData.Language.LanguageWindow.Bottom; break;
                case WindowYDecision.Value: matching_condition = ApplicationData.Language.LanguageWindow.CoordinateSpecification; break;
                default: matching_condition = ApplicationData.Language.LanguageWindow.DoNotChange; break;
            }
            Processing.SelectComboBoxItem(ComboBoxY, matching_condition);

            // Window Y
            if (item.LocationAndSize.WindowYDecision == WindowYDecision.Value)
            {
                NumericUpDownY.IsEnabled = true;
                ComboBoxYType.IsEnabled = true;
            }
            else
            {
                NumericUpDownY.IsEnabled = false;
                ComboBoxYType.IsEnabled = false;
            }

            // Window Y  value type
            if (item.LocationAndSize.WindowYLocationValueType == LocationAndSizeValueType.Percent)
            {
                matching_condition = ApplicationData.Language.LanguageWindow.Percent;
                NumericUpDownY.IsUseDecimal = true;
            }
            else
            {
                matching_condition = ApplicationData.Language.LanguageWindow.Pixel;
                NumericUpDownY.IsUseDecimal = false;
            }
            Processing.SelectComboBoxItem(ComboBoxYType, matching_condition);

            // Window Y
            NumericUpDownY.Value = item.LocationAndSize.WindowLocation.Y;

            // Window width decision
            if (item.LocationAndSize.WindowWidthDecision == WindowWidthDecision.Value)
            {
                matching_condition = ApplicationData.Language.LanguageWindow.WidthSpecification;
                NumericUpDownWidth.IsEnabled = true;
                ComboBoxWidthType.IsEnabled = true;
            }
            else
            {
                matching_condition = ApplicationData.Language.LanguageWindow.DoNotChange;
                NumericUpDownWidth.IsEnabled = false;
                ComboBoxWidthType.IsEnabled = false;
            }
            Processing.SelectComboBoxItem(ComboBoxWidth, matching_condition);

            // Window width value type
            if (item.LocationAndSize.WindowWidthValueType == LocationAndSizeValueType.Percent)
            {
                matching_condition = ApplicationData.Language.LanguageWindow.Percent;
                NumericUpDownWidth.IsUseDecimal = true;
            }
            else
            {
                matching_condition = ApplicationData.Language.LanguageWindow.Pixel;
                NumericUpDownWidth.IsUseDecimal = false;
            }
            Processing.SelectComboBoxItem(ComboBoxWidthType, matching_condition);

            // Window width
            NumericUpDownWidth.Value = item.LocationAndSize.WindowSize.Width;

            // Window hight decision
            if (item.LocationAndSize.WindowHeightDecision == WindowHeightDecision.Value)
            {
                matching_condition = ApplicationData.Language.LanguageWindow.HeightSpecification;
                NumericUpDownHeight.IsEnabled = true;
                ComboBoxHeightType.IsEnabled = true;
            }
            else
            {
                matching_condition = ApplicationData.Language.LanguageWindow.DoNotChange;
                NumericUpDownHeight.IsEnabled = false;
                ComboBoxHeightType.IsEnabled = false;
            }
            Processing.SelectComboBoxItem(ComboBoxHeight, matching_condition);

            // Window height value type
            if (item.LocationAndSize.WindowHeightValueType == LocationAndSizeValueType.Percent)
            {
                matching_condition = ApplicationData.Language.LanguageWindow.Percent;
                NumericUpDownHeight.IsUseDecimal = true;
            }
            else
            {
                matching_condition = ApplicationData.Language.LanguageWindow.Pixel;
                NumericUpDownHeight.IsUseDecimal = false;
            }
            Processing.SelectComboBoxItem(ComboBoxHeightType, matching_condition);

            // Window height
            NumericUpDownHeight.Value = item.LocationAndSize.WindowSize.Height;

            // Setting the enabled state of the position and size control
            SettingTheEnabledStateOfThePositionAndSizeControl();

            // Display
            Processing.SelectComboBoxItem(ComboBoxDisplay, item.LocationAndSize.Display);

            // Client area
            SwitchButtonClientArea.IsValidState = item.LocationAndSize.ClientArea;

            // Forefront
            switch (item.Forefront)
            {
                case Forefront.Always: matching_condition = ApplicationData.Language.LanguageWindow.AlwaysForefront; break;
                case Forefront.Cancel: matching_condition = ApplicationData.Language.LanguageWindow.AlwaysCancelForefront; break;
                case Forefront.Forefront: matching_condition = ApplicationData.Language.LanguageWindow.Forefront; break;
                default: matching_condition = ApplicationData.Language.LanguageWindow.DoNotChange; break;
            }
            Processing.SelectComboBoxItem(ComboBoxForefront, matching_condition);

            // Transparency
            SwitchButtonSpecifyTransparency.IsValidState = item.SpecifyTransparency;
            // The transparency field follows the item's switch directly, since the switch handler
            // may not run during loading.
            NumericUpDownTransparency.IsEnabled = item.SpecifyTransparency;
            NumericUpDownTransparency.ValueInt = item.Transparency;

            //  HotKey
            TextBoxHotKey.Text = HotKeyWPF.GetHotKeyString(item.HotKey);
        }

        /// <summary>
        /// Fills the matching criteria from a window handle, then the item values. Title, class and
        /// file name each sit in their own try, so a failure in one (for example, a process that
        /// cannot be opened) does not stop the others, and each field is filled only when its
        /// retrieval check box is ticked.
        /// </summary>
        private void GetInformationFromWindowHandle(IntPtr hwnd)
        {
            try
            {
                if (CheckBoxTitleName.IsChecked == true)
                {
                    // The buffer is one character longer than the title length to leave room for
                    // the terminating null that GetWindowText writes.
                    int title_length = NativeMethods.GetWindowTextLength(hwnd) + 1;
                    System.Text.StringBuilder sb = new(title_length);
                    NativeMethods.GetWindowText(hwnd, sb, title_length);
                    TextBoxTitleName.Text = sb.ToString();
                }
            }
            catch
            {
            }

            try
            {
                if (CheckBoxClassName.IsChecked == true)
                {
                    // Class names are read into a buffer of Common.ClassNameMaxLength characters,
                    // and that capacity is passed as the limit.
                    System.Text.StringBuilder sb = new(Common.ClassNameMaxLength);
                    NativeMethods.GetClassName(hwnd, sb, sb.Capacity);
                    TextBoxClassName.Text = sb.ToString();
                }
            }
            catch
            {
            }

            try
            {
                if (CheckBoxFileName.IsChecked == true)
                {
                    // The process id of the window's owning thread identifies the process; the
                    // returned thread id is discarded.
                    _ = NativeMethods.GetWindowThreadProcessId(hwnd, out int id);
                    using Process p = Process.GetProcessById(id);

                    // The file-name text follows the current match mode: the full executable path,
                    // or only its name without extension.
                    string matching_condition = (string)((ComboBoxItem)ComboBoxFileNameMatchingCondition.SelectedItem).Content;
                    if (matching_condition == ApplicationData.Language.LanguageWindow.IncludePath)
                    {
                        TextBoxFileName.Text = Processing.GetFilePathFromProcessHandle(p.Handle);
                    }
                    else if (matching_condition == ApplicationData.Language.LanguageWindow.DoNotIncludePath)
                    {
                        TextBoxFileName.Text = Path.GetFileNameWithoutExtension(Processing.GetFilePathFromProcessHandle(p.Handle));
                    }
                }
            }
            catch
            {
            }

            // Item values are filled in every case, after the matching criteria.
            GetItemsInformationFromTheWindowHandle(hwnd);
        }

        /// <summary>
        /// Fills the item controls from a window handle, each part only if its check box is ticked:
        /// display, window state, and X, Y, width and height as pixel values. Unlike
        /// GetInformationFromWindowHandle, everything shares one try, so an exception skips the
        /// remaining parts.
        /// </summary>
        private void GetItemsInformationFromTheWindowHandle(IntPtr hwnd)
        {
            try
            {
                if (CheckBoxDisplay.IsChecked == true)
                {
                    Screen screen = Screen.FromHandle(hwnd);
                    Processing.SelectComboBoxItem(ComboBoxDisplay, screen.DeviceName);
                }
                if (CheckBoxWindowState.IsChecked == true)
                {
                    // showCmd distinguishes minimized and maximized; every other value is treated
                    // as a normal window.
                    _ = NativeMethods.GetWindowPlacement(hwnd, out WINDOWPLACEMENT window_placement);
                    string matching_condition;
                    switch (window_placement.showCmd)
                    {
                        case (int)SW.SW_SHOWMINIMIZED: matching_condition = ApplicationData.Language.LanguageWindow.Minimize; break;
                        case (int)SW.SW_SHOWMAXIMIZED: matching_condition = ApplicationData.Language.LanguageWindow.Maximize; break;
                        default: matching_condition = ApplicationData.Language.LanguageWindow.NormalWindow; break;
                    }
                    Processing.SelectComboBoxItem(ComboBoxWindowState, matching_condition);
                }
                // Refreshes the position and size enable state because the window-state combo may
                // have just changed.
                SettingTheEnabledStateOfThePositionAndSizeControl();
                System.Drawing.Point point = new(0, 0);
                // With per-display coordinates, positions are stored relative to the working area
                // of the window's screen. Example: a window whose left edge is at 2020 on a screen
                // whose working area starts at X 1920 gets X 100. With global coordinates the
                // offset stays 0, 0.
                if (ApplicationData.Setting.CoordinateSpecificationMethod == CoordinateSpecificationMethod.Display)
                {
                    Screen screen = Screen.FromHandle(hwnd);
                    point.X = screen.WorkingArea.X;
                    point.Y = screen.WorkingArea.Y;
                }
                _ = NativeMethods.GetWindowRect(hwnd, out RECT window_rect);
                if (CheckBoxX.IsChecked == true)
                {
                    Processing.SelectComboBoxItem(ComboBoxX, ApplicationData.Language.LanguageWindow.CoordinateSpecification);
                    // Index 0 is the Pixel entry, so captured positions are always stored as
                    // pixels with decimals off.
                    ComboBoxXType.SelectedIndex = 0;
                    NumericUpDownX.IsUseDecimal = false;
                    NumericUpDownX.Value = window_rect.Left - point.X;
                }
                if (CheckBoxY.IsChecked == true)
                {
                    Processing.SelectComboBoxItem(ComboBoxY, ApplicationData.Language.LanguageWindow.CoordinateSpecification);
                    ComboBoxYType.SelectedIndex = 0;
                    NumericUpDownY.IsUseDecimal = false;
                    NumericUpDownY.Value = window_rect.Top - point.Y;
                }
                if (CheckBoxWidth.IsChecked == true)
                {
                    Processing.SelectComboBoxItem(ComboBoxWidth, ApplicationData.Language.LanguageWindow.WidthSpecification);
                    ComboBoxWidthType.SelectedIndex = 0;
                    NumericUpDownWidth.IsUseDecimal = false;
                    // Width is the rectangle's horizontal extent; a window from 2020 to 2820 gives
                    // 800. Height below is computed the same way from Top and Bottom.
                    NumericUpDownWidth.Value = window_rect.Right - window_rect.Left;
                }
                if (CheckBoxHeight.IsChecked == true)
                {
                    Processing.SelectComboBoxItem(ComboBoxHeight, ApplicationData.Language.LanguageWindow.HeightSpecification);
                    ComboBoxHeightType.SelectedIndex = 0;
                    NumericUpDownHeight.IsUseDecimal = false;
                    NumericUpDownHeight.Value = window_rect.Bottom - window_rect.Top;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Enables X's numeric field and unit combo only when the X decision shows
        /// CoordinateSpecification.
        /// </summary>
        private void SettingTheEnabledStateOfTheXControl()
        {
            if ((string)((ComboBoxItem)ComboBoxX.SelectedItem).Content == ApplicationData.Language.LanguageWindow.CoordinateSpecification)
            {
                NumericUpDownX.IsEnabled = true;
                ComboBoxXType.IsEnabled = true;
            }
            else
            {
                NumericUpDownX.IsEnabled = false;
                ComboBoxXType.IsEnabled = false;
            }
        }

        /// <summary>
        /// Enables Y's numeric field and unit combo only when the Y decision shows
        /// CoordinateSpecification.
        /// </summary>
        private void SettingTheEnabledStateOfTheYControl()
        {
            if ((string)((ComboBoxItem)ComboBoxY.SelectedItem).Content == ApplicationData.Language.LanguageWindow.CoordinateSpecification)
            {
                NumericUpDownY.IsEnabled = true;
                ComboBoxYType.IsEnabled = true;
            }
            else
            {
                NumericUpDownY.IsEnabled = false;
                ComboBoxYType.IsEnabled = false;
            }
        }

        /// <summary>
        /// Enables the width field and its unit combo only when WidthSpecification is chosen.
        /// </summary>
        private void SettingTheEnabledStateOfTheWidthControl()
        {
            if ((string)((ComboBoxItem)ComboBoxWidth.SelectedItem).Content == ApplicationData.Language.LanguageWindow.WidthSpecification)
            {
                NumericUpDownWidth.IsEnabled = true;
                ComboBoxWidthType.IsEnabled = true;
            }
            else
            {
                NumericUpDownWidth.IsEnabled = false;
                ComboBoxWidthType.IsEnabled = false;
            }
        }

        /// <summary>
        /// Enables the height field and its unit combo only when HeightSpecification is chosen.
        /// </summary>
        private void SettingTheEnabledStateOfTheHeightControl()
        {
            if ((string)((ComboBoxItem)ComboBoxHeight.SelectedItem).Content == ApplicationData.Language.LanguageWindow.HeightSpecification)
            {
                NumericUpDownHeight.IsEnabled = true;
                ComboBoxHeightType.IsEnabled = true;
            }
            else
            {
                NumericUpDownHeight.IsEnabled = false;
                ComboBoxHeightType.IsEnabled = false;
            }
        }

        /// <summary>
        /// Converts the selected display-reference label back to its enum; if the text matches none
        /// of the three labels, DisplayWithWindow is returned.
        /// </summary>
        private DisplayToUseAsStandard GetSelectedDisplayToUseAsStandard()
        {
            DisplayToUseAsStandard display_to_use_as_standard = DisplayToUseAsStandard.DisplayWithWindow;
            if ((string)((ComboBoxItem)ComboBoxDisplayToUseAsStandard.SelectedItem).Content == ApplicationData.Language.LanguageWindow.DisplayWithWindow)
            {
                display_to_use_as_standard = DisplayToUseAsStandard.DisplayWithWindow;
            }
            else if ((string)((ComboBoxItem)ComboBoxDisplayToUseAsStandard.SelectedItem).Content == ApplicationData.Language.LanguageWindow.MoveToSpecifiedDisplay)
            {
                display_to_use_as_standard = DisplayToUseAsStandard.MoveToSpecifiedDisplay;
            }
            else if ((string)((ComboBoxItem)ComboBoxDisplayToUseAsStandard.SelectedItem).Content == ApplicationData.Language.LanguageWindow.OnlySpecifiedDisplay)
            {
                display_to_use_as_standard = DisplayToUseAsStandard.OnlySpecifiedDisplay;
            }
            return display_to_use_as_standard;
        }
    }
}

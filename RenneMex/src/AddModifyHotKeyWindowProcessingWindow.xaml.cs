/*
 * Drives a dialog that either creates a new hot-key entry or edits an existing one in the
 * application's settings list. The constructor copies the chosen entry, or starts from a blank
 * one, writes localized text into every control, and selects the items matching the stored values;
 * only after that does it attach its event handlers. While the dialog is open, selection handlers
 * enable or disable groups of inputs according to the chosen processing type and value kinds. On
 * the add-or-modify button, GetHotKeyInformation reads the controls back into the working copy,
 * and CheckValue rejects duplicate names. The entry is then stored between unregistering and
 * re-registering all hot keys. AddedOrModified tells the caller whether the list changed, and the
 * window height is saved on close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvbeRix.FEHotKeyWPF;
using Screen = System.Windows.Forms.Screen;
using AppControl;

namespace RenneMex.Source {
	/// <summary>
	/// ホットキー追加編集ウィンドウ
	/// </summary>
	public partial class AddModifyHotKeyWindowProcessingWindow : Window {
		/// <summary>
		/// アプリケーションデータ
		/// </summary>
		private readonly ApplicationData ApplicationData;

		/// <summary>
		/// ホットキーの情報を追加微修正したかどうか
		/// </summary>
		public bool AddedOrModified = false;

		/// <summary>
		/// 編集対象のホットキー情報のインデックス
		/// </summary>
		private readonly int IndexOfTheHotKeyItemToModify = -1;

		/// <summary>
		/// ホットキーの情報
		/// </summary>
		private readonly HotKeyInformation HotKeyInformation = new HotKeyInformation();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AddModifyHotKeyWindowProcessingWindow() {
			// Using the parameterless constructor fails immediately, so every instance comes from
			// the overload below. That overload supplies the settings, the language text and the
			// owner window, which the rest of the class reads without null checks.
			throw new Exception("Do not use.");
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="application_data">アプリケーションデータ</param>
		/// <param name="owner_window">オーナーウィンドウ</param>
		/// <param name="index_of_the_hot_key_item_to_modify">編集対象のホットキー情報のインデックス</param>
		public AddModifyHotKeyWindowProcessingWindow(ApplicationData application_data, Window owner_window, int index_of_the_hot_key_item_to_modify = -1) {
			// 初期化
			InitializeComponent();

			// オブジェクトの設定
			ApplicationData = application_data;

			// 編集対象のホットキー情報のインデックスの設定
			IndexOfTheHotKeyItemToModify = index_of_the_hot_key_item_to_modify;

			// 編集対象のホットキー情報のコピー
			if (IndexOfTheHotKeyItemToModify != -1) {
				// The entry is copied into this window's own HotKeyInformation, so edits touch
				// only the copy until the modify button stores it. Cancelling therefore leaves the
				// settings entry as it was. The index must lie inside the list, otherwise the
				// indexer throws here in the constructor. With -1 the freshly constructed object
				// is used as the starting point.
				HotKeyInformation.Copy(ApplicationData.Setting.HotKeyInformation[IndexOfTheHotKeyItemToModify]);
			}

			// ウィンドウの位置と大きさを設定
			Owner = owner_window;
			// 大きさの初期設定
			SizeToContent = SizeToContent.Manual;
			// 画面設定
			if (Screen.AllScreens.Length == 1) MaxHeight = 606.0;
			// 画面設定
			Height = (400 <= ApplicationData.Setting.HotKeyAddModifyWindowSize.Height) ? ApplicationData.Setting.HotKeyAddModifyWindowSize.Height : 400;

			// ウィンドウのタイトルを設定
			if (IndexOfTheHotKeyItemToModify == -1) {
				// -1 is the add sentinel: the title and the button both take the add text, and any
				// other index gives the modify text. The button keeps one click handler for both
				// cases, and ButtonAddOrModify_Click branches on the same sentinel.
				Title = ApplicationData.Language.LanguageWindow.Add;
				ButtonAddOrModify.Content = ApplicationData.Language.LanguageWindow.Add;
			} else {
				Title = ApplicationData.Language.LanguageWindow.Modify;
				ButtonAddOrModify.Content = ApplicationData.Language.LanguageWindow.Modify;
			}

			// ラベルの設定
			LabelRegisteredName.Content = ApplicationData.Language.LanguageWindow.RegisteredName;

			// コンボボックスの名前を設定
			(ComboBoxTypeOfProcessing.Items[0] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.SpecifyLocationAndSize;
			(ComboBoxTypeOfProcessing.Items[1] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.MoveXCoordinate;
			(ComboBoxTypeOfProcessing.Items[2] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.MoveYCoordinate;
			(ComboBoxTypeOfProcessing.Items[3] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.MoveXAndYCoordinate;
			(ComboBoxTypeOfProcessing.Items[4] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.IncreaseDecreaseWidth;
			(ComboBoxTypeOfProcessing.Items[5] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.IncreaseDecreaseHeight;
			(ComboBoxTypeOfProcessing.Items[6] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.IncreaseDecreaseWidthAndHeight;
			(ComboBoxTypeOfProcessing.Items[7] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.StartStopSpecifiedWindowProcessing;
			(ComboBoxTypeOfProcessing.Items[8] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.AlwaysShowOrCancelOnTop;
			(ComboBoxTypeOfProcessing.Items[9] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.SpecifyCancelTransparency;
			(ComboBoxTypeOfProcessing.Items[10] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.BulkExecutionOfSpecifiedWindow;
			(ComboBoxTypeOfProcessing.Items[11] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow;
			// The translated strings put into the combo box items, above and below, are also the
			// keys the rest of the class matches against. Later code identifies a selection by
			// comparing an item's Content with these same strings. Each option's text must
			// therefore differ from the others in the same box for a selection to map back to
			// exactly one value.
			LabelProcessingType.Content = ApplicationData.Language.LanguageWindow.ProcessingType;
			GroupBoxLocationAndSize.Header = ApplicationData.Language.LanguageWindow.LocationAndSize;
			LabelX.Content = ApplicationData.Language.LanguageWindow.X;
			(ComboBoxX.Items[0] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.DoNotChange;
			(ComboBoxX.Items[1] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Left;
			(ComboBoxX.Items[2] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Middle;
			(ComboBoxX.Items[3] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Right;
			(ComboBoxX.Items[4] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.CoordinateSpecification;
			(ComboBoxXType.Items[0] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Pixel;
			(ComboBoxXType.Items[1] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Percent;
			LabelY.Content = ApplicationData.Language.LanguageWindow.Y;
			(ComboBoxY.Items[0] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.DoNotChange;
			(ComboBoxY.Items[1] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Top;
			(ComboBoxY.Items[2] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Middle;
			(ComboBoxY.Items[3] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Bottom;
			(ComboBoxY.Items[4] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.CoordinateSpecification;
			(ComboBoxYType.Items[0] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Pixel;
			(ComboBoxYType.Items[1] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Percent;
			LabelWidth.Content = ApplicationData.Language.LanguageWindow.Width;
			(ComboBoxWidth.Items[0] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.DoNotChange;
			(ComboBoxWidth.Items[1] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.WidthSpecification;
			(ComboBoxWidthType.Items[0] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Pixel;
			(ComboBoxWidthType.Items[1] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Percent;
			LabelHeight.Content = ApplicationData.Language.LanguageWindow.Height;
			(ComboBoxHeight.Items[0] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.DoNotChange;
			(ComboBoxHeight.Items[1] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.HeightSpecification;
			(ComboBoxHeightType.Items[0] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Pixel;
			(ComboBoxHeightType.Items[1] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.Percent;
			SwitchButtonClientArea.Text = ApplicationData.Language.LanguageWindow.ClientArea;
			GroupBoxDisplay.Header = ApplicationData.Language.LanguageWindow.Display;
			LabelDisplayToUseAsStandard.Content = ApplicationData.Language.LanguageWindow.DisplayToUseAsStandard;
			(ComboBoxDisplayToUseAsStandard.Items[0] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.DisplayWithWindow;
			(ComboBoxDisplayToUseAsStandard.Items[1] as ComboBoxItem).Content = ApplicationData.Language.LanguageWindow.MoveToSpecifiedDisplay;
			LabelDisplay.Content = ApplicationData.Language.LanguageWindow.Display;
			LabelHotKey.Content = ApplicationData.Language.LanguageWindow.HotKey;
			LabelAmountOfMovement.Content = ApplicationData.Language.LanguageWindow.AmountOfMovement;
			LabelAmountOfMovementPixel.Content = ApplicationData.Language.LanguageWindow.Pixel;
			LabelSizeChangeAmount.Content = ApplicationData.Language.LanguageWindow.SizeChangeAmount;
			LabelSizeChangeAmountPixel.Content = ApplicationData.Language.LanguageWindow.Pixel;
			LabelTransparency.Content = ApplicationData.Language.LanguageWindow.Transparency;
			ButtonCancel.Content = ApplicationData.Language.LanguageWindow.Cancel;

			// テキストボックスの設定
			TextBoxRegisteredName.Text = HotKeyInformation.RegisteredName;

			// コンボボックスの設定
			// 処理の種類
			string content_string;
			// Maps the stored processing type to its translated label so that the matching item
			// can be selected by text rather than by index.
			switch (HotKeyInformation.HotKeyItem) {
				case HotKeyItem.MoveXCoordinate:
					content_string = ApplicationData.Language.LanguageWindow.MoveXCoordinate;
					break;
				case HotKeyItem.MoveYCoordinate:
					content_string = ApplicationData.Language.LanguageWindow.MoveYCoordinate;
					break;
				case HotKeyItem.MoveXAndYCoordinate:
					content_string = ApplicationData.Language.LanguageWindow.MoveXAndYCoordinate;
					break;
				case HotKeyItem.IncreaseDecreaseWidth:
					content_string = ApplicationData.Language.LanguageWindow.IncreaseDecreaseWidth;
					break;
				case HotKeyItem.IncreaseDecreaseHeight:
					content_string = ApplicationData.Language.LanguageWindow.IncreaseDecreaseHeight;
					break;
				case HotKeyItem.IncreaseDecreaseWidthAndHeight:
					content_string = ApplicationData.Language.LanguageWindow.IncreaseDecreaseWidthAndHeight;
					break;
				case HotKeyItem.StartStopSpecifiedWindowProcessing:
					content_string = ApplicationData.Language.LanguageWindow.StartStopSpecifiedWindowProcessing;
					break;
				case HotKeyItem.AlwaysForefrontOrCancel:
					content_string = ApplicationData.Language.LanguageWindow.AlwaysShowOrCancelOnTop;
					break;
				case HotKeyItem.SpecifyOrCancelTransparency:
					content_string = ApplicationData.Language.LanguageWindow.SpecifyCancelTransparency;
					break;
				case HotKeyItem.BulkExecutionOfSpecifiedWindow:
					content_string = ApplicationData.Language.LanguageWindow.BulkExecutionOfSpecifiedWindow;
					break;
				case HotKeyItem.ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow:
					content_string = ApplicationData.Language.LanguageWindow.ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow;
					break;
				// default shares the SpecifyLocationAndSize case, so a value outside the listed
				// cases shows the location-and-size option. That option is then saved back as
				// SpecifyLocationAndSize unless the user picks another type.
				default:
				case HotKeyItem.SpecifyLocationAndSize:
					content_string = ApplicationData.Language.LanguageWindow.SpecifyLocationAndSize;
					break;
			}
			// Selection is by text: the helper receives the box and the label chosen above. This
			// is why the label switch and the item captions must use the same language strings.
			Processing.SelectComboBoxItem(ComboBoxTypeOfProcessing, content_string);
			// ウィンドウの左上のX座標
			switch (HotKeyInformation.LocationAndSize.WindowXDecision) {
				// The X decision follows the same pattern: Right, Middle, Left and Value each map
				// to their label before the item is selected.
				case WindowXDecision.Right:
					content_string = ApplicationData.Language.LanguageWindow.Right;
					break;
				case WindowXDecision.Middle:
					content_string = ApplicationData.Language.LanguageWindow.Middle;
					break;
				case WindowXDecision.Left:
					content_string = ApplicationData.Language.LanguageWindow.Left;
					break;
				case WindowXDecision.Value:
					content_string = ApplicationData.Language.LanguageWindow.CoordinateSpecification;
					break;
				// default sits on the DoNotChange case, so an unlisted X decision is shown as
				// DoNotChange. If the entry is saved as a location-and-size entry, it is stored
				// back as DoNotChange.
				default:
				case WindowXDecision.DoNotChange:
					content_string = ApplicationData.Language.LanguageWindow.DoNotChange;
					break;
			}
			Processing.SelectComboBoxItem(ComboBoxX, content_string);
			// X座標の値の種類
			if (HotKeyInformation.LocationAndSize.WindowXLocationValueType == LocationAndSizeValueType.Percent) {
				// Percent values may carry fractions, so the numeric input switches to decimal
				// mode, while pixel positions stay whole numbers. Only IsUseDecimal is set here.
				// The percent or pixel minimum and maximum are assigned by
				// ComboBoxXType_SelectionChanged, which is attached later in this constructor and
				// so does not run for this initial selection.
				content_string = ApplicationData.Language.LanguageWindow.Percent;
				NumericUpDownX.IsUseDecimal = true;
			} else {
				content_string = ApplicationData.Language.LanguageWindow.Pixel;
				NumericUpDownX.IsUseDecimal = false;
			}
			Processing.SelectComboBoxItem(ComboBoxXType, content_string);
			// ウィンドウのX座標
			NumericUpDownX.Value = HotKeyInformation.LocationAndSize.WindowLocation.X;
			// ウィンドウの左上のY座標
			switch (HotKeyInformation.LocationAndSize.WindowYDecision) {
				// Y mirrors X: Bottom, Middle, Top and Value map to their labels.
				case WindowYDecision.Bottom:
					content_string = ApplicationData.Language.LanguageWindow.Bottom;
					break;
				case WindowYDecision.Middle:
					content_string = ApplicationData.Language.LanguageWindow.Middle;
					break;
				case WindowYDecision.Top:
					content_string = ApplicationData.Language.LanguageWindow.Top;
					break;
				case WindowYDecision.Value:
					content_string = ApplicationData.Language.LanguageWindow.CoordinateSpecification;
					break;
				// As with X, an unlisted Y decision falls to DoNotChange.
				default:
				case WindowYDecision.DoNotChange:
					content_string = ApplicationData.Language.LanguageWindow.DoNotChange;
					break;
			}
			Processing.SelectComboBoxItem(ComboBoxY, content_string);
			// Y座標の値の種類
			if (HotKeyInformation.LocationAndSize.WindowYLocationValueType == LocationAndSizeValueType.Percent) {
				// Same decimal rule as X: percent allows fractions and pixels do not; the Y bounds
				// are set only by the Y value-type handler.
				content_string = ApplicationData.Language.LanguageWindow.Percent;
				NumericUpDownY.IsUseDecimal = true;
			} else {
				content_string = ApplicationData.Language.LanguageWindow.Pixel;
				NumericUpDownY.IsUseDecimal = false;
			}
			Processing.SelectComboBoxItem(ComboBoxYType, content_string);
			// ウィンドウのY座標
			NumericUpDownY.Value = HotKeyInformation.LocationAndSize.WindowLocation.Y;
			// ウィンドウの幅
			if (HotKeyInformation.LocationAndSize.WindowWidthDecision == WindowWidthDecision.Value) {
				// Width has only two choices: Value shows the width-specification item, and every
				// other decision shows DoNotChange.
				content_string = ApplicationData.Language.LanguageWindow.WidthSpecification;
			} else {
				content_string = ApplicationData.Language.LanguageWindow.DoNotChange;
			}
			Processing.SelectComboBoxItem(ComboBoxWidth, content_string);
			// 幅の値の種類
			if (HotKeyInformation.LocationAndSize.WindowWidthValueType == LocationAndSizeValueType.Percent) {
				// Percent widths use decimals and pixel widths use whole numbers, as for the
				// coordinates.
				content_string = ApplicationData.Language.LanguageWindow.Percent;
				NumericUpDownWidth.IsUseDecimal = true;
			} else {
				content_string = ApplicationData.Language.LanguageWindow.Pixel;
				NumericUpDownWidth.IsUseDecimal = false;
			}
			Processing.SelectComboBoxItem(ComboBoxWidthType, content_string);
			// ウィンドウの幅
			NumericUpDownWidth.Value = HotKeyInformation.LocationAndSize.WindowSize.Width;
			// ウィンドウの高さ
			if (HotKeyInformation.LocationAndSize.WindowHeightDecision == WindowHeightDecision.Value) {
				// Height follows the width rule: Value selects the height-specification item, and
				// anything else selects DoNotChange.
				content_string = ApplicationData.Language.LanguageWindow.HeightSpecification;
			} else {
				content_string = ApplicationData.Language.LanguageWindow.DoNotChange;
			}
			Processing.SelectComboBoxItem(ComboBoxHeight, content_string);
			// 高さの値の種類
			if (HotKeyInformation.LocationAndSize.WindowHeightValueType == LocationAndSizeValueType.Percent) {
				// Same decimal switch for the height value.
				content_string = ApplicationData.Language.LanguageWindow.Percent;
				NumericUpDownHeight.IsUseDecimal = true;
			} else {
				content_string = ApplicationData.Language.LanguageWindow.Pixel;
				NumericUpDownHeight.IsUseDecimal = false;
			}
			Processing.SelectComboBoxItem(ComboBoxHeightType, content_string);
			// ウィンドウの高さ
			NumericUpDownHeight.Value = HotKeyInformation.LocationAndSize.WindowSize.Height;
			// クライエントエリアを使用しているかどうか
			SwitchButtonClientArea.IsValidState = HotKeyInformation.LocationAndSize.ClientArea;
			// 基準とするディスプレイの種類
			switch (HotKeyInformation.DisplayToUseAsStandard) {
				// With DisplayWithWindow the target-display label and picker are disabled right
				// away, because ComboBoxDisplayToUseAsStandard_SelectionChanged is not yet
				// attached to do it.
				case DisplayToUseAsStandard.DisplayWithWindow:
					content_string = ApplicationData.Language.LanguageWindow.DisplayWithWindow;
					LabelDisplay.IsEnabled = false;
					ComboBoxDisplay.IsEnabled = false;
					break;
				// Any other stored kind selects the move-to-specified-display item and leaves the
				// picker enabled.
				default:
					content_string = ApplicationData.Language.LanguageWindow.MoveToSpecifiedDisplay;
					break;
			}
			Processing.SelectComboBoxItem(ComboBoxDisplayToUseAsStandard, content_string);
			
			// ディスプレイが選択可能かどうか
			if ((ApplicationData.Setting.CoordinateSpecificationMethod == CoordinateSpecificationMethod.Global) || (Screen.AllScreens.Length == 1)) GroupBoxDisplay.Visibility = Visibility.Collapsed;
			// One item is added per connected screen, named by its device name. The list is filled
			// even when the display group was collapsed just above, so GetHotKeyInformation can
			// still read a selected display name.
			foreach (Screen screen in Screen.AllScreens) {
				ComboBoxItem item = new ComboBoxItem { Content = screen.DeviceName };
				ComboBoxDisplay.Items.Add(item);
			}
			// The stored display name is matched against the current device names by text.
			Processing.SelectComboBoxItem(ComboBoxDisplay, HotKeyInformation.LocationAndSize.Display);
			// If the stored name matched no current screen, for example because that monitor is no
			// longer attached, the first entry in Screen.AllScreens order is selected so that a
			// display name can still be saved.
			if (ComboBoxDisplay.SelectedItem == null) ComboBoxDisplay.SelectedIndex = 0;

			// 移動量
			NumericUpDownAmountOfMovement.Value = HotKeyInformation.WindowMoveAmount;
			// サイズ変更量
			NumericUpDownSizeChangeAmount.Value = HotKeyInformation.WindowResizeAmount;
			// 透明度
			NumericUpDownTransparency.Value = HotKeyInformation.Transparency;
			// ホットキー
			TextBoxHotKey.Text = HotKeyWPF.GetHotKeyString(HotKeyInformation.HotKeyValue);

			// 登録名が入力されていなかったら
			if (HotKeyInformation.RegisteredName.Length == 0) ButtonAddOrModify.IsEnabled = false;

			// コントールの使用可能状態を設定
			SettingControlEnabledState();

			// 追加や修正ボタンの使用可能状態を設定
			SettingAddOrModifyButtonEnabledState();

			// ウィンドウが閉じられた時のコールバック関数を登録
			Closed += new EventHandler(AddModifyHotKeyWindowProcessingWindow_Closed);

			// 名前を入力する度に発生するコールバック関数を登録
			TextBoxRegisteredName.TextChanged += new TextChangedEventHandler(TextBoxRegisteredName_TextChanged);

			// 処理の種類でアイテムが選択される度に発生するコールバック関数を登録
			ComboBoxTypeOfProcessing.SelectionChanged += new SelectionChangedEventHandler(ComboBoxTypeOfProcessing_SelectionChanged);

			// 座標のアイテムが選択されるたびに訪れるコールバック関数を登録
			ComboBoxX.SelectionChanged += new SelectionChangedEventHandler(ComboBoxX_SelectionChanged);

			// X座標の値の種類でアイテムが選択されるたびに訪れるコールバック関数を登録
			ComboBoxXType.SelectionChanged += new SelectionChangedEventHandler(ComboBoxXType_SelectionChanged);

			// 座標のアイテムが選択されるたびに訪れるコールバック関数を登録
			ComboBoxY.SelectionChanged += new SelectionChangedEventHandler(ComboBoxY_SelectionChanged);

			// Y座標の値の種類でアイテムが選択されるたびに訪れるコールバック関数を登録
			ComboBoxYType.SelectionChanged += new SelectionChangedEventHandler(ComboBoxYType_SelectionChanged);

			// 幅のアイテムが選択されるたびに訪れるコールバック関数を登録
			ComboBoxWidth.SelectionChanged += new SelectionChangedEventHandler(ComboBoxWidth_SelectionChanged);

			// 幅の値の種類でアイテムが選択されるたびに訪れるコールバック関数を登録
			ComboBoxWidthType.SelectionChanged += new SelectionChangedEventHandler(ComboBoxWidthType_SelectionChanged);

			// 高さのアイテムが選択されるたびに訪れるコールバック関数を登録
			ComboBoxHeight.SelectionChanged += new SelectionChangedEventHandler(ComboBoxHeight_SelectionChanged);

			// 高さの値の種類でアイテムが選択されるたびに訪れるコールバック関数を登録
			ComboBoxHeightType.SelectionChanged += new SelectionChangedEventHandler(ComboBoxHeightType_SelectionChanged);

			// 基準とするディスプレイの種類でアイテムが選択されるたびに訪れるコールバック関数を登録
			ComboBoxDisplayToUseAsStandard.SelectionChanged += new SelectionChangedEventHandler(ComboBoxDisplayToUseAsStandard_SelectionChanged);

			// ホットキーの入力がフォーカスを取得した時に訪れるコールバック関数を登録
			TextBoxHotKey.GotFocus += new RoutedEventHandler(TextBoxHotKey_GotFocus);

			// ホットキーの入力がフォーカスを失ったは訪れるコールバック関数を登録
			TextBoxHotKey.LostFocus += new RoutedEventHandler(TextBoxHotKey_LostFocus);

			// ホットキー
			TextBoxHotKey.PreviewKeyDown += new KeyEventHandler(TextBoxHotKey_PreviewKeyDown);

			//「追加または変更」ボタンをクリックした時に発生するコールバック関数を登録
			ButtonAddOrModify.Click += new RoutedEventHandler(ButtonAddOrModify_Click);

			//「キャンセル」ボタンをクリックした時に発生するコールバック関数を登録
			ButtonCancel.Click += new RoutedEventHandler(ButtonCancel_Click);
		}

		/// <summary>
		/// ウィンドウが閉じられた時に訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void AddModifyHotKeyWindowProcessingWindow_Closed(object sender, EventArgs e) {
			// Writes the final height back into the settings whether the window was closed by the
			// button, by cancel or by the title bar. The next constructor reads it and raises
			// anything below 400 to 400. The cast truncates, so 512.8 becomes 512. An error here
			// is swallowed so that it does not interrupt closing.
			try {
				ApplicationData.Setting.HotKeyAddModifyWindowSize.Height = (int)Height;
			} catch { }
		}

		/// <summary>
		/// 名前を入力する度に発生するコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void TextBoxRegisteredName_TextChanged(object sender, TextChangedEventArgs e) {
			// Runs on every keystroke, so the button turns off as soon as the name box becomes
			// empty and back on at the first character typed.
			try {
				// 追加や修正ボタンの使用可能状態を設定
				SettingAddOrModifyButtonEnabledState();
			} catch { }
		}

		/// <summary>
		/// 処理の種類でアイテムが選択される度に発生するコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ComboBoxTypeOfProcessing_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// A new processing type changes which groups are usable, so the whole enable state is
			// recomputed, including the four location-and-size rows when that type is chosen.
			try {
				// コントールの使用可能状態を設定
				SettingControlEnabledState();
			} catch { }
		}

		/// <summary>
		/// 座標のアイテムが選択されるたびに訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ComboBoxX_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// Only the X row depends on this box, so only its enable state is refreshed.
			try {
				// X座標のコントールの使用可能状態を設定
				SettingXControlEnabledState();
			} catch { }
		}

		/// <summary>
		/// X座標の値の種類でアイテムが選択されるたびに訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ComboBoxXType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// The value kind is recognised by comparing the selected item's text with the
			// translated Percent label. Percent switches the input to decimals bounded by
			// Common.PercentMinimize and Common.PercentMaximize. Any other item switches it to
			// whole numbers with the pixel bounds. With no selected item the cast yields null, the
			// property access throws, and the catch leaves the control as it was.
			try {
				if ((ComboBoxXType.SelectedItem as ComboBoxItem).Content as string == ApplicationData.Language.LanguageWindow.Percent) {
					NumericUpDownX.IsUseDecimal = true;
					NumericUpDownX.MinimumValue = Common.PercentMinimize;
					NumericUpDownX.MaximumValue = Common.PercentMaximize;
				} else {
					NumericUpDownX.IsUseDecimal = false;
					NumericUpDownX.MinimumValue = Common.PixelMinimize;
					NumericUpDownX.MaximumValue = Common.PixelMaximize;
				}
			} catch { }
		}

		/// <summary>
		/// Y座標が選択されるたびに訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ComboBoxY_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// Only the Y row depends on this box, so only its enable state is refreshed.
			try {
				// Y座標のコントールの使用可能状態を設定
				SettingYControlEnabledState();
			} catch { }
		}

		/// <summary>
		/// Y座標の値の種類でアイテムが選択されるたびに訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ComboBoxYType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// Mirrors the X handler for the Y input: percent gives decimals with the percent
			// bounds, and anything else gives whole numbers with the pixel bounds.
			try {
				if ((ComboBoxYType.SelectedItem as ComboBoxItem).Content as string == ApplicationData.Language.LanguageWindow.Percent) {
					NumericUpDownY.IsUseDecimal = true;
					NumericUpDownY.MinimumValue = Common.PercentMinimize;
					NumericUpDownY.MaximumValue = Common.PercentMaximize;
				} else {
					NumericUpDownY.IsUseDecimal = false;
					NumericUpDownY.MinimumValue = Common.PixelMinimize;
					NumericUpDownY.MaximumValue = Common.PixelMaximize;
				}
			} catch { }
		}

		/// <summary>
		/// 幅のアイテムが選択されるたびに訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ComboBoxWidth_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// Refreshes just the width row when its decision box changes.
			try {
				// 幅のコントールの使用可能状態を設定
				SettingWidthControlEnabledState();
			} catch { }
		}

		/// <summary>
		/// 幅の値の種類でアイテムが選択されるたびに訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ComboBoxWidthType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// Unlike the X and Y handlers, only the decimal mode and the maximum change here. The
			// minimum of the width input is left as it is for both value kinds.
			try {
				if ((ComboBoxWidthType.SelectedItem as ComboBoxItem).Content as string == ApplicationData.Language.LanguageWindow.Percent) {
					NumericUpDownWidth.IsUseDecimal = true;
					NumericUpDownWidth.MaximumValue = Common.PercentMaximize;
				} else {
					NumericUpDownWidth.IsUseDecimal = false;
					NumericUpDownWidth.MaximumValue = Common.PixelMaximize;
				}
			} catch { }
		}

		/// <summary>
		/// 高さのアイテムが選択されるたびに訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ComboBoxHeight_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// Refreshes just the height row when its decision box changes.
			try {
				// 高さのコントールの使用可能状態を設定
				SettingHeightControlEnabledState();
			} catch { }
		}

		/// <summary>
		/// 高さの値の種類でアイテムが選択されるたびに訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ComboBoxHeightType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// As for width, switching kind changes only the decimal mode and the maximum; the
			// minimum stays as it was.
			try {
				if ((ComboBoxHeightType.SelectedItem as ComboBoxItem).Content as string == ApplicationData.Language.LanguageWindow.Percent) {
					NumericUpDownHeight.IsUseDecimal = true;
					NumericUpDownHeight.MaximumValue = Common.PercentMaximize;
				} else {
					NumericUpDownHeight.IsUseDecimal = false;
					NumericUpDownHeight.MaximumValue = Common.PixelMaximize;
				}
			} catch { }
		}

		/// <summary>
		/// 基準とするディスプレイの種類でアイテムが選択されるたびに訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ComboBoxDisplayToUseAsStandard_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// The display-with-window option disables the display label and picker, and the other
			// option enables them. On save, GetHotKeyInformation still reads the picker's selected
			// name in either mode.
			try {
				if ((ComboBoxDisplayToUseAsStandard.SelectedItem as ComboBoxItem).Content as string == ApplicationData.Language.LanguageWindow.DisplayWithWindow) {
					LabelDisplay.IsEnabled = false;
					ComboBoxDisplay.IsEnabled = false;
				} else {
					LabelDisplay.IsEnabled = true;
					ComboBoxDisplay.IsEnabled = true;
				}
			} catch { }
		}

		/// <summary>
		/// ホットキーの入力がフォーカスを取得した時に訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void TextBoxHotKey_GotFocus(object sender, RoutedEventArgs e) {
			// Entering the hot-key box sends StopHotKeyProcessing to the application. It is paired
			// with the LostFocus handler below, which sends StartHotKeyProcessing, so every focus
			// entry is balanced by a restart when focus leaves.
			try {
				// ホットキーのアクション処理を停止する
				ApplicationData.DoProcessingEvent(ProcessingEventValue.StopHotKeyProcessing);
			} catch { }
		}

		/// <summary>
		/// ホットキーの入力がフォーカスを失ったは訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void TextBoxHotKey_LostFocus(object sender, RoutedEventArgs e) {
			// Leaving the box, including by pressing Tab, restarts hot-key processing that was
			// stopped on focus.
			try {
				// ホットキーの登録処理を再開する
				ApplicationData.DoProcessingEvent(ProcessingEventValue.StartHotKeyProcessing);
			} catch { }
		}

		/// <summary>
		/// ホットキーキーが押された時に訪れるコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void TextBoxHotKey_PreviewKeyDown(object sender, KeyEventArgs e) {
			// Runs in the preview phase, so the keys are seen before the text box would insert
			// characters. The pressed combination is turned into hot-key information and a display
			// string. When that string is exactly "Tab", nothing is stored and the event is left
			// unhandled, so Tab still moves focus out of the box. Any other combination overwrites
			// HotKeyValue in the working copy, replaces the box text, and marks the event handled
			// so no typed character is inserted. An exception shows the error message box instead.
			try {
				// ホットキーの設定を取得する
				EvbeRix.FEHotKeyWPF.HotKeyInformation hotkey_information = EvbeRix.FEHotKeyWPF.HotKeyWPF.GetHotKey(e, true);
				// ホットキー名を文字列で取得する
				string hot_key_string = HotKeyWPF.GetHotKeyString(hotkey_information);
				// Tabは禁止する
				if (hot_key_string != "Tab") {
					// ホットキーの設定を取得
					HotKeyInformation.HotKeyValue.Copy(hotkey_information);
					// ホットキー表示用テキストボックス
					TextBoxHotKey.Text = hot_key_string;
					// 既定の処理を行わない
					e.Handled = true;
				}
			} catch {
				// エラーが発生しました
				FlatMessageBoxWindow.Show(
					ApplicationData.Language.Confirm,
					ApplicationData.Language.ErrorOccurred,
					FlatMessageBoxButton.OK,
					this
				);
			}
		}

		/// <summary>
		/// 「追加または変更」ボタンをクリックした時に発生するコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ButtonAddOrModify_Click(object sender, RoutedEventArgs e) {
			// Order matters here. The controls are read into the working copy first and then
			// validated. Only a passing check unregisters every hot key, changes the list and
			// registers them all again, so the new or edited combination is registered together
			// with the rest. When CheckValue fails, the window stays open for correction, though
			// the working copy has already been updated from the controls.
			try {
				// ホットキー情報を取得
				GetHotKeyInformation();

				// チェック
				if (CheckValue()) {
					// 登録されているホットキーを解除
					HotKeyProcessing.UnregisterAllHotKeys(ApplicationData);

					// ホットキーを追加または修正
					try {
						// The -1 sentinel chooses between appending a new entry and replacing the
						// one being edited.
						if (IndexOfTheHotKeyItemToModify == -1) {
							// The working object itself is appended, so the settings list now
							// holds the instance this window filled in. AddedOrModified is set
							// only after the message box returns.
							ApplicationData.Setting.HotKeyInformation.Add(HotKeyInformation);
							// 追加しました
							FlatMessageBoxWindow.Show(
								ApplicationData.Language.Confirm,
								ApplicationData.Language.LanguageWindow.Added,
								FlatMessageBoxButton.OK,
								this
							);
						} else {
							// Replaces the entry at the edited index with the working copy, so the
							// previous entry object is dropped from the list rather than changed
							// in place.
							ApplicationData.Setting.HotKeyInformation[IndexOfTheHotKeyItemToModify] = HotKeyInformation;
							// 修正しました
							FlatMessageBoxWindow.Show(
								ApplicationData.Language.Confirm,
								ApplicationData.Language.LanguageWindow.Modified,
								FlatMessageBoxButton.OK,
								this
							);
						}

						// ホットキーの情報を追加または修正した
						AddedOrModified = true;
					} catch {

						// エラーが発生しました
						FlatMessageBoxWindow.Show(
							ApplicationData.Language.Confirm,
							ApplicationData.Language.ErrorOccurred,
							FlatMessageBoxButton.OK,
							this
						);
					}

					// 登録されているホットキーを設定
					HotKeyProcessing.RegisterAllHotKeys(ApplicationData);

					// Reached even when the inner catch reported an error, after all hot keys have
					// been registered again. Closing runs the Closed handler, which saves the
					// height. The caller then reads AddedOrModified, which stays false if the list
					// change threw.
					Close();
				}
			} catch {

				// エラーが発生しました
				FlatMessageBoxWindow.Show(
					ApplicationData.Language.Confirm,
					ApplicationData.Language.ErrorOccurred,
					FlatMessageBoxButton.OK,
					this
				);
			}
		}

		/// <summary>
		/// 「キャンセル」ボタンをクリックした時に発生するコールバック関数
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント</param>
		private void ButtonCancel_Click(object sender, RoutedEventArgs e) {
			// Cancel closes without reading the controls, so the settings list and AddedOrModified
			// stay as they were. Only the window height is saved, by the Closed handler.
			try {
				Close();
			} catch { }
		}

		/// <summary>
		/// 座標のコントールの使用可能状態を設定
		/// </summary>
		private void SettingXControlEnabledState() {
			// The X number and its pixel-or-percent box are usable only when the
			// coordinate-specification item is selected; Left, Middle, Right and DoNotChange need
			// no number.
			if ((ComboBoxX.SelectedItem as ComboBoxItem).Content as string == ApplicationData.Language.LanguageWindow.CoordinateSpecification) {
				NumericUpDownX.IsEnabled = true;
				ComboBoxXType.IsEnabled = true;
			} else {
				NumericUpDownX.IsEnabled = false;
				ComboBoxXType.IsEnabled = false;
			}
		}

		/// <summary>
		/// 座標のコントールの使用可能状態を設定
		/// </summary>
		private void SettingYControlEnabledState() {
			// The same rule applies to Y: the number and its value kind are enabled only for
			// coordinate specification.
			if ((ComboBoxY.SelectedItem as ComboBoxItem).Content as string == ApplicationData.Language.LanguageWindow.CoordinateSpecification) {
				NumericUpDownY.IsEnabled = true;
				ComboBoxYType.IsEnabled = true;
			} else {
				NumericUpDownY.IsEnabled = false;
				ComboBoxYType.IsEnabled = false;
			}
		}

		/// <summary>
		/// 幅のコントールの使用可能状態を設定
		/// </summary>
		private void SettingWidthControlEnabledState() {
			// The width number and its kind are enabled only when the width-specification item is
			// selected.
			if ((ComboBoxWidth.SelectedItem as ComboBoxItem).Content as string == ApplicationData.Language.LanguageWindow.WidthSpecification) {
				NumericUpDownWidth.IsEnabled = true;
				ComboBoxWidthType.IsEnabled = true;
			} else {
				NumericUpDownWidth.IsEnabled = false;
				ComboBoxWidthType.IsEnabled = false;
			}
		}

		/// <summary>
		/// 高さのコントールの使用可能状態を設定
		/// </summary>
		private void SettingHeightControlEnabledState() {
			// The height number and its kind are enabled only when the height-specification item
			// is selected.
			if ((ComboBoxHeight.SelectedItem as ComboBoxItem).Content as string == ApplicationData.Language.LanguageWindow.HeightSpecification) {
				NumericUpDownHeight.IsEnabled = true;
				ComboBoxHeightType.IsEnabled = true;
			} else {
				NumericUpDownHeight.IsEnabled = false;
				ComboBoxHeightType.IsEnabled = false;
			}
		}

		/// <summary>
		/// コントールの使用可能状態を設定
		/// </summary>
		private void SettingControlEnabledState() {
			// First decides whether the whole location-and-size group is usable. The four row
			// helpers run only for that type, so rows inside a disabled group keep whatever enable
			// state they last had.
			if ((ComboBoxTypeOfProcessing.SelectedItem as ComboBoxItem).Content as string == ApplicationData.Language.LanguageWindow.SpecifyLocationAndSize) {
				// ウィンドウの位置と大きさ
				GroupBoxLocationAndSize.IsEnabled = true;
				// X座標のコントールの使用可能状態を設定
				SettingXControlEnabledState();
				// Y座標のコントールの使用可能状態を設定
				SettingYControlEnabledState();
				// ウィンドウの幅のコントールの使用可能状態を設定
				SettingWidthControlEnabledState();
				// ウィンドウの高さのコントールの使用可能状態を設定
				SettingHeightControlEnabledState();
			} else {
				// ウィンドウの位置と大きさ
				GroupBoxLocationAndSize.IsEnabled = false;
			}

			// Then at most one of the movement, size-change and transparency grids is enabled. For
			// example, the move-Y label enables only the movement grid, and the
			// increase/decrease-height label enables only the size grid. The start/stop,
			// always-on-top, bulk-execution and active-window types disable all three.
			string selected_string = (ComboBoxTypeOfProcessing.SelectedItem as ComboBoxItem).Content as string;
			if (selected_string == ApplicationData.Language.LanguageWindow.MoveXCoordinate ||
			   selected_string == ApplicationData.Language.LanguageWindow.MoveYCoordinate ||
			   selected_string == ApplicationData.Language.LanguageWindow.MoveXAndYCoordinate) {

				// 移動量
				GridAmountOfMovement.IsEnabled = true;
				// サイズ変更量
				GridSizeChangeAmount.IsEnabled = false;
				// 透明度
				GridTransparency.IsEnabled = false;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.IncreaseDecreaseWidth ||
					   selected_string == ApplicationData.Language.LanguageWindow.IncreaseDecreaseHeight ||
					   selected_string == ApplicationData.Language.LanguageWindow.IncreaseDecreaseWidthAndHeight) {

				// 移動量
				GridAmountOfMovement.IsEnabled = false;
				// サイズ変更量
				GridSizeChangeAmount.IsEnabled = true;
				// 透明度
				GridTransparency.IsEnabled = false;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.SpecifyCancelTransparency) {
				// 移動量
				GridAmountOfMovement.IsEnabled = false;
				// サイズ変更量
				GridSizeChangeAmount.IsEnabled = false;
				// 透明度
				GridTransparency.IsEnabled = true;
			} else {
				// 移動量
				GridAmountOfMovement.IsEnabled = false;
				// サイズ変更量
				GridSizeChangeAmount.IsEnabled = false;
				// 透明度
				GridTransparency.IsEnabled = false;
			}
		}

		/// <summary>
		/// 追加や修正ボタンの使用可能状態を設定
		/// </summary>
		private void SettingAddOrModifyButtonEnabledState() {
			// 登録名が入力されていなかったら
			if (string.IsNullOrEmpty(TextBoxRegisteredName.Text)) {
				// [追加] ボタンを使用不可にする
				ButtonAddOrModify.IsEnabled = false;
			} else {
				// [追加] ボタンを使用可能にする
				ButtonAddOrModify.IsEnabled = true;
			}
		}
		
		/// <summary>
		/// ホットキー情報を取得
		/// </summary>
		private void GetHotKeyInformation() {
			// 登録名
			HotKeyInformation.RegisteredName = TextBoxRegisteredName.Text;

			// ホットキーの種類
			var selected_string = (ComboBoxTypeOfProcessing.SelectedItem as ComboBoxItem).Content as string;
			// The selected label is mapped back to HotKeyItem by comparing it with each translated
			// string in turn. If nothing matches, HotKeyItem keeps the value it already had in the
			// working copy.
			if (selected_string == ApplicationData.Language.LanguageWindow.SpecifyLocationAndSize) {
				HotKeyInformation.HotKeyItem = HotKeyItem.SpecifyLocationAndSize;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.MoveXCoordinate) {
				HotKeyInformation.HotKeyItem = HotKeyItem.MoveXCoordinate;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.MoveYCoordinate) {
				HotKeyInformation.HotKeyItem = HotKeyItem.MoveYCoordinate;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.MoveXAndYCoordinate) {
				HotKeyInformation.HotKeyItem = HotKeyItem.MoveXAndYCoordinate;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.IncreaseDecreaseWidth) {
				HotKeyInformation.HotKeyItem = HotKeyItem.IncreaseDecreaseWidth;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.IncreaseDecreaseHeight) {
				HotKeyInformation.HotKeyItem = HotKeyItem.IncreaseDecreaseHeight;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.IncreaseDecreaseWidthAndHeight) {
				HotKeyInformation.HotKeyItem = HotKeyItem.IncreaseDecreaseWidthAndHeight;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.StartStopSpecifiedWindowProcessing) {
				HotKeyInformation.HotKeyItem = HotKeyItem.StartStopSpecifiedWindowProcessing;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.AlwaysShowOrCancelOnTop) {
				HotKeyInformation.HotKeyItem = HotKeyItem.AlwaysForefrontOrCancel;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.SpecifyCancelTransparency) {
				HotKeyInformation.HotKeyItem = HotKeyItem.SpecifyOrCancelTransparency;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.BulkExecutionOfSpecifiedWindow) {
				HotKeyInformation.HotKeyItem = HotKeyItem.BulkExecutionOfSpecifiedWindow;
			} else if (selected_string == ApplicationData.Language.LanguageWindow.ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow) {
				HotKeyInformation.HotKeyItem = HotKeyItem.ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow;
			}

			// Only the fields of the chosen type are written back, and values belonging to other
			// types keep what was loaded. For example, switching an entry from moving to resizing
			// stores the new resize amount and leaves the old move amount in place. Types without
			// a case here store nothing beyond the name, the type and the hot key captured in
			// PreviewKeyDown.
			switch (HotKeyInformation.HotKeyItem) {
				case HotKeyItem.SpecifyLocationAndSize:
					// ウィンドウの左上のX座標
					selected_string = (ComboBoxX.SelectedItem as ComboBoxItem).Content as string;
					// The X decision comes from its label. The number and its value kind are
					// written only for coordinate specification, so choosing Left, for example,
					// keeps the earlier X number and kind in the entry.
					if (selected_string == ApplicationData.Language.LanguageWindow.DoNotChange) {
						HotKeyInformation.LocationAndSize.WindowXDecision = WindowXDecision.DoNotChange;
					} else if (selected_string == ApplicationData.Language.LanguageWindow.Left) {
						HotKeyInformation.LocationAndSize.WindowXDecision = WindowXDecision.Left;
					} else if (selected_string == ApplicationData.Language.LanguageWindow.Middle) {
						HotKeyInformation.LocationAndSize.WindowXDecision = WindowXDecision.Middle;
					} else if (selected_string == ApplicationData.Language.LanguageWindow.Right) {
						HotKeyInformation.LocationAndSize.WindowXDecision = WindowXDecision.Right;
					} else if (selected_string == ApplicationData.Language.LanguageWindow.CoordinateSpecification) {
						HotKeyInformation.LocationAndSize.WindowXDecision = WindowXDecision.Value;
						HotKeyInformation.LocationAndSize.WindowLocation.X = NumericUpDownX.Value;

						// 座標の種類
						selected_string = (ComboBoxXType.SelectedItem as ComboBoxItem).Content as string;
						if (selected_string == ApplicationData.Language.LanguageWindow.Percent) {
							HotKeyInformation.LocationAndSize.WindowXLocationValueType = LocationAndSizeValueType.Percent;
						} else {
							HotKeyInformation.LocationAndSize.WindowXLocationValueType = LocationAndSizeValueType.Pixel;
						}
					}

					// ウィンドウの左上のY座標
					selected_string = (ComboBoxY.SelectedItem as ComboBoxItem).Content as string;
					// The same rule applies to Y: Top, Middle, Bottom or DoNotChange store only
					// the decision, and coordinate specification also stores the number and its
					// kind.
					if (selected_string == ApplicationData.Language.LanguageWindow.DoNotChange) {
						HotKeyInformation.LocationAndSize.WindowYDecision = WindowYDecision.DoNotChange;
					} else if (selected_string == ApplicationData.Language.LanguageWindow.Top) {
						HotKeyInformation.LocationAndSize.WindowYDecision = WindowYDecision.Top;
					} else if (selected_string == ApplicationData.Language.LanguageWindow.Middle) {
						HotKeyInformation.LocationAndSize.WindowYDecision = WindowYDecision.Middle;
					} else if (selected_string == ApplicationData.Language.LanguageWindow.Bottom) {
						HotKeyInformation.LocationAndSize.WindowYDecision = WindowYDecision.Bottom;
					} else if (selected_string == ApplicationData.Language.LanguageWindow.CoordinateSpecification) {
						HotKeyInformation.LocationAndSize.WindowYDecision = WindowYDecision.Value;
						HotKeyInformation.LocationAndSize.WindowLocation.Y = NumericUpDownY.Value;

						// 座標の種類
						selected_string = (ComboBoxYType.SelectedItem as ComboBoxItem).Content as string;
						if (selected_string == ApplicationData.Language.LanguageWindow.Percent) {
							HotKeyInformation.LocationAndSize.WindowYLocationValueType = LocationAndSizeValueType.Percent;
						} else {
							HotKeyInformation.LocationAndSize.WindowYLocationValueType = LocationAndSizeValueType.Pixel;
						}
					}

					// ウィンドウの幅
					selected_string = (ComboBoxWidth.SelectedItem as ComboBoxItem).Content as string;
					// For width, only the width-specification choice writes the number and its
					// pixel-or-percent kind.
					if (selected_string == ApplicationData.Language.LanguageWindow.DoNotChange) {
						HotKeyInformation.LocationAndSize.WindowWidthDecision = WindowWidthDecision.DoNotChange;
					} else if (selected_string == ApplicationData.Language.LanguageWindow.WidthSpecification) {
						HotKeyInformation.LocationAndSize.WindowWidthDecision = WindowWidthDecision.Value;
						HotKeyInformation.LocationAndSize.WindowSize.Width = NumericUpDownWidth.Value;

						selected_string = (ComboBoxWidthType.SelectedItem as ComboBoxItem).Content as string;
						if (selected_string == ApplicationData.Language.LanguageWindow.Percent) {
							HotKeyInformation.LocationAndSize.WindowWidthValueType = LocationAndSizeValueType.Percent;
						} else {
							HotKeyInformation.LocationAndSize.WindowWidthValueType = LocationAndSizeValueType.Pixel;
						}
					}

					// ウィンドウの高さ
					selected_string = (ComboBoxHeight.SelectedItem as ComboBoxItem).Content as string;
					// For height, only the height-specification choice writes the number and its
					// kind.
					if (selected_string == ApplicationData.Language.LanguageWindow.DoNotChange) {
						HotKeyInformation.LocationAndSize.WindowHeightDecision = WindowHeightDecision.DoNotChange;
					} else if (selected_string == ApplicationData.Language.LanguageWindow.HeightSpecification) {
						HotKeyInformation.LocationAndSize.WindowHeightDecision = WindowHeightDecision.Value;
						HotKeyInformation.LocationAndSize.WindowSize.Height = NumericUpDownHeight.Value;

						selected_string = (ComboBoxHeightType.SelectedItem as ComboBoxItem).Content as string;
						if (selected_string == ApplicationData.Language.LanguageWindow.Percent) {
							HotKeyInformation.LocationAndSize.WindowHeightValueType = LocationAndSizeValueType.Percent;
						} else {
							HotKeyInformation.LocationAndSize.WindowHeightValueType = LocationAndSizeValueType.Pixel;
						}
					}

					// The client-area flag is stored for every location-and-size entry, whatever
					// the four rows hold.
					HotKeyInformation.LocationAndSize.ClientArea = SwitchButtonClientArea.IsValidState;

					// 基準とするディスプレイの種類
					if (ComboBoxDisplayToUseAsStandard.Text == ApplicationData.Language.LanguageWindow.MoveToSpecifiedDisplay) {
						// The display kind is read from the combo box's Text, which for these
						// string items is the selected label. If neither label matches, the stored
						// kind is left unchanged.
						HotKeyInformation.DisplayToUseAsStandard = DisplayToUseAsStandard.MoveToSpecifiedDisplay;
					} else if (ComboBoxDisplayToUseAsStandard.Text == ApplicationData.Language.LanguageWindow.DisplayWithWindow) {
						HotKeyInformation.DisplayToUseAsStandard = DisplayToUseAsStandard.DisplayWithWindow;
					}

					// ディスプレイ
					HotKeyInformation.LocationAndSize.Display = (ComboBoxDisplay.SelectedItem as ComboBoxItem).Content as string;
					break;

				// The three move types share one amount, taken as an integer from the movement
				// input.
				case HotKeyItem.MoveXCoordinate:
				case HotKeyItem.MoveYCoordinate:
				case HotKeyItem.MoveXAndYCoordinate:
					// 移動量
					HotKeyInformation.WindowMoveAmount = NumericUpDownAmountOfMovement.ValueInt;
					break;

				// The three resize types share one amount, taken as an integer from the
				// size-change input.
				case HotKeyItem.IncreaseDecreaseWidth:
				case HotKeyItem.IncreaseDecreaseHeight:
				case HotKeyItem.IncreaseDecreaseWidthAndHeight:
					// サイズ変更量
					HotKeyInformation.WindowResizeAmount = NumericUpDownSizeChangeAmount.ValueInt;
					break;

				// Only the transparency type stores the transparency value, taken as an integer.
				case HotKeyItem.SpecifyOrCancelTransparency:
					// 透明度
					HotKeyInformation.Transparency = NumericUpDownTransparency.ValueInt;
					break;
			}
		}

		/// <summary>
		/// チェック
		/// </summary>
		/// <returns>
		/// true  正常
		/// false エラー
		/// </returns>
		private bool CheckValue() {
			// 戻り値
			bool return_value = true;

			// ホットキーの情報のインデックス
			int index_of_hot_key = 0;

			// ホットキーの情報
			foreach (HotKeyInformation hot_key_value in ApplicationData.Setting.HotKeyInformation) {
				// 名前が同じか判断
				if (hot_key_value.RegisteredName == HotKeyInformation.RegisteredName) {
					// 修正かどうかを判断
					if (IndexOfTheHotKeyItemToModify == -1 || !(IndexOfTheHotKeyItemToModify == index_of_hot_key)) {
						// 登録名が重複しています
						FlatMessageBoxWindow.Show(
							ApplicationData.Language.Confirm,
							ApplicationData.Language.LanguageWindow.ThereIsADuplicateItemInTheRegistrationName,
							FlatMessageBoxButton.OK,
							this
						);
						// A name clash counts against any entry except the one being edited. For
						// example, when editing index 2, a match at index 2 is ignored but a match
						// at index 0 fails; when adding, any match fails. The comparison is exact
						// and case-sensitive, so "Move" and "move" can coexist. The first clash
						// shows the message and stops the scan.
						return_value = false;
						break;
					}
				}

				// The counter advances once per entry, so it stays equal to the foreach position
				// that is compared with IndexOfTheHotKeyItemToModify.
				index_of_hot_key++;
			}

			// true lets the click handler save and close. false leaves the window open after the
			// duplicate-name message.
			return return_value;
		}
	}
}

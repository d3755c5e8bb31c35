/*
 * Holds the application's settings as public fields with defaults and saves them to or loads them
 * from an XML file. WriteFile writes every field under a root Setting element, followed by nested
 * lists of per-window rules and hot keys, and stamps the file with version 3. ReadFile loads a
 * file, reads its SettingVersion and takes one of three element-naming layouts: short codes for 0,
 * long names for 1 and 2, and the writer's own layout for any other number. Both methods catch
 * every exception and report the outcome only through their bool result. ReadFile appends list
 * entries to the lists already held.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace RenneMex.Source
{
    /// <summary>
    /// 設定内容を記録保存するための項目
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// メイン画面の座標
        /// </summary>
        public System.Drawing.Point CoordinateInTheMainWindow;

        /// <summary>
        /// メイン画面のサイズ
        /// </summary>
        public System.Drawing.Size MainWindowSize;

        /// <summary>
        /// メイン画面のWindow表示状態
        /// </summary>
        public System.Windows.WindowState WindowStateOfTheMainWindow;

        /// <summary>
        /// 設定ウィンドウ追加変更画面サイズ
        /// </summary>
        public System.Drawing.Size SpecifiedWindowAddModifyWindowSize;

        /// <summary>
        /// ホットキー追加変更画面サイズ
        /// </summary>
        public System.Drawing.Size HotKeyAddModifyWindowSize;

        /// <summary>
        /// ウィンドウの取得項目
        /// </summary>
        public WindowInformationGetItem WindowInformationGetItem = new WindowInformationGetItem();

        /// <summary>
        /// 言語
        /// </summary>
        public string Language = "日本語";

        /// <summary>
        /// 処理対象とするウィンドウの対象範囲
        /// </summary>
        public ProcessingWindowRange ProcessingWindowRange;

        /// <summary>
        /// ウィンドウが移動中は処理を行なわない
        /// </summary>
        public bool DoNotProcessDuringWindowMove = true;

        /// <summary>
        /// 複数のウィンドウ操作を登録可能にするかどうか
        /// </summary>
        public bool RegisterMultipleWindowActions;

        /// <summary>
        /// 座標指定方式
        /// </summary>
        public CoordinateSpecificationMethod CoordinateSpecificationMethod;

        /// <summary>
        /// ウィンドウチェックの周期
        /// </summary>
        public int ProcessingInterval = 500;

        /// <summary>
        /// 更新を自動的にチェックするかどうか
        /// </summary>
        public bool AutomaticallyCheckForUpdates;

        /// <summary>
        /// 自動確認時にベータ版を含めるかどうか
        /// </summary>
        public bool CheckForUpdatesIncludingBetaVersion;

        /// <summary>
        /// 次のウィンドウを処理するまでの間隔
        /// </summary>
        public int WaitTimeToProcessNextWindow;

        /// <summary>
        /// ウィンドウがフルスクリーン時は処理停止するかどうか
        /// </summary>
        public bool StopProcessingWhenWindowIsFullScreen;

        /// <summary>
        /// ウィンドウ名とクラス名の大文字と小文字を区別するかどうか
        /// </summary>
        public bool CaseSensitiveWindowQueries = true;

        /// <summary>
        /// 設定ウィンドウ追加変更表示時は処理を停止する
        /// </summary>
        public bool StopProcessingShowSpecifiedWindowAddModify = true;

        /// <summary>
        /// 貼り付け位置を移動
        /// </summary>
        public bool MoveThePastePosition;

        /// <summary>
        /// マグネット
        /// </summary>
        public bool Magnet;

        /// <summary>
        /// 画面の端に貼り付け
        /// </summary>
        public bool PasteToTheEdgeOfScreen;

        /// <summary>
        /// 別ウィンドウへ貼り付け
        /// </summary>
        public bool PasteIntoAnotherWindow;

        /// <summary>
        /// 貼り付け中にキーを押して離すと貼り付け終了
        /// </summary>
        public bool PressAndHoldTheKeyWhilePasting;

        /// <summary>
        /// 画面の端への貼り付け停止判定時間
        /// </summary>
        public int StopTimeWhenPastedToTheScreenEdge = 300;

        /// <summary>
        /// 画面の端へ貼り付ける判定距離
        /// </summary>
        public int DecisionDistanceToPasteToTheScreenEdge = 10;

        /// <summary>
        /// 左側の画面端から離す量
        /// </summary>
        public int ShiftAwayFromScreenEdgeLeft;

        /// <summary>
        /// 上側の画面端から離す量
        /// </summary>
        public int ShiftAwayFromScreenEdgeTop;

        /// <summary>
        /// 右側の画面端から離す量
        /// </summary>
        public int ShiftAwayFromScreenEdgeRight;

        /// <summary>
        /// 下側の画面端から離す量
        /// </summary>
        public int ShiftAwayFromScreenEdgeBottom;

        /// <summary>
        /// 指定ウィンドウにのみ適用する
        /// </summary>
        public bool SpecifiedWindow;

        /// <summary>
        /// ウィンドウごとの処理情報
        /// </summary>
        public List<ProcessingInformationSpecifiedWindow> ProcessingInformationSpecifiedWindow = new List<ProcessingInformationSpecifiedWindow>();

        /// <summary>
        /// ホットキー情報
        /// </summary>
        public List<HotKeyInformation> HotKeyInformation = new List<HotKeyInformation>();


        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool WriteFile(string path)
        {
            // Stays false unless every write and the Close call below complete. The empty catch
            // leaves it untouched, so an exception anywhere in the body makes the method return
            // false.
            bool result = false;
            // The writer's creation is inside this try along with every write. A bad path, a
            // denied folder or a null nested list that makes a foreach throw therefore ends in the
            // empty catch and never reaches the caller.
            try
            {
                // Tab indentation puts each element on its own line, indented one tab per nesting
                // level. UTF-8 stores the Japanese default language name and any non-ASCII window
                // titles unchanged, and Encoding.UTF8 also writes a byte order mark at the start
                // of the file.
                var settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "\t",
                    Encoding = System.Text.Encoding.UTF8
                };

                // Creating the writer from a path opens the file with create semantics and
                // truncates an existing file. Once this line succeeds, the old contents are gone
                // even if a later write throws. The using block disposes the writer on every exit
                // path.
                using (var w = XmlWriter.Create(path, settings))
                {
                    // Root element that ReadFile locates with SelectSingleNode("Setting").
                    // Everything below is nested inside it until the final WriteEndElement before
                    // Flush.
                    w.WriteStartElement("Setting");

                    // The number 3 marks this layout. ReadFile sends 0 to its oldest branch, 1 and
                    // 2 to the middle branch, and any other value, including this 3, to its last
                    // branch, which reads the element names written here.
                    w.WriteElementString("SettingVersion", 3.ToString());

                    // Point and size fields are split into one element per component with an _X/_Y
                    // or _Width/_Height suffix, because WriteElementString takes a single string.
                    // int.ToString gives plain digits, for example -8 for a window placed slightly
                    // past the left edge.
                    w.WriteElementString("CoordinateInTheMainWindow_X", this.CoordinateInTheMainWindow.X.ToString());
                    w.WriteElementString("CoordinateInTheMainWindow_Y", this.CoordinateInTheMainWindow.Y.ToString());

                    // ReadFile's newer branches read these two back with GetIntXml under the same
                    // names. The older branch reads them from MW_W and MW_H instead.
                    w.WriteElementString("MainWindowSize_Width", this.MainWindowSize.Width.ToString());
                    w.WriteElementString("MainWindowSize_Height", this.MainWindowSize.Height.ToString());

                    // Enums are written by member name, for example Maximized, rather than by
                    // number. Enum.GetName returns null for a value that matches no defined
                    // member, and WriteElementString then emits an empty element.
                    w.WriteElementString("WindowStateOfTheMainWindow", Enum.GetName(typeof(System.Windows.WindowState), this.WindowStateOfTheMainWindow));

                    // The sizes of the two add/modify windows follow the same _Width/_Height split
                    // as the main window. Each is a System.Drawing.Size, so the components are
                    // ints.
                    w.WriteElementString("SpecifiedWindowAddModifyWindowSize_Width", this.SpecifiedWindowAddModifyWindowSize.Width.ToString());
                    w.WriteElementString("SpecifiedWindowAddModifyWindowSize_Height", this.SpecifiedWindowAddModifyWindowSize.Height.ToString());

                    w.WriteElementString("HotKeyAddModifyWindowSize_Width", this.HotKeyAddModifyWindowSize.Width.ToString());
                    w.WriteElementString("HotKeyAddModifyWindowSize_Height", this.HotKeyAddModifyWindowSize.Height.ToString());

                    // The flags of WindowInformationGetItem each get their own element with a
                    // WindowInformationGetItem_ prefix. ReadFile reads them back with GetBoolXml,
                    // so ToString here produces the text True or False.
                    w.WriteElementString("WindowInformationGetItem_TitleName", this.WindowInformationGetItem.TitleName.ToString());
                    w.WriteElementString("WindowInformationGetItem_ClassName", this.WindowInformationGetItem.ClassName.ToString());
                    w.WriteElementString("WindowInformationGetItem_FileName", this.WindowInformationGetItem.FileName.ToString());
                    w.WriteElementString("WindowInformationGetItem_WindowState", this.WindowInformationGetItem.WindowState.ToString());
                    w.WriteElementString("WindowInformationGetItem_X", this.WindowInformationGetItem.X.ToString());
                    w.WriteElementString("WindowInformationGetItem_Y", this.WindowInformationGetItem.Y.ToString());
                    w.WriteElementString("WindowInformationGetItem_Width", this.WindowInformationGetItem.Width.ToString());
                    w.WriteElementString("WindowInformationGetItem_Height", this.WindowInformationGetItem.Height.ToString());
                    w.WriteElementString("WindowInformationGetItem_Display", this.WindowInformationGetItem.Display.ToString());

                    // Written as raw text. XmlWriter escapes characters such as < and & itself, so
                    // any string survives the round trip. A null Language would produce an empty
                    // element.
                    w.WriteElementString("Language", this.Language);

                    // ProcessingWindowRange is stored by enum name. The oldest read layout could
                    // only turn it into IncludeInactiveWindow through a bool flag, whereas by name
                    // any member can be restored.
                    w.WriteElementString("ProcessingWindowRange", Enum.GetName(typeof(ProcessingWindowRange), this.ProcessingWindowRange));

                    // From here on, most scalar settings use element names equal to their field
                    // names, which keeps them paired one to one with the lines in ReadFile's last
                    // branch.
                    w.WriteElementString("RegisterMultipleWindowActions", this.RegisterMultipleWindowActions.ToString());

                    w.WriteElementString("DoNotProcessDuringWindowMove", this.DoNotProcessDuringWindowMove.ToString());

                    // CoordinateSpecificationMethod is written by name. The oldest read layout
                    // stored it as a number under CoordinateSystem.
                    w.WriteElementString("CoordinateSpecificationMethod", Enum.GetName(typeof(CoordinateSpecificationMethod), this.CoordinateSpecificationMethod));

                    // The element name differs from the field: ProcessingInterval is stored as
                    // DecisionInterval, whose default is 500. Both of ReadFile's newer branches
                    // look up DecisionInterval, so renaming only this side would stop them finding
                    // the stored value.
                    w.WriteElementString("DecisionInterval", this.ProcessingInterval.ToString());

                    // The two update-check flags are plain bools written as True or False.
                    w.WriteElementString("AutomaticallyCheckForUpdates", this.AutomaticallyCheckForUpdates.ToString());

                    w.WriteElementString("CheckForUpdatesIncludingBetaVersion", this.CheckForUpdatesIncludingBetaVersion.ToString());

                    // WaitTimeToProcessNextWindow is an int written as decimal digits. ReadFile
                    // reads it back with GetIntXml under the same name.
                    w.WriteElementString("WaitTimeToProcessNextWindow", this.WaitTimeToProcessNextWindow.ToString());

                    w.WriteElementString("StopProcessingWhenWindowIsFullScreen", this.StopProcessingWhenWindowIsFullScreen.ToString());

                    // CaseSensitiveWindowQueries defaults to true, so a file written from a fresh
                    // Setting stores True here.
                    w.WriteElementString("CaseSensitiveWindowQueries", this.CaseSensitiveWindowQueries.ToString());

                    w.WriteElementString("StopProcessingShowSpecifiedWindowAddModify", this.StopProcessingShowSpecifiedWindowAddModify.ToString());

                    // The paste-assist switches come next as four bools, then the key-release
                    // option, each under its own field name.
                    w.WriteElementString("MoveThePastePosition", this.MoveThePastePosition.ToString());

                    w.WriteElementString("Magnet", this.Magnet.ToString());

                    w.WriteElementString("PasteToTheEdgeOfScreen", this.PasteToTheEdgeOfScreen.ToString());

                    w.WriteElementString("PasteIntoAnotherWindow", this.PasteIntoAnotherWindow.ToString());

                    w.WriteElementString("PressAndHoldTheKeyWhilePasting", this.PressAndHoldTheKeyWhilePasting.ToString());

                    // These two ints have initializers 300 and 10. The code here does not fix
                    // their units; it writes them as decimal digits and reads them back with
                    // GetIntXml.
                    w.WriteElementString("StopTimeWhenPastedToTheScreenEdge", this.StopTimeWhenPastedToTheScreenEdge.ToString());

                    w.WriteElementString("DecisionDistanceToPasteToTheScreenEdge", this.DecisionDistanceToPasteToTheScreenEdge.ToString());

                    // Edge offsets go one per side, in the order left, top, right, bottom.
                    // ReadFile passes each element name to a helper, so the order of siblings
                    // inside Setting does not matter; only the names and the nesting must agree.
                    w.WriteElementString("ShiftAwayFromScreenEdgeLeft", this.ShiftAwayFromScreenEdgeLeft.ToString());
                    w.WriteElementString("ShiftAwayFromScreenEdgeTop", this.ShiftAwayFromScreenEdgeTop.ToString());
                    w.WriteElementString("ShiftAwayFromScreenEdgeRight", this.ShiftAwayFromScreenEdgeRight.ToString());
                    w.WriteElementString("ShiftAwayFromScreenEdgeBottom", this.ShiftAwayFromScreenEdgeBottom.ToString());

                    // SpecifiedWindow is stored with its direct meaning. The oldest read layout
                    // stored an opposite-sense flag under DWSP instead.
                    w.WriteElementString("SpecifiedWindow", this.SpecifiedWindow.ToString());

                    #region 指定ウィンドウの処理情報

                    // Opens the container for per-window rules. An empty list still produces this
                    // element with no children, so ReadFile finds the node, SelectNodes returns
                    // nothing and no rule is added.
                    w.WriteStartElement("ProcessingInformationSpecifiedWindowList");
                    // Rules are written in list order, and ReadFile appends them in document
                    // order, so saving and then loading into a fresh Setting keeps the same
                    // sequence.
                    foreach (var specified_window in this.ProcessingInformationSpecifiedWindow)
                    {
                        // One element per rule. ReadFile's newer branches find these with
                        // SelectNodes("ProcessingInformationSpecifiedWindow") on the list node, so
                        // this name and the list name have to stay paired.
                        w.WriteStartElement("ProcessingInformationSpecifiedWindow");

                        // Name strings go out unchanged. A null string yields an empty element,
                        // the same as for Language.
                        w.WriteElementString("RegisteredName", specified_window.RegisteredName);

                        w.WriteElementString("TitleName", specified_window.TitleName);

                        // The title and class match conditions share the NameMatchCondition enum
                        // but are written under separate names, so each can be restored on its
                        // own.
                        w.WriteElementString("TitleNameMatchCondition", Enum.GetName(typeof(NameMatchCondition), specified_window.TitleNameMatchCondition));

                        w.WriteElementString("ClassName", specified_window.ClassName);

                        w.WriteElementString("ClassNameMatchCondition", Enum.GetName(typeof(NameMatchCondition), specified_window.ClassNameMatchCondition));

                        w.WriteElementString("FileName", specified_window.FileName);

                        // File-name matching has its own enum, FileNameMatchCondition, distinct
                        // from the one used for titles and class names.
                        w.WriteElementString("FileNameMatchCondition", Enum.GetName(typeof(FileNameMatchCondition), specified_window.FileNameMatchCondition));

                        w.WriteElementString("UntitledWindowProcessCondition", Enum.GetName(typeof(UntitledWindowProcessCondition), specified_window.UntitledWindowProcessCondition));

                        // ProcessOnlyOnce is one enum written by name. ReadFile's last branch
                        // parses that name directly, while its two older branches build the value
                        // from a pair of bool elements.
                        w.WriteElementString("ProcessOnlyOnce", Enum.GetName(typeof(ProcessOnlyOnce), specified_window.ProcessOnlyOnce));

                        // CloseWindow is a bool that every reading layout finds under this same
                        // element name.
                        w.WriteElementString("CloseWindow", specified_window.CloseWindow.ToString());

                        // Written here but read only by ReadFile's last branch. A rule loaded
                        // through the other branches keeps the value its constructor gave it.
                        w.WriteElementString("NumberOfTimesNotToProcessingFirst", specified_window.NumberOfTimesNotToProcessingFirst.ToString());

                        // DisplayToUseAsStandard is stored by name in every layout. Even the
                        // oldest read branch parses it with Enum.TryParse rather than casting a
                        // number.
                        w.WriteElementString("DisplayToUseAsStandard", Enum.GetName(typeof(DisplayToUseAsStandard), specified_window.DisplayToUseAsStandard));

                        // WindowProcessingValidState is a bool. The oldest read layout stored it
                        // under PVC.
                        w.WriteElementString("WindowProcessingValidState", specified_window.WindowProcessingValidState.ToString());

                        // Opens this rule's nested item list. Start and end calls pair like
                        // brackets: each WriteEndElement closes the most recently opened element,
                        // so this list must be closed before the size list below is opened,
                        // otherwise that list would end up inside it.
                        w.WriteStartElement("ProcessingItemList");
                        // Items are written in list order inside their rule. ReadFile rebuilds
                        // each rule's items from that rule's own ProcessingItemList child.
                        foreach (var processing_item in specified_window.ProcessingItem)
                        {
                            // One element per processing item. Its children are all scalars, so it
                            // closes right after ActiveState.
                            w.WriteStartElement("ProcessingItem");

                            w.WriteElementString("ItemName", processing_item.ItemName);

                            // Forefront is written by name; the oldest read layout stored the same
                            // name under the short element FS.
                            w.WriteElementString("Forefront", Enum.GetName(typeof(Forefront), processing_item.Forefront));

                            // SpecifyTransparency is a bool switch, and Transparency holds the int
                            // amount. Both are written whatever the switch's value.
                            w.WriteElementString("SpecifyTransparency", processing_item.SpecifyTransparency.ToString());

                            w.WriteElementString("Transparency", processing_item.Transparency.ToString());

                            // The hot key is split into four modifier flags plus KeyCharacter. The
                            // reader uses GetIntXml for KeyCharacter, so it is stored as decimal
                            // digits rather than as a character.
                            w.WriteElementString("HotKey_Alt", processing_item.HotKey.Alt.ToString());
                            w.WriteElementString("HotKey_Ctrl", processing_item.HotKey.Ctrl.ToString());
                            w.WriteElementString("HotKey_Shift", processing_item.HotKey.Shift.ToString());
                            w.WriteElementString("HotKey_Windows", processing_item.HotKey.Windows.ToString());
                            w.WriteElementString("HotKey_KeyCharacter", processing_item.HotKey.KeyCharacter.ToString());

                            // The item's target window state is written by TargetWindowState name
                            // under the plain element name WindowState.
                            w.WriteElementString("WindowState", Enum.GetName(typeof(TargetWindowState), processing_item.WindowState));

                            w.WriteElementString("ProcessOnlyWhenNormalWindow", processing_item.ProcessOnlyWhenNormalWindow.ToString());

                            // Display is already a string on LocationAndSize and goes out without
                            // conversion.
                            w.WriteElementString("Display", processing_item.LocationAndSize.Display);

                            // The reader parses location and size components with GetFloatXml
                            // rather than GetIntXml, so they may carry a fractional part.
                            w.WriteElementString("WindowLocation_X", processing_item.LocationAndSize.WindowLocation.X.ToString());
                            w.WriteElementString("WindowLocation_Y", processing_item.LocationAndSize.WindowLocation.Y.ToString());
                            // Each axis has a decision enum written beside its value, stored by
                            // name so the reader can restore X and Y independently.
                            w.WriteElementString("WindowXDecision", Enum.GetName(typeof(WindowXDecision), processing_item.LocationAndSize.WindowXDecision));
                            w.WriteElementString("WindowYDecision", Enum.GetName(typeof(WindowYDecision), processing_item.LocationAndSize.WindowYDecision));

                            // Width and height mirror the location pair: two numeric components
                            // followed by their two decision enums.
                            w.WriteElementString("WindowSize_Width", processing_item.LocationAndSize.WindowSize.Width.ToString());
                            w.WriteElementString("WindowSize_Height", processing_item.LocationAndSize.WindowSize.Height.ToString());
                            w.WriteElementString("WindowWidthDecision", Enum.GetName(typeof(WindowWidthDecision), processing_item.LocationAndSize.WindowWidthDecision));
                            w.WriteElementString("WindowHeightDecision", Enum.GetName(typeof(WindowHeightDecision), processing_item.LocationAndSize.WindowHeightDecision));

                            // There are four value-type enums, one per coordinate and dimension,
                            // all of type LocationAndSizeValueType. Each has its own element so
                            // the reader can set them separately.
                            w.WriteElementString("WindowXLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), processing_item.LocationAndSize.WindowXLocationValueType));
                            w.WriteElementString("WindowYLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), processing_item.LocationAndSize.WindowYLocationValueType));
                            w.WriteElementString("WindowWidthValueType", Enum.GetName(typeof(LocationAndSizeValueType), processing_item.LocationAndSize.WindowWidthValueType));
                            w.WriteElementString("WindowHeightValueType", Enum.GetName(typeof(LocationAndSizeValueType), processing_item.LocationAndSize.WindowHeightValueType));

                            // ClientArea is a bool on LocationAndSize written as True or False.
                            w.WriteElementString("ClientArea", processing_item.LocationAndSize.ClientArea.ToString());

                            // ActiveState is the item's last child before the element closes.
                            w.WriteElementString("ActiveState", processing_item.ActiveState.ToString());

                            // Closes this ProcessingItem; without it the next item would nest
                            // inside the previous one.
                            w.WriteEndElement();
                        }
                        // Closes ProcessingItemList, so the sizes that follow become siblings of
                        // the item list inside the rule.
                        w.WriteEndElement();

                        // Sizes are written as Width and Height children. ReadFile rebuilds each
                        // as a System.Windows.Size via GetDoubleXml, so their components are
                        // doubles.
                        w.WriteStartElement("DoNotProcessSizeList");
                        foreach (var size in specified_window.DoNotProcessSize)
                        {
                            // Each size gets a wrapper element, so a list of two sizes produces
                            // two DoNotProcessSize elements, each with exactly one Width and one
                            // Height.
                            w.WriteStartElement("DoNotProcessSize");

                            w.WriteElementString("Width", size.Width.ToString());
                            w.WriteElementString("Height", size.Height.ToString());

                            // Closes one size entry before the loop moves to the next.
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();

                        // Each excluded title string gets its own wrapper holding a single String
                        // child. An empty string is therefore kept as an entry with an empty
                        // String element rather than being dropped.
                        w.WriteStartElement("TitleNameNotIncludeList");
                        foreach (var exclusion_name in specified_window.TitleNameNotInclude)
                        {
                            w.WriteStartElement("TitleNameNotInclude");

                            w.WriteElementString("String", exclusion_name);

                            // Closes the wrapper for one excluded string.
                            w.WriteEndElement();
                        }
                        // Closes the exclusion list, the last of this rule's three nested lists.
                        w.WriteEndElement();

                        // Closes this rule's ProcessingInformationSpecifiedWindow after its three
                        // nested lists.
                        w.WriteEndElement();
                    }
                    // Closes the rule list so the hot key list below sits directly under the root.
                    w.WriteEndElement();

                    #endregion

                    #region ホットキー情報

                    // Opens the hot key container. Like the rule list, it is written even when
                    // empty.
                    w.WriteStartElement("HotKeyInformationList");
                    // Hot keys go out in list order and are appended in document order when read.
                    foreach (var hot_key_information in this.HotKeyInformation)
                    {
                        // Each hot key's settings are direct children of this element; unlike
                        // rules, hot keys have no nested lists.
                        w.WriteStartElement("HotKeyInformation");

                        w.WriteElementString("RegisteredName", hot_key_information.RegisteredName);

                        // HotKeyItem is written by name. The oldest read layout stored it as a
                        // number under HKItem.
                        w.WriteElementString("HotKeyItem", Enum.GetName(typeof(HotKeyItem), hot_key_information.HotKeyItem));

                        // Hot keys use the same location and size element names as processing
                        // items, but as direct children of HotKeyInformation.
                        w.WriteElementString("WindowLocation_X", hot_key_information.LocationAndSize.WindowLocation.X.ToString());
                        w.WriteElementString("WindowLocation_Y", hot_key_information.LocationAndSize.WindowLocation.Y.ToString());

                        w.WriteElementString("WindowSize_Width", hot_key_information.LocationAndSize.WindowSize.Width.ToString());
                        w.WriteElementString("WindowSize_Height", hot_key_information.LocationAndSize.WindowSize.Height.ToString());

                        // The four decisions are written after the numeric values, which has no
                        // effect on reading because each is looked up by name.
                        w.WriteElementString("WindowXDecision", Enum.GetName(typeof(WindowXDecision), hot_key_information.LocationAndSize.WindowXDecision));
                        w.WriteElementString("WindowYDecision", Enum.GetName(typeof(WindowYDecision), hot_key_information.LocationAndSize.WindowYDecision));

                        w.WriteElementString("WindowWidthDecision", Enum.GetName(typeof(WindowWidthDecision), hot_key_information.LocationAndSize.WindowWidthDecision));
                        w.WriteElementString("WindowHeightDecision", Enum.GetName(typeof(WindowHeightDecision), hot_key_information.LocationAndSize.WindowHeightDecision));
                        // The four value types are all LocationAndSizeValueType members, stored by
                        // name.
                        w.WriteElementString("WindowXLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), hot_key_information.LocationAndSize.WindowXLocationValueType));
                        w.WriteElementString("WindowYLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), hot_key_information.LocationAndSize.WindowYLocationValueType));
                        w.WriteElementString("WindowWidthValueType", Enum.GetName(typeof(LocationAndSizeValueType), hot_key_information.LocationAndSize.WindowWidthValueType));
                        w.WriteElementString("WindowHeightValueType", Enum.GetName(typeof(LocationAndSizeValueType), hot_key_information.LocationAndSize.WindowHeightValueType));

                        // Here DisplayToUseAsStandard sits on the hot key itself, while Display
                        // comes from its LocationAndSize.
                        w.WriteElementString("DisplayToUseAsStandard", Enum.GetName(typeof(DisplayToUseAsStandard), hot_key_information.DisplayToUseAsStandard));
                        w.WriteElementString("Display", hot_key_information.LocationAndSize.Display);

                        // ClientArea is written as True or False.
                        w.WriteElementString("ClientArea", hot_key_information.LocationAndSize.ClientArea.ToString());

                        // The move and resize amounts are ints. The oldest read layout stored them
                        // under MoveDistance and SCQ.
                        w.WriteElementString("WindowMoveAmount", hot_key_information.WindowMoveAmount.ToString());

                        w.WriteElementString("WindowResizeAmount", hot_key_information.WindowResizeAmount.ToString());

                        // Transparency is an int written as decimal digits.
                        w.WriteElementString("Transparency", hot_key_information.Transparency.ToString());

                        // The hot key's key combination uses the HotKeyValue_ prefix, distinct
                        // from the HotKey_ prefix used for processing items. Each reading branch
                        // uses the matching prefix for each list.
                        w.WriteElementString("HotKeyValue_Alt", hot_key_information.HotKeyValue.Alt.ToString());
                        w.WriteElementString("HotKeyValue_Ctrl", hot_key_information.HotKeyValue.Ctrl.ToString());
                        w.WriteElementString("HotKeyValue_Shift", hot_key_information.HotKeyValue.Shift.ToString());
                        w.WriteElementString("HotKeyValue_Windows", hot_key_information.HotKeyValue.Windows.ToString());
                        w.WriteElementString("HotKeyValue_KeyCharacter", hot_key_information.HotKeyValue.KeyCharacter.ToString());

                        // Closes this HotKeyInformation element.
                        w.WriteEndElement();
                    }
                    // Closes HotKeyInformationList, the last child of the root.
                    w.WriteEndElement();

                    #endregion

                    // Closes the Setting root. An XML document has a single root, so nothing else
                    // can be written after this call.
                    w.WriteEndElement();

                    // Flush pushes buffered text to the file, and Close ends the document and
                    // releases it. Both run before result becomes true, so a failure while writing
                    // the final bytes still returns false. The using block's disposal then finds
                    // the writer already closed.
                    w.Flush();
                    w.Close();

                    // Set only after Close returns, so true means the whole document reached the
                    // file.
                    result = true;
                }
            }
            catch
            {
            }

            // False carries no detail because the exception was discarded. After a late failure,
            // the file may hold a partial document.
            return result;
        }


        /// <summary>
        /// ファイル読み込み
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool ReadFile(string path)
        {

            // The whole load sits inside one try. An exception from loading, a helper or a list's
            // Add returns false, but fields and list entries set before the failure keep their new
            // values, so a false result can leave this object partly updated.
            try
            {
                // XmlDocument parses the entire file into memory, and all lookups below run
                // against that in-memory tree.
                XmlDocument xml = new XmlDocument();
                // With a null resolver, external DTDs and entities referenced by the file are not
                // fetched during Load.
                xml.XmlResolver = null;
                // A missing file or malformed XML throws here, before any field is touched, so the
                // method returns false with this object unchanged.
                xml.Load(path);

                // Matches the root only if it is named Setting. Any other root name yields null,
                // and the method skips to return false without touching a field.
                System.Xml.XmlNode xmlNode = xml.SelectSingleNode("Setting");


                if (xmlNode != null)
                {
                    // Reads the layout number that WriteFile stamps, with 0 passed as the last
                    // argument. The value picks exactly one of the three branches below, and each
                    // branch uses its own element names.
                    int version = Processing.GetIntXml(xmlNode, "SettingVersion", 0); //設定バージョン情報

                    // A version of 0 selects the short element codes, such as MW_X for the main
                    // window's X coordinate and DWIL for the rule list. The next branch takes 1
                    // and 2, and the final else takes every other number, so 3, 4 or even -1 are
                    // all read with the newest names.
                    if (version == 0)
                    {
                        #region ~ Version 1

                        // メイン画面の座標
                        this.CoordinateInTheMainWindow.X = Processing.GetIntXml(xmlNode, "MW_X", this.CoordinateInTheMainWindow.X);
                        // CoordinateInTheMainWindow is a struct field, so assigning .X or .Y
                        // changes it in place. If these fields became properties, the component
                        // assignments would fail to compile.
                        this.CoordinateInTheMainWindow.Y = Processing.GetIntXml(xmlNode, "MW_Y", this.CoordinateInTheMainWindow.Y);

                        // Each call passes the field's present value as the last argument, so a
                        // fresh Setting offers its zero-initialised sizes here.
                        this.MainWindowSize.Width = Processing.GetIntXml(xmlNode, "MW_W", this.MainWindowSize.Width);
                        this.MainWindowSize.Height = Processing.GetIntXml(xmlNode, "MW_H", this.MainWindowSize.Height);

                        // In this layout, enums are stored as numbers and cast back directly: a
                        // stored 2 becomes the WindowState whose underlying value is 2, Maximized.
                        // A cast accepts any int, even one with no named member, so no range check
                        // happens here.
                        this.WindowStateOfTheMainWindow = (System.Windows.WindowState)Processing.GetIntXml(xmlNode, "MWS", (int)this.WindowStateOfTheMainWindow);

                        // The short code DWAMW maps to SpecifiedWindowAddModifyWindowSize, read as
                        // width and height ints.
                        this.SpecifiedWindowAddModifyWindowSize.Width = Processing.GetIntXml(xmlNode, "DWAMW_W", this.SpecifiedWindowAddModifyWindowSize.Width);
                        this.SpecifiedWindowAddModifyWindowSize.Height = Processing.GetIntXml(xmlNode, "DWAMW_H", this.SpecifiedWindowAddModifyWindowSize.Height);

                        // These two use their long names even in this short-code layout, so they
                        // are looked up under HotKeyAddModifyWindowSize_Width and _Height.
                        this.HotKeyAddModifyWindowSize.Width = Processing.GetIntXml(xmlNode, "HotKeyAddModifyWindowSize_Width", this.HotKeyAddModifyWindowSize.Width);
                        this.HotKeyAddModifyWindowSize.Height = Processing.GetIntXml(xmlNode, "HotKeyAddModifyWindowSize_Height", this.HotKeyAddModifyWindowSize.Height);

                        // ウィンドウ情報
                        this.WindowInformationGetItem.TitleName = Processing.GetBoolXml(xmlNode, "WIGI_TN", this.WindowInformationGetItem.TitleName);
                        // The WindowInformationGetItem flags use WIGI_ codes: TN, CN, FN, WS, X,
                        // Y, W, H and D, one per flag.
                        this.WindowInformationGetItem.ClassName = Processing.GetBoolXml(xmlNode, "WIGI_CN", this.WindowInformationGetItem.ClassName);

                        this.WindowInformationGetItem.FileName = Processing.GetBoolXml(xmlNode, "WIGI_FN", this.WindowInformationGetItem.FileName);

                        this.WindowInformationGetItem.WindowState = Processing.GetBoolXml(xmlNode, "WIGI_WS", this.WindowInformationGetItem.WindowState);

                        // Position and size flags are read separately, so a file can enable X
                        // without Y.
                        this.WindowInformationGetItem.X = Processing.GetBoolXml(xmlNode, "WIGI_X", this.WindowInformationGetItem.X);
                        this.WindowInformationGetItem.Y = Processing.GetBoolXml(xmlNode, "WIGI_Y", this.WindowInformationGetItem.Y);

                        this.WindowInformationGetItem.Width = Processing.GetBoolXml(xmlNode, "WIGI_W", this.WindowInformationGetItem.Width);
                        this.WindowInformationGetItem.Height = Processing.GetBoolXml(xmlNode, "WIGI_H", this.WindowInformationGetItem.Height);

                        this.WindowInformationGetItem.Display = Processing.GetBoolXml(xmlNode, "WIGI_D", this.WindowInformationGetItem.Display);

                        // Language keeps the same element name in every layout. The old APWTANA
                        // flag read after it can only widen ProcessingWindowRange to
                        // IncludeInactiveWindow; when that read returns false, the field keeps its
                        // prior value.
                        this.Language = Processing.GetStringXml(xmlNode, "Language", this.Language);

                        /// ウィンドウ処理対象
                        if (Processing.GetBoolXml(xmlNode, "APWTANA", false)) this.ProcessingWindowRange = ProcessingWindowRange.IncludeInactiveWindow;

                        // WPMI is the short code for RegisterMultipleWindowActions. The stretch of
                        // settings after it is read with short codes as well, such as DWPI for the
                        // interval.
                        this.RegisterMultipleWindowActions = Processing.GetBoolXml(xmlNode, "WPMI", this.RegisterMultipleWindowActions);


                        // ウィンドウが移動中は処理を行わない
                        this.DoNotProcessDuringWindowMove = Processing.GetBoolXml(xmlNode, "DWMPS", this.DoNotProcessDuringWindowMove);

                        // 座標指定方式読み込み
                        this.CoordinateSpecificationMethod = (CoordinateSpecificationMethod)Processing.GetIntXml(xmlNode, "CoordinateSystem", (int)this.CoordinateSpecificationMethod);

                        // ウインドウの判定周期
                        this.ProcessingInterval = Processing.GetIntXml(xmlNode, "DWPI", this.ProcessingInterval);

                        // AutomaticallyCheckForUpdates
                        this.AutomaticallyCheckForUpdates = Processing.GetBoolXml(xmlNode, "AUC", this.AutomaticallyCheckForUpdates);

                        // CheckForUpdatesIncludingBetaVersion
                        this.CheckForUpdatesIncludingBetaVersion = Processing.GetBoolXml(xmlNode, "CBV", this.CheckForUpdatesIncludingBetaVersion);

                        // WaitTimeToProcessNextWindow
                        this.WaitTimeToProcessNextWindow = Processing.GetIntXml(xmlNode, "WTPW", this.WaitTimeToProcessNextWindow);

                        // StopProcessingWhenWindowIsFullScreen
                        this.StopProcessingWhenWindowIsFullScreen = Processing.GetBoolXml(xmlNode, "SPOFS", this.StopProcessingWhenWindowIsFullScreen);

                        // CaseSensitiveWindowQueries
                        this.CaseSensitiveWindowQueries = Processing.GetBoolXml(xmlNode, "ULLD", this.CaseSensitiveWindowQueries);

                        // StopProcessingShowSpecifiedWindowAddModify
                        this.StopProcessingShowSpecifiedWindowAddModify = Processing.GetBoolXml(xmlNode, "SPSSWAM", this.StopProcessingShowSpecifiedWindowAddModify);

                        #region 貼り付け補助情報

                        this.MoveThePastePosition = Processing.GetBoolXml(xmlNode, "SSE", this.MoveThePastePosition);

                        this.Magnet = Processing.GetBoolXml(xmlNode, "SSE", this.Magnet);

                        this.PasteToTheEdgeOfScreen = Processing.GetBoolXml(xmlNode, "SSE", this.PasteToTheEdgeOfScreen);

                        // PasteIntoAnotherWindow already used its long name in this layout, so it
                        // is read the same way here as in the newer branches.
                        this.PasteIntoAnotherWindow = Processing.GetBoolXml(xmlNode, "PasteIntoAnotherWindow", this.PasteIntoAnotherWindow);

                        // KDEP holds the key-release option for pasting.
                        this.PressAndHoldTheKeyWhilePasting = Processing.GetBoolXml(xmlNode, "KDEP", this.PressAndHoldTheKeyWhilePasting);

                        // The edge-paste stop time and decision distance come from WMSEFST and
                        // SEFD; the fields' initializers are 300 and 10.
                        this.StopTimeWhenPastedToTheScreenEdge = Processing.GetIntXml(xmlNode, "WMSEFST", this.StopTimeWhenPastedToTheScreenEdge);

                        this.DecisionDistanceToPasteToTheScreenEdge = Processing.GetIntXml(xmlNode, "SEFD", this.DecisionDistanceToPasteToTheScreenEdge);

                        // The edge offsets use one-letter-side codes LEP, TEP, REP and BEP, in the
                        // order left, top, right, bottom.
                        this.ShiftAwayFromScreenEdgeLeft = Processing.GetIntXml(xmlNode, "LEP", this.ShiftAwayFromScreenEdgeLeft);
                        this.ShiftAwayFromScreenEdgeTop = Processing.GetIntXml(xmlNode, "TEP", this.ShiftAwayFromScreenEdgeTop);
                        this.ShiftAwayFromScreenEdgeRight = Processing.GetIntXml(xmlNode, "REP", this.ShiftAwayFromScreenEdgeRight);
                        this.ShiftAwayFromScreenEdgeBottom = Processing.GetIntXml(xmlNode, "BEP", this.ShiftAwayFromScreenEdgeBottom);

                        #endregion
                        
                        // 指定ウィンドウのみ

                        // SpecifiedWindow
                        this.SpecifiedWindow = !Processing.GetBoolXml(xmlNode, "DWSP", !this.SpecifiedWindow);//DisableWindowSpecifition


                        #region 指定ウィンドウの処理情報

                        // 処理すると指定されたウィンドウ情報を読み込み
                        xmlNode = xml.SelectSingleNode("Setting/DWIL");
                        // SpecifiedWindow has just been read from DWSP, a flag with the opposite
                        // sense: the current value is inverted going in and the result inverted
                        // coming out, so a DWSP of True gives SpecifiedWindow false. xmlNode now
                        // holds the DWIL rule list; if it is absent, no rules are added.
                        if (xmlNode != null)
                        {
                            // The foreach evaluates SelectNodes once at the start. Reassigning
                            // xmlNode inside the body to each rule's PIL child therefore does not
                            // change which DWI elements are visited.
                            foreach (System.Xml.XmlNode node in xmlNode.SelectNodes("DWI"))
                            {
                                // 指定ウィンドウ情報
                                ProcessingInformationSpecifiedWindow processingInformationSpecifiedWindow = new ProcessingInformationSpecifiedWindow();
                                // Each rule starts from a freshly constructed object, and the
                                // helpers receive that object's own values. In this layout the
                                // element is RegisterName, not RegisteredName.
                                processingInformationSpecifiedWindow.RegisteredName = Processing.GetStringXml(node, "RegisterName", processingInformationSpecifiedWindow.RegisteredName);

                                processingInformationSpecifiedWindow.TitleName = Processing.GetStringXml(node, "TitleName", processingInformationSpecifiedWindow.TitleName);

                                // TNCC and CNCC hold the two NameMatchCondition values as numbers,
                                // cast back as the main window state is.
                                processingInformationSpecifiedWindow.TitleNameMatchCondition = (NameMatchCondition)Processing.GetIntXml(node, "TNCC", (int)processingInformationSpecifiedWindow.TitleNameMatchCondition);

                                processingInformationSpecifiedWindow.ClassName = Processing.GetStringXml(node, "ClassName", processingInformationSpecifiedWindow.ClassName);

                                processingInformationSpecifiedWindow.ClassNameMatchCondition = (NameMatchCondition)Processing.GetIntXml(node, "CNCC", (int)processingInformationSpecifiedWindow.ClassNameMatchCondition);

                                processingInformationSpecifiedWindow.FileName = Processing.GetStringXml(node, "FileName", processingInformationSpecifiedWindow.FileName);

                                // FNCC and TPC are numeric as well, so any stored int becomes the
                                // corresponding enum value without a check.
                                processingInformationSpecifiedWindow.FileNameMatchCondition = (FileNameMatchCondition)Processing.GetIntXml(node, "FNCC", (int)processingInformationSpecifiedWindow.FileNameMatchCondition);

                                processingInformationSpecifiedWindow.UntitledWindowProcessCondition = (UntitledWindowProcessCondition)Processing.GetIntXml(node, "TPC", (int)processingInformationSpecifiedWindow.UntitledWindowProcessCondition);

                                // ProcessOnlyOnce
                                bool processOnlyOnce = Processing.GetBoolXml(node, "OP", false);

                                // ProcessingCanOccurAfterTheWindowClose
                                bool processingCanOccurAfterTheWindowClose = Processing.GetBoolXml(node, "PCOWWNT", false);

                                // Two stored flags collapse into one enum. OP True with PCOWWNT
                                // True gives EnableProcessingAgainWhenWindowClose; OP True alone
                                // gives ProcessOnlyOnce; OP False leaves the fresh rule's initial
                                // value whatever PCOWWNT says.
                                if (processOnlyOnce && processingCanOccurAfterTheWindowClose) processingInformationSpecifiedWindow.ProcessOnlyOnce = ProcessOnlyOnce.EnableProcessingAgainWhenWindowClose;
                                else if (processOnlyOnce) processingInformationSpecifiedWindow.ProcessOnlyOnce = ProcessOnlyOnce.ProcessOnlyOnce;

                                // CloseWindow has the same name in every layout.
                                processingInformationSpecifiedWindow.CloseWindow = Processing.GetBoolXml(node, "CloseWindow", processingInformationSpecifiedWindow.CloseWindow);

                                // Even in this numeric layout, DisplayToUseAsStandard is parsed by
                                // name. When Enum.TryParse fails it writes the enum's zero value
                                // into the field, so an unrecognised name resets it rather than
                                // keeping the initial value.
                                Enum.TryParse<DisplayToUseAsStandard>(Processing.GetStringXml(node, "DisplayToUseAsStandard", Enum.GetName(typeof(DisplayToUseAsStandard), processingInformationSpecifiedWindow.DisplayToUseAsStandard)), out processingInformationSpecifiedWindow.DisplayToUseAsStandard);

                                // PVC maps to WindowProcessingValidState.
                                processingInformationSpecifiedWindow.WindowProcessingValidState = Processing.GetBoolXml(node, "PVC", processingInformationSpecifiedWindow.WindowProcessingValidState);

                                #region 処理すると指定された処理情報

                                // xmlNode now points at this rule's item list. Selecting relative
                                // to node keeps the search inside this DWI element, so one rule's
                                // items never land in another rule.
                                xmlNode = node.SelectSingleNode("PIL");
                                if (xmlNode != null)
                                {
                                    // Each PI child becomes one ProcessingItem. An absent PIL
                                    // leaves the rule with no items but still adds the rule.
                                    foreach (System.Xml.XmlNode item_node in xmlNode.SelectNodes("PI"))
                                    {
                                        // A new item per element, so values read for one item
                                        // never carry over to the next.
                                        ProcessingItem processingItem = new ProcessingItem();

                                        processingItem.ItemName = Processing.GetStringXml(item_node, "ItemName", processingItem.ItemName);

                                        // FS stores the Forefront name; a failed parse sets the
                                        // field to Forefront's zero value.
                                        Enum.TryParse<Forefront>(Processing.GetStringXml(item_node, "FS", Enum.GetName(typeof(Forefront), processingItem.Forefront)), out processingItem.Forefront);

                                        processingItem.SpecifyTransparency = Processing.GetBoolXml(item_node, "Translucence", processingItem.SpecifyTransparency);

                                        // TV holds the transparency amount; Translucence above
                                        // holds its on/off switch.
                                        processingItem.Transparency = Processing.GetIntXml(item_node, "TV", processingItem.Transparency);


                                        // Alt, Ctrl and Shift use HK_ codes, while the Windows
                                        // flag just below is read under the long name
                                        // HotKey_Windows.
                                        processingItem.HotKey.Alt = Processing.GetBoolXml(item_node, "HK_Alt", processingItem.HotKey.Alt);
                                        processingItem.HotKey.Ctrl = Processing.GetBoolXml(item_node, "HK_Ctrl", processingItem.HotKey.Ctrl);
                                        processingItem.HotKey.Shift = Processing.GetBoolXml(item_node, "HK_Shift", processingItem.HotKey.Shift);
                                        processingItem.HotKey.Windows = Processing.GetBoolXml(item_node, "HotKey_Windows", processingItem.HotKey.Windows);

                                        // HK_KC is the key value, read as an int.
                                        processingItem.HotKey.KeyCharacter = Processing.GetIntXml(item_node, "HK_KC", processingItem.HotKey.KeyCharacter);

                                        // TWS is the target window state stored as a number and
                                        // cast to TargetWindowState.
                                        processingItem.WindowState = (TargetWindowState)Processing.GetIntXml(item_node, "TWS", (int)processingItem.WindowState);

                                        processingItem.ProcessOnlyWhenNormalWindow = Processing.GetBoolXml(item_node, "NWOP", processingItem.ProcessOnlyWhenNormalWindow);

                                        // Display is a string and keeps its long name in this
                                        // layout.
                                        processingItem.LocationAndSize.Display = Processing.GetStringXml(item_node, "Display", processingItem.LocationAndSize.Display);

                                        // X and Y are read with GetFloatXml, so fractional
                                        // positions survive.
                                        processingItem.LocationAndSize.WindowLocation.X = Processing.GetFloatXml(item_node, "X", processingItem.LocationAndSize.WindowLocation.X);
                                        processingItem.LocationAndSize.WindowLocation.Y = Processing.GetFloatXml(item_node, "Y", processingItem.LocationAndSize.WindowLocation.Y);

                                        // XJudge and YJudge are the per-axis decisions as numbers;
                                        // WJudge and HJudge below do the same for the size.
                                        processingItem.LocationAndSize.WindowXDecision = (WindowXDecision)Processing.GetIntXml(item_node, "XJudge", (int)processingItem.LocationAndSize.WindowXDecision);
                                        processingItem.LocationAndSize.WindowYDecision = (WindowYDecision)Processing.GetIntXml(item_node, "YJudge", (int)processingItem.LocationAndSize.WindowYDecision);


                                        // Width and Height here are the item's target size, not
                                        // the window's current one.
                                        processingItem.LocationAndSize.WindowSize.Width = Processing.GetFloatXml(item_node, "Width", processingItem.LocationAndSize.WindowSize.Width);
                                        processingItem.LocationAndSize.WindowSize.Height = Processing.GetFloatXml(item_node, "Height", processingItem.LocationAndSize.WindowSize.Height);

                                        processingItem.LocationAndSize.WindowWidthDecision = (WindowWidthDecision)Processing.GetIntXml(item_node, "WJudge", (int)processingItem.LocationAndSize.WindowWidthDecision);
                                        processingItem.LocationAndSize.WindowHeightDecision = (WindowHeightDecision)Processing.GetIntXml(item_node, "HJudge", (int)processingItem.LocationAndSize.WindowHeightDecision);

                                        // XSV, YSV, WSV and HSV are the four
                                        // LocationAndSizeValueType values, each cast from its
                                        // stored number.
                                        processingItem.LocationAndSize.WindowXLocationValueType = (LocationAndSizeValueType)Processing.GetIntXml(item_node, "XSV", (int)processingItem.LocationAndSize.WindowXLocationValueType);
                                        processingItem.LocationAndSize.WindowYLocationValueType = (LocationAndSizeValueType)Processing.GetIntXml(item_node, "YSV", (int)processingItem.LocationAndSize.WindowYLocationValueType);
                                        processingItem.LocationAndSize.WindowWidthValueType = (LocationAndSizeValueType)Processing.GetIntXml(item_node, "WSV", (int)processingItem.LocationAndSize.WindowWidthValueType);
                                        processingItem.LocationAndSize.WindowHeightValueType = (LocationAndSizeValueType)Processing.GetIntXml(item_node, "HSV", (int)processingItem.LocationAndSize.WindowHeightValueType);

                                        // ClientArea keeps its long name.
                                        processingItem.LocationAndSize.ClientArea = Processing.GetBoolXml(item_node, "ClientArea", processingItem.LocationAndSize.ClientArea);

                                        // AS is the item's active-state flag and the last value
                                        // read before the item is added to its rule.
                                        processingItem.ActiveState = Processing.GetBoolXml(item_node, "AS", processingItem.ActiveState);


                                        // 指定ウィンドウ情報へ
                                        processingInformationSpecifiedWindow.ProcessingItem.Add(processingItem);
                                    }
                                }

                                #endregion
                                
                                // 指定ウィンドウ情報として保管
                                this.ProcessingInformationSpecifiedWindow.Add(processingInformationSpecifiedWindow);
                            }
                        }
                        #endregion


                        #region ホットキー情報

                        // xmlNode was last pointed at some rule's PIL, so the absolute path
                        // Setting/HKIL, resolved from the document, is what brings the search back
                        // to the top level.
                        xmlNode = xml.SelectSingleNode("Setting/HKIL");
                        if (xmlNode != null)
                        {
                            // Each HKInformation element becomes one HotKeyInformation appended to
                            // this object's list.
                            foreach (System.Xml.XmlNode node in xmlNode.SelectNodes("HKInformation"))
                            {
                                // ホットキー情報
                                HotKeyInformation hotKeyInformation = new HotKeyInformation();
                                // Hot keys use RegisteredName here, while rules in this same
                                // layout used RegisterName.
                                hotKeyInformation.RegisteredName = Processing.GetStringXml(node, "RegisteredName", hotKeyInformation.RegisteredName); //RegisterName

                                // HKItem is a number cast to HotKeyItem without a range check.
                                hotKeyInformation.HotKeyItem = (HotKeyItem)Processing.GetIntXml(node, "HKItem", (int)hotKeyInformation.HotKeyItem);

                                // The hot key's position and size use the same short
                                // X/Y/Width/Height names as processing items, read as floats.
                                hotKeyInformation.LocationAndSize.WindowLocation.X = Processing.GetFloatXml(node, "X", hotKeyInformation.LocationAndSize.WindowLocation.X);
                                hotKeyInformation.LocationAndSize.WindowLocation.Y = Processing.GetFloatXml(node, "Y", hotKeyInformation.LocationAndSize.WindowLocation.Y);
                                hotKeyInformation.LocationAndSize.WindowSize.Width = Processing.GetFloatXml(node, "Width", hotKeyInformation.LocationAndSize.WindowSize.Width);
                                hotKeyInformation.LocationAndSize.WindowSize.Height = Processing.GetFloatXml(node, "Height", hotKeyInformation.LocationAndSize.WindowSize.Height);

                                // The decision codes XJudge through HJudge match the
                                // processing-item codes above.
                                hotKeyInformation.LocationAndSize.WindowXDecision = (WindowXDecision)Processing.GetIntXml(node, "XJudge", (int)hotKeyInformation.LocationAndSize.WindowXDecision);
                                hotKeyInformation.LocationAndSize.WindowYDecision = (WindowYDecision)Processing.GetIntXml(node, "YJudge", (int)hotKeyInformation.LocationAndSize.WindowYDecision);
                                hotKeyInformation.LocationAndSize.WindowWidthDecision = (WindowWidthDecision)Processing.GetIntXml(node, "WJudge", (int)hotKeyInformation.LocationAndSize.WindowWidthDecision);
                                hotKeyInformation.LocationAndSize.WindowHeightDecision = (WindowHeightDecision)Processing.GetIntXml(node, "HJudge", (int)hotKeyInformation.LocationAndSize.WindowHeightDecision);

                                // The value-type codes XSV through HSV also match, so one
                                // LocationAndSize shape serves both lists.
                                hotKeyInformation.LocationAndSize.WindowXLocationValueType = (LocationAndSizeValueType)Processing.GetIntXml(node, "XSV", (int)hotKeyInformation.LocationAndSize.WindowXLocationValueType);
                                hotKeyInformation.LocationAndSize.WindowYLocationValueType = (LocationAndSizeValueType)Processing.GetIntXml(node, "YSV", (int)hotKeyInformation.LocationAndSize.WindowYLocationValueType);
                                hotKeyInformation.LocationAndSize.WindowWidthValueType = (LocationAndSizeValueType)Processing.GetIntXml(node, "WSV", (int)hotKeyInformation.LocationAndSize.WindowWidthValueType);
                                hotKeyInformation.LocationAndSize.WindowHeightValueType = (LocationAndSizeValueType)Processing.GetIntXml(node, "HSV", (int)hotKeyInformation.LocationAndSize.WindowHeightValueType);

                                // ClientArea is read as a bool under its long name.
                                hotKeyInformation.LocationAndSize.ClientArea = Processing.GetBoolXml(node, "ClientArea", hotKeyInformation.LocationAndSize.ClientArea);


                                // Parsed by name as for rules, with the same reset to the zero
                                // value on a name TryParse rejects.
                                Enum.TryParse<DisplayToUseAsStandard>(Processing.GetStringXml(node, "DisplayToUseAsStandard", Enum.GetName(typeof(DisplayToUseAsStandard), hotKeyInformation.DisplayToUseAsStandard)), out hotKeyInformation.DisplayToUseAsStandard);

                                // Display is a plain string and is read after
                                // DisplayToUseAsStandard; the two do not depend on each other.
                                hotKeyInformation.LocationAndSize.Display = Processing.GetStringXml(node, "Display", hotKeyInformation.LocationAndSize.Display);

                                // MoveDistance maps to WindowMoveAmount.
                                hotKeyInformation.WindowMoveAmount = Processing.GetIntXml(node, "MoveDistance", hotKeyInformation.WindowMoveAmount);

                                // SCQ maps to WindowResizeAmount.
                                hotKeyInformation.WindowResizeAmount = Processing.GetIntXml(node, "SCQ", hotKeyInformation.WindowResizeAmount);

                                // Transparency already had its long name in this layout.
                                hotKeyInformation.Transparency = Processing.GetIntXml(node, "Transparency", hotKeyInformation.Transparency);

                                // Hot keys in this layout use the HK_ prefix for their
                                // combination, the same prefix as processing items, unlike the
                                // distinct HotKeyValue_ prefix in the newer layouts.
                                hotKeyInformation.HotKeyValue.Alt = Processing.GetBoolXml(node, "HK_Alt", hotKeyInformation.HotKeyValue.Alt);
                                hotKeyInformation.HotKeyValue.Ctrl = Processing.GetBoolXml(node, "HK_Ctrl", hotKeyInformation.HotKeyValue.Ctrl);
                                hotKeyInformation.HotKeyValue.Shift = Processing.GetBoolXml(node, "HK_Shift", hotKeyInformation.HotKeyValue.Shift);
                                // The Windows flag is the exception, read under its long name
                                // HotKeyValue_Windows.
                                hotKeyInformation.HotKeyValue.Windows = Processing.GetBoolXml(node, "HotKeyValue_Windows", hotKeyInformation.HotKeyValue.Windows);

                                // HK_KC holds the key value as an int.
                                hotKeyInformation.HotKeyValue.KeyCharacter = Processing.GetIntXml(node, "HK_KC", hotKeyInformation.HotKeyValue.KeyCharacter);

                                // ホットキー情報へ
                                this.HotKeyInformation.Add(hotKeyInformation);
                            }
                        }

                        #endregion
                        #endregion
                    }
                    else if(version == 1 || version == 2)
                    {
                        #region Version 1 ~ 2

                        // メイン画面の座標
                        this.CoordinateInTheMainWindow.X = Processing.GetIntXml(xmlNode, "CoordinateInTheMainWindow_X", this.CoordinateInTheMainWindow.X);
                        // From here on, element names match WriteFile's for nearly every setting.
                        // What sets this branch apart from the last one is how ProcessOnlyOnce is
                        // stored and which settings are absent, as noted where they occur.
                        this.CoordinateInTheMainWindow.Y = Processing.GetIntXml(xmlNode, "CoordinateInTheMainWindow_Y", this.CoordinateInTheMainWindow.Y);

                        // Sizes are ints read with GetIntXml, as WriteFile writes them.
                        this.MainWindowSize.Width = Processing.GetIntXml(xmlNode, "MainWindowSize_Width", this.MainWindowSize.Width);
                        this.MainWindowSize.Height = Processing.GetIntXml(xmlNode, "MainWindowSize_Height", this.MainWindowSize.Height);

                        // Enums in this layout are stored by name. TryParse in this overload is
                        // case-sensitive and also accepts numeric text, so "Maximized" and "2"
                        // both give Maximized, while "maximized" fails and sets the zero value,
                        // Normal. Passing the field as out requires it to stay a field.
                        Enum.TryParse<System.Windows.WindowState>(Processing.GetStringXml(xmlNode, "WindowStateOfTheMainWindow", Enum.GetName(typeof(System.Windows.WindowState), this.WindowStateOfTheMainWindow)), out this.WindowStateOfTheMainWindow);

                        // The add/modify window sizes now use their full names, matching
                        // WriteFile.
                        this.SpecifiedWindowAddModifyWindowSize.Width = Processing.GetIntXml(xmlNode, "SpecifiedWindowAddModifyWindowSize_Width", this.SpecifiedWindowAddModifyWindowSize.Width);
                        this.SpecifiedWindowAddModifyWindowSize.Height = Processing.GetIntXml(xmlNode, "SpecifiedWindowAddModifyWindowSize_Height", this.SpecifiedWindowAddModifyWindowSize.Height);

                        this.HotKeyAddModifyWindowSize.Width = Processing.GetIntXml(xmlNode, "HotKeyAddModifyWindowSize_Width", this.HotKeyAddModifyWindowSize.Width);
                        this.HotKeyAddModifyWindowSize.Height = Processing.GetIntXml(xmlNode, "HotKeyAddModifyWindowSize_Height", this.HotKeyAddModifyWindowSize.Height);

                        // ウィンドウ情報
                        this.WindowInformationGetItem.TitleName = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_TitleName", this.WindowInformationGetItem.TitleName);
                        // The WindowInformationGetItem flags now carry the
                        // WindowInformationGetItem_ prefix that WriteFile writes.
                        this.WindowInformationGetItem.ClassName = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_ClassName", this.WindowInformationGetItem.ClassName);

                        this.WindowInformationGetItem.FileName = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_FileName", this.WindowInformationGetItem.FileName);

                        // WindowState here is a bool flag of WindowInformationGetItem, not the
                        // main window's WindowState enum.
                        this.WindowInformationGetItem.WindowState = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_WindowState", this.WindowInformationGetItem.WindowState);

                        this.WindowInformationGetItem.X = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_X", this.WindowInformationGetItem.X);
                        this.WindowInformationGetItem.Y = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_Y", this.WindowInformationGetItem.Y);

                        this.WindowInformationGetItem.Width = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_Width", this.WindowInformationGetItem.Width);
                        this.WindowInformationGetItem.Height = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_Height", this.WindowInformationGetItem.Height);

                        this.WindowInformationGetItem.Display = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_Display", this.WindowInformationGetItem.Display);

                        // Language has the same name across all layouts.
                        this.Language = Processing.GetStringXml(xmlNode, "Language", this.Language);

                        /// ウィンドウ処理対象
                        Enum.TryParse<ProcessingWindowRange>(Processing.GetStringXml(xmlNode, "ProcessingWindowRange", Enum.GetName(typeof(ProcessingWindowRange), this.ProcessingWindowRange)), out this.ProcessingWindowRange);

                        // RegisterMultipleWindowActions is read by name. The scalar settings after
                        // it follow WriteFile's names, with the interval read from
                        // DecisionInterval.
                        this.RegisterMultipleWindowActions = Processing.GetBoolXml(xmlNode, "RegisterMultipleWindowActions", this.RegisterMultipleWindowActions);


                        // ウィンドウが移動中は処理を行わない
                        this.DoNotProcessDuringWindowMove = Processing.GetBoolXml(xmlNode, "DoNotProcessDuringWindowMove", this.DoNotProcessDuringWindowMove);

                        // 座標指定方式読み込み
                        Enum.TryParse<CoordinateSpecificationMethod>(Processing.GetStringXml(xmlNode, "CoordinateSpecificationMethod", Enum.GetName(typeof(CoordinateSpecificationMethod), this.CoordinateSpecificationMethod)), out this.CoordinateSpecificationMethod);

                        // ウインドウの判定周期
                        this.ProcessingInterval = Processing.GetIntXml(xmlNode, "DecisionInterval", this.ProcessingInterval);

                        // AutomaticallyCheckForUpdates
                        this.AutomaticallyCheckForUpdates = Processing.GetBoolXml(xmlNode, "AutomaticallyCheckForUpdates", this.AutomaticallyCheckForUpdates);

                        // CheckForUpdatesIncludingBetaVersion
                        this.CheckForUpdatesIncludingBetaVersion = Processing.GetBoolXml(xmlNode, "CheckForUpdatesIncludingBetaVersion", this.CheckForUpdatesIncludingBetaVersion);

                        // WaitTimeToProcessNextWindow
                        this.WaitTimeToProcessNextWindow = Processing.GetIntXml(xmlNode, "WaitTimeToProcessNextWindow", this.WaitTimeToProcessNextWindow);

                        // StopProcessingWhenWindowIsFullScreen
                        this.StopProcessingWhenWindowIsFullScreen = Processing.GetBoolXml(xmlNode, "StopProcessingWhenWindowIsFullScreen", this.StopProcessingWhenWindowIsFullScreen);

                        // CaseSensitiveWindowQueries
                        this.CaseSensitiveWindowQueries = Processing.GetBoolXml(xmlNode, "CaseSensitiveWindowQueries", this.CaseSensitiveWindowQueries);

                        // StopProcessingShowSpecifiedWindowAddModify
                        this.StopProcessingShowSpecifiedWindowAddModify = Processing.GetBoolXml(xmlNode, "SPSSWAM", this.StopProcessingShowSpecifiedWindowAddModify);

                        #region 貼り付け補助情報

                        // The paste-assist switches each have their own long-named element in this
                        // layout.
                        this.MoveThePastePosition = Processing.GetBoolXml(xmlNode, "MoveThePastePosition", this.MoveThePastePosition);

                        this.Magnet = Processing.GetBoolXml(xmlNode, "Magnet", this.Magnet);

                        this.PasteToTheEdgeOfScreen = Processing.GetBoolXml(xmlNode, "PasteToTheEdgeOfScreen", this.PasteToTheEdgeOfScreen);

                        // PasteIntoAnotherWindow keeps the name it had in the oldest layout.
                        this.PasteIntoAnotherWindow = Processing.GetBoolXml(xmlNode, "PasteIntoAnotherWindow", this.PasteIntoAnotherWindow);

                        // The key-release option for pasting is read as a bool.
                        this.PressAndHoldTheKeyWhilePasting = Processing.GetBoolXml(xmlNode, "PressAndHoldTheKeyWhilePasting", this.PressAndHoldTheKeyWhilePasting);

                        // The stop time and decision distance are ints; their initializers are 300
                        // and 10.
                        this.StopTimeWhenPastedToTheScreenEdge = Processing.GetIntXml(xmlNode, "StopTimeWhenPastedToTheScreenEdge", this.StopTimeWhenPastedToTheScreenEdge);

                        this.DecisionDistanceToPasteToTheScreenEdge = Processing.GetIntXml(xmlNode, "DecisionDistanceToPasteToTheScreenEdge", this.DecisionDistanceToPasteToTheScreenEdge);

                        // The four edge offsets are read under their full names, in the order
                        // left, top, right, bottom.
                        this.ShiftAwayFromScreenEdgeLeft = Processing.GetIntXml(xmlNode, "ShiftAwayFromScreenEdgeLeft", this.ShiftAwayFromScreenEdgeLeft);
                        this.ShiftAwayFromScreenEdgeTop = Processing.GetIntXml(xmlNode, "ShiftAwayFromScreenEdgeTop", this.ShiftAwayFromScreenEdgeTop);
                        this.ShiftAwayFromScreenEdgeRight = Processing.GetIntXml(xmlNode, "ShiftAwayFromScreenEdgeRight", this.ShiftAwayFromScreenEdgeRight);
                        this.ShiftAwayFromScreenEdgeBottom = Processing.GetIntXml(xmlNode, "ShiftAwayFromScreenEdgeBottom", this.ShiftAwayFromScreenEdgeBottom);

                        #endregion

                        // 指定ウィンドウのみ

                        // SpecifiedWindow
                        this.SpecifiedWindow = Processing.GetBoolXml(xmlNode, "SpecifiedWindow", this.SpecifiedWindow);

                        #region 指定ウィンドウの処理情報

                        // 処理すると指定されたウィンドウ情報を読み込み
                        xmlNode = xml.SelectSingleNode("Setting/ProcessingInformationSpecifiedWindowList");

                        // SpecifiedWindow, read just above, now has its direct meaning with no
                        // inversion. xmlNode is reassigned to the rule list by its long name, and
                        // an absent list leaves the rule collection as it was.
                        if (xmlNode != null)
                        {
                            // The foreach captures the node list before the body reassigns xmlNode
                            // to child lists, so every rule element is still visited.
                            foreach (System.Xml.XmlNode node in xmlNode.SelectNodes("ProcessingInformationSpecifiedWindow"))
                            {
                                // 指定ウィンドウ情報
                                ProcessingInformationSpecifiedWindow processingInformationSpecifiedWindow = new ProcessingInformationSpecifiedWindow();
                                // Rules in this layout store RegisteredName, the same name
                                // WriteFile uses.
                                processingInformationSpecifiedWindow.RegisteredName = Processing.GetStringXml(node, "RegisteredName", processingInformationSpecifiedWindow.RegisteredName);

                                processingInformationSpecifiedWindow.TitleName = Processing.GetStringXml(node, "TitleName", processingInformationSpecifiedWindow.TitleName);

                                // Match conditions are parsed by name. A name TryParse rejects
                                // sets NameMatchCondition's zero value rather than keeping the
                                // fresh rule's value.
                                Enum.TryParse<NameMatchCondition>(Processing.GetStringXml(node, "TitleNameMatchCondition", Enum.GetName(typeof(NameMatchCondition), processingInformationSpecifiedWindow.TitleNameMatchCondition)), out processingInformationSpecifiedWindow.TitleNameMatchCondition);

                                processingInformationSpecifiedWindow.ClassName = Processing.GetStringXml(node, "ClassName", processingInformationSpecifiedWindow.ClassName);

                                Enum.TryParse<NameMatchCondition>(Processing.GetStringXml(node, "ClassNameMatchCondition", Enum.GetName(typeof(NameMatchCondition), processingInformationSpecifiedWindow.ClassNameMatchCondition)), out processingInformationSpecifiedWindow.ClassNameMatchCondition);

                                processingInformationSpecifiedWindow.FileName = Processing.GetStringXml(node, "FileName", processingInformationSpecifiedWindow.FileName);

                                // FileNameMatchCondition and UntitledWindowProcessCondition follow
                                // the same parse-by-name rule.
                                Enum.TryParse<FileNameMatchCondition>(Processing.GetStringXml(node, "FileNameMatchCondition", Enum.GetName(typeof(FileNameMatchCondition), processingInformationSpecifiedWindow.FileNameMatchCondition)), out processingInformationSpecifiedWindow.FileNameMatchCondition);

                                Enum.TryParse<UntitledWindowProcessCondition>(Processing.GetStringXml(node, "UntitledWindowProcessCondition", Enum.GetName(typeof(UntitledWindowProcessCondition), processingInformationSpecifiedWindow.UntitledWindowProcessCondition)), out processingInformationSpecifiedWindow.UntitledWindowProcessCondition);

                                // ProcessOnlyOnce
                                bool processOnlyOnce = Processing.GetBoolXml(node, "ProcessOnlyOnce", false);

                                // ProcessingCanOccurAfterTheWindowClose
                                bool processingCanOccurAfterTheWindowClose = Processing.GetBoolXml(node, "ReleaseProcessOnlyOnceWindowClose", false);

                                // This is the same two-flag combination as the oldest layout, read
                                // from ProcessOnlyOnce and ReleaseProcessOnlyOnceWindowClose. For
                                // example, True with False gives ProcessOnlyOnce.ProcessOnlyOnce,
                                // and False with either value leaves the initial value.
                                if (processOnlyOnce && processingCanOccurAfterTheWindowClose) processingInformationSpecifiedWindow.ProcessOnlyOnce = ProcessOnlyOnce.EnableProcessingAgainWhenWindowClose;
                                else if (processOnlyOnce) processingInformationSpecifiedWindow.ProcessOnlyOnce = ProcessOnlyOnce.ProcessOnlyOnce;

                                // This layout has no NumberOfTimesNotToProcessingFirst, so that
                                // member keeps the fresh rule's value.
                                processingInformationSpecifiedWindow.CloseWindow = Processing.GetBoolXml(node, "CloseWindow", processingInformationSpecifiedWindow.CloseWindow);

                                // DisplayToUseAsStandard is parsed by name.
                                Enum.TryParse<DisplayToUseAsStandard>(Processing.GetStringXml(node, "DisplayToUseAsStandard", Enum.GetName(typeof(DisplayToUseAsStandard), processingInformationSpecifiedWindow.DisplayToUseAsStandard)), out processingInformationSpecifiedWindow.DisplayToUseAsStandard);

                                // WindowProcessingValidState is read under its full name.
                                processingInformationSpecifiedWindow.WindowProcessingValidState = Processing.GetBoolXml(node, "WindowProcessingValidState", processingInformationSpecifiedWindow.WindowProcessingValidState);

                                #region 処理すると指定された処理情報

                                // Selecting relative to node keeps each rule's items with that
                                // rule, as in the oldest layout.
                                xmlNode = node.SelectSingleNode("ProcessingItemList");
                                if (xmlNode != null)
                                {
                                    // Each ProcessingItem element becomes one item in this rule's
                                    // list.
                                    foreach (System.Xml.XmlNode item_node in xmlNode.SelectNodes("ProcessingItem"))
                                    {
                                        // Each item starts fresh from its constructor.
                                        ProcessingItem processingItem = new ProcessingItem();

                                        processingItem.ItemName = Processing.GetStringXml(item_node, "ItemName", processingItem.ItemName);

                                        // Forefront is read by its full element name.
                                        Enum.TryParse<Forefront>(Processing.GetStringXml(item_node, "Forefront", Enum.GetName(typeof(Forefront), processingItem.Forefront)), out processingItem.Forefront);

                                        processingItem.SpecifyTransparency = Processing.GetBoolXml(item_node, "SpecifyTransparency", processingItem.SpecifyTransparency);

                                        // Transparency is read as an int amount.
                                        processingItem.Transparency = Processing.GetIntXml(item_node, "Transparency", processingItem.Transparency);


                                        // Processing items use the HotKey_ prefix for all four
                                        // modifiers in this layout.
                                        processingItem.HotKey.Alt = Processing.GetBoolXml(item_node, "HotKey_Alt", processingItem.HotKey.Alt);
                                        processingItem.HotKey.Ctrl = Processing.GetBoolXml(item_node, "HotKey_Ctrl", processingItem.HotKey.Ctrl);
                                        processingItem.HotKey.Shift = Processing.GetBoolXml(item_node, "HotKey_Shift", processingItem.HotKey.Shift);
                                        processingItem.HotKey.Windows = Processing.GetBoolXml(item_node, "HotKey_Windows", processingItem.HotKey.Windows);

                                        // KeyCharacter is read as an int.
                                        processingItem.HotKey.KeyCharacter = Processing.GetIntXml(item_node, "HotKey_KeyCharacter", processingItem.HotKey.KeyCharacter);

                                        // TargetWindowState is parsed by name from the WindowState
                                        // element.
                                        Enum.TryParse<TargetWindowState>(Processing.GetStringXml(item_node, "WindowState", Enum.GetName(typeof(TargetWindowState), processingItem.WindowState)), out processingItem.WindowState);

                                        processingItem.ProcessOnlyWhenNormalWindow = Processing.GetBoolXml(item_node, "ProcessOnlyWhenNormalWindow", processingItem.ProcessOnlyWhenNormalWindow);

                                        // Display is read as a string.
                                        processingItem.LocationAndSize.Display = Processing.GetStringXml(item_node, "Display", processingItem.LocationAndSize.Display);

                                        // WindowLocation_X and _Y are read as floats.
                                        processingItem.LocationAndSize.WindowLocation.X = Processing.GetFloatXml(item_node, "WindowLocation_X", processingItem.LocationAndSize.WindowLocation.X);
                                        processingItem.LocationAndSize.WindowLocation.Y = Processing.GetFloatXml(item_node, "WindowLocation_Y", processingItem.LocationAndSize.WindowLocation.Y);

                                        // The X decision is parsed by name; a rejected name sets
                                        // WindowXDecision's zero value.
                                        Enum.TryParse<WindowXDecision>(Processing.GetStringXml(item_node, "WindowXDecision", Enum.GetName(typeof(WindowXDecision), processingItem.LocationAndSize.WindowXDecision)), out processingItem.LocationAndSize.WindowXDecision);

                                        // The Y decision follows the same rule with its own enum.
                                        Enum.TryParse<WindowYDecision>(Processing.GetStringXml(item_node, "WindowYDecision", Enum.GetName(typeof(WindowYDecision), processingItem.LocationAndSize.WindowYDecision)), out processingItem.LocationAndSize.WindowYDecision);


                                        // WindowSize_Width and _Height are read as floats.
                                        processingItem.LocationAndSize.WindowSize.Width = Processing.GetFloatXml(item_node, "WindowSize_Width", processingItem.LocationAndSize.WindowSize.Width);
                                        processingItem.LocationAndSize.WindowSize.Height = Processing.GetFloatXml(item_node, "WindowSize_Height", processingItem.LocationAndSize.WindowSize.Height);

                                        // The width and height decisions are separate enums, each
                                        // parsed by name.
                                        Enum.TryParse<WindowWidthDecision>(Processing.GetStringXml(item_node, "WindowWidthDecision", Enum.GetName(typeof(WindowWidthDecision), processingItem.LocationAndSize.WindowWidthDecision)), out processingItem.LocationAndSize.WindowWidthDecision);
                                        Enum.TryParse<WindowHeightDecision>(Processing.GetStringXml(item_node, "WindowHeightDecision", Enum.GetName(typeof(WindowHeightDecision), processingItem.LocationAndSize.WindowHeightDecision)), out processingItem.LocationAndSize.WindowHeightDecision);

                                        // The four value types share LocationAndSizeValueType but
                                        // are parsed independently.
                                        Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(item_node, "WindowXLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), processingItem.LocationAndSize.WindowXLocationValueType)), out processingItem.LocationAndSize.WindowXLocationValueType);
                                        Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(item_node, "WindowYLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), processingItem.LocationAndSize.WindowYLocationValueType)), out processingItem.LocationAndSize.WindowYLocationValueType);
                                        Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(item_node, "WindowWidthValueType", Enum.GetName(typeof(LocationAndSizeValueType), processingItem.LocationAndSize.WindowWidthValueType)), out processingItem.LocationAndSize.WindowWidthValueType);
                                        Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(item_node, "WindowHeightValueType", Enum.GetName(typeof(LocationAndSizeValueType), processingItem.LocationAndSize.WindowHeightValueType)), out processingItem.LocationAndSize.WindowHeightValueType);

                                        // ClientArea is a bool.
                                        processingItem.LocationAndSize.ClientArea = Processing.GetBoolXml(item_node, "ClientArea", processingItem.LocationAndSize.ClientArea);

                                        // ActiveState is the last value read for an item.
                                        processingItem.ActiveState = Processing.GetBoolXml(item_node, "ActiveState", processingItem.ActiveState);


                                        // 指定ウィンドウ情報へ
                                        processingInformationSpecifiedWindow.ProcessingItem.Add(processingItem);
                                    }
                                }

                                // Size exclusions first appear in this layout; the oldest branch
                                // reads no such list, so rules loaded through it have none.
                                xmlNode = node.SelectSingleNode("DoNotProcessSizeList");
                                if (xmlNode != null)
                                {
                                    // Each DoNotProcessSize child becomes one size entry, so
                                    // duplicate entries in the file produce duplicate sizes in the
                                    // list.
                                    foreach (System.Xml.XmlNode item_node in xmlNode.SelectNodes("DoNotProcessSize"))
                                    {
                                        // A default System.Windows.Size has Width and Height 0,
                                        // and those are the values the helpers receive. Size is a
                                        // struct, so Add stores a copy of the filled-in local.
                                        System.Windows.Size size = new System.Windows.Size();

                                        // Read as doubles, matching System.Windows.Size's
                                        // components.
                                        size.Width = Processing.GetDoubleXml(item_node, "Width", size.Width);
                                        size.Height = Processing.GetDoubleXml(item_node, "Height", size.Height);

                                        // The copy is appended to this rule's list in document
                                        // order.
                                        processingInformationSpecifiedWindow.DoNotProcessSize.Add(size);
                                    }
                                }

                                // Title exclusions are also new in this layout.
                                xmlNode = node.SelectSingleNode("TitleNameNotIncludeList");
                                if (xmlNode != null)
                                {
                                    // Each TitleNameNotInclude wrapper yields one string entry.
                                    foreach (System.Xml.XmlNode item_node in xmlNode.SelectNodes("TitleNameNotInclude"))
                                    {
                                        // An empty string is passed as the last argument for each
                                        // String child. Every wrapper adds one entry, so
                                        // duplicates in the file become duplicate entries.
                                        processingInformationSpecifiedWindow.TitleNameNotInclude.Add(Processing.GetStringXml(item_node, "String", ""));
                                    }
                                }


                                #endregion

                                // 指定ウィンドウ情報として保管
                                this.ProcessingInformationSpecifiedWindow.Add(processingInformationSpecifiedWindow);
                            }
                        }
                        #endregion

                        #region ホットキー情報

                        // The absolute path returns the lookup to the top level after the rule
                        // loop left xmlNode at a child list.
                        xmlNode = xml.SelectSingleNode("Setting/HotKeyInformationList");
                        if (xmlNode != null)
                        {
                            // Each HotKeyInformation element becomes one entry appended to this
                            // object's list.
                            foreach (System.Xml.XmlNode node in xmlNode.SelectNodes("HotKeyInformation"))
                            {
                                // ホットキー情報
                                HotKeyInformation hotKeyInformation = new HotKeyInformation();
                                // RegisteredName matches the rule list's name in this layout.
                                hotKeyInformation.RegisteredName = Processing.GetStringXml(node, "RegisteredName", hotKeyInformation.RegisteredName); //RegisterName

                                // HotKeyItem is parsed by name.
                                Enum.TryParse<HotKeyItem>(Processing.GetStringXml(node, "HotKeyItem", Enum.GetName(typeof(HotKeyItem), hotKeyInformation.HotKeyItem)), out hotKeyInformation.HotKeyItem);


                                // The hot key's location and size use the WindowLocation_ and
                                // WindowSize_ names and are read as floats.
                                hotKeyInformation.LocationAndSize.WindowLocation.X = Processing.GetFloatXml(node, "WindowLocation_X", hotKeyInformation.LocationAndSize.WindowLocation.X);
                                hotKeyInformation.LocationAndSize.WindowLocation.Y = Processing.GetFloatXml(node, "WindowLocation_Y", hotKeyInformation.LocationAndSize.WindowLocation.Y);
                                hotKeyInformation.LocationAndSize.WindowSize.Width = Processing.GetFloatXml(node, "WindowSize_Width", hotKeyInformation.LocationAndSize.WindowSize.Width);
                                hotKeyInformation.LocationAndSize.WindowSize.Height = Processing.GetFloatXml(node, "WindowSize_Height", hotKeyInformation.LocationAndSize.WindowSize.Height);


                                // The four decisions are each parsed by name.
                                Enum.TryParse<WindowXDecision>(Processing.GetStringXml(node, "WindowXDecision", Enum.GetName(typeof(WindowXDecision), hotKeyInformation.LocationAndSize.WindowXDecision)), out hotKeyInformation.LocationAndSize.WindowXDecision);
                                Enum.TryParse<WindowYDecision>(Processing.GetStringXml(node, "WindowYDecision", Enum.GetName(typeof(WindowYDecision), hotKeyInformation.LocationAndSize.WindowYDecision)), out hotKeyInformation.LocationAndSize.WindowYDecision);
                                Enum.TryParse<WindowWidthDecision>(Processing.GetStringXml(node, "WindowWidthDecision", Enum.GetName(typeof(WindowWidthDecision), hotKeyInformation.LocationAndSize.WindowWidthDecision)), out hotKeyInformation.LocationAndSize.WindowWidthDecision);
                                Enum.TryParse<WindowHeightDecision>(Processing.GetStringXml(node, "WindowHeightDecision", Enum.GetName(typeof(WindowHeightDecision), hotKeyInformation.LocationAndSize.WindowHeightDecision)), out hotKeyInformation.LocationAndSize.WindowHeightDecision);

                                // The four value types are parsed by name.
                                Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(node, "WindowXLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), hotKeyInformation.LocationAndSize.WindowXLocationValueType)), out hotKeyInformation.LocationAndSize.WindowXLocationValueType);
                                Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(node, "WindowYLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), hotKeyInformation.LocationAndSize.WindowYLocationValueType)), out hotKeyInformation.LocationAndSize.WindowYLocationValueType);
                                Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(node, "WindowWidthValueType", Enum.GetName(typeof(LocationAndSizeValueType), hotKeyInformation.LocationAndSize.WindowWidthValueType)), out hotKeyInformation.LocationAndSize.WindowWidthValueType);
                                Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(node, "WindowHeightValueType", Enum.GetName(typeof(LocationAndSizeValueType), hotKeyInformation.LocationAndSize.WindowHeightValueType)), out hotKeyInformation.LocationAndSize.WindowHeightValueType);

                                // ClientArea is a bool.
                                hotKeyInformation.LocationAndSize.ClientArea = Processing.GetBoolXml(node, "ClientArea", hotKeyInformation.LocationAndSize.ClientArea);


                                // DisplayToUseAsStandard belongs to the hot key itself rather than
                                // to its LocationAndSize.
                                Enum.TryParse<DisplayToUseAsStandard>(Processing.GetStringXml(node, "DisplayToUseAsStandard", Enum.GetName(typeof(DisplayToUseAsStandard), hotKeyInformation.DisplayToUseAsStandard)), out hotKeyInformation.DisplayToUseAsStandard);

                                // Display, the move and resize amounts and Transparency follow,
                                // read with their full names.
                                hotKeyInformation.LocationAndSize.Display = Processing.GetStringXml(node, "Display", hotKeyInformation.LocationAndSize.Display);
                                hotKeyInformation.WindowMoveAmount = Processing.GetIntXml(node, "WindowMoveAmount", hotKeyInformation.WindowMoveAmount);
                                hotKeyInformation.WindowResizeAmount = Processing.GetIntXml(node, "WindowResizeAmount", hotKeyInformation.WindowResizeAmount);

                                // Transparency is read as an int.
                                hotKeyInformation.Transparency = Processing.GetIntXml(node, "Transparency", hotKeyInformation.Transparency);


                                // Hot keys use the HotKeyValue_ prefix for all four modifiers,
                                // while processing items use HotKey_.
                                hotKeyInformation.HotKeyValue.Alt = Processing.GetBoolXml(node, "HotKeyValue_Alt", hotKeyInformation.HotKeyValue.Alt);
                                hotKeyInformation.HotKeyValue.Ctrl = Processing.GetBoolXml(node, "HotKeyValue_Ctrl", hotKeyInformation.HotKeyValue.Ctrl);
                                hotKeyInformation.HotKeyValue.Shift = Processing.GetBoolXml(node, "HotKeyValue_Shift", hotKeyInformation.HotKeyValue.Shift);
                                hotKeyInformation.HotKeyValue.Windows = Processing.GetBoolXml(node, "HotKeyValue_Windows", hotKeyInformation.HotKeyValue.Windows);

                                // KeyCharacter is read as an int.
                                hotKeyInformation.HotKeyValue.KeyCharacter = Processing.GetIntXml(node, "HotKeyValue_KeyCharacter", hotKeyInformation.HotKeyValue.KeyCharacter);

                                // ホットキー情報へ
                                this.HotKeyInformation.Add(hotKeyInformation);
                            }
                        }

                        #endregion
                        #endregion
                    }
                    else
                    {
                        #region Version 3 ~

                        // メイン画面の座標
                        this.CoordinateInTheMainWindow.X = Processing.GetIntXml(xmlNode, "CoordinateInTheMainWindow_X", this.CoordinateInTheMainWindow.X);
                        // This branch mirrors WriteFile: each name read here is one WriteFile
                        // writes, so a new setting needs a matching line in both places.
                        this.CoordinateInTheMainWindow.Y = Processing.GetIntXml(xmlNode, "CoordinateInTheMainWindow_Y", this.CoordinateInTheMainWindow.Y);

                        // The main window's size components are ints.
                        this.MainWindowSize.Width = Processing.GetIntXml(xmlNode, "MainWindowSize_Width", this.MainWindowSize.Width);
                        this.MainWindowSize.Height = Processing.GetIntXml(xmlNode, "MainWindowSize_Height", this.MainWindowSize.Height);

                        // Parsed by name; as with every TryParse here, a rejected name sets the
                        // zero value, Normal.
                        Enum.TryParse<System.Windows.WindowState>(Processing.GetStringXml(xmlNode, "WindowStateOfTheMainWindow", Enum.GetName(typeof(System.Windows.WindowState), this.WindowStateOfTheMainWindow)), out this.WindowStateOfTheMainWindow);

                        // The add/modify window sizes are read as ints under their full names.
                        this.SpecifiedWindowAddModifyWindowSize.Width = Processing.GetIntXml(xmlNode, "SpecifiedWindowAddModifyWindowSize_Width", this.SpecifiedWindowAddModifyWindowSize.Width);
                        this.SpecifiedWindowAddModifyWindowSize.Height = Processing.GetIntXml(xmlNode, "SpecifiedWindowAddModifyWindowSize_Height", this.SpecifiedWindowAddModifyWindowSize.Height);

                        // These names have been the same in every layout.
                        this.HotKeyAddModifyWindowSize.Width = Processing.GetIntXml(xmlNode, "HotKeyAddModifyWindowSize_Width", this.HotKeyAddModifyWindowSize.Width);
                        this.HotKeyAddModifyWindowSize.Height = Processing.GetIntXml(xmlNode, "HotKeyAddModifyWindowSize_Height", this.HotKeyAddModifyWindowSize.Height);

                        // ウィンドウ情報
                        this.WindowInformationGetItem.TitleName = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_TitleName", this.WindowInformationGetItem.TitleName);
                        // The WindowInformationGetItem flags are read under their prefixed names.
                        this.WindowInformationGetItem.ClassName = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_ClassName", this.WindowInformationGetItem.ClassName);

                        this.WindowInformationGetItem.FileName = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_FileName", this.WindowInformationGetItem.FileName);

                        // This is the WindowState flag of WindowInformationGetItem, a bool.
                        this.WindowInformationGetItem.WindowState = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_WindowState", this.WindowInformationGetItem.WindowState);

                        // The position flags X and Y are separate bools.
                        this.WindowInformationGetItem.X = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_X", this.WindowInformationGetItem.X);
                        this.WindowInformationGetItem.Y = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_Y", this.WindowInformationGetItem.Y);

                        // The size flags Width and Height are separate bools.
                        this.WindowInformationGetItem.Width = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_Width", this.WindowInformationGetItem.Width);
                        this.WindowInformationGetItem.Height = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_Height", this.WindowInformationGetItem.Height);

                        // The Display flag is the last of the WindowInformationGetItem group.
                        this.WindowInformationGetItem.Display = Processing.GetBoolXml(xmlNode, "WindowInformationGetItem_Display", this.WindowInformationGetItem.Display);

                        // Language is read as a string.
                        this.Language = Processing.GetStringXml(xmlNode, "Language", this.Language);

                        // ウィンドウ処理対象
                        Enum.TryParse<ProcessingWindowRange>(Processing.GetStringXml(xmlNode, "ProcessingWindowRange", Enum.GetName(typeof(ProcessingWindowRange), this.ProcessingWindowRange)), out this.ProcessingWindowRange);

                        // RegisterMultipleWindowActions is read by name. The following scalars
                        // match WriteFile's names exactly, including DecisionInterval for
                        // ProcessingInterval and the full
                        // StopProcessingShowSpecifiedWindowAddModify name.
                        this.RegisterMultipleWindowActions = Processing.GetBoolXml(xmlNode, "RegisterMultipleWindowActions", this.RegisterMultipleWindowActions);


                        // ウィンドウが移動中は処理を行わない
                        this.DoNotProcessDuringWindowMove = Processing.GetBoolXml(xmlNode, "DoNotProcessDuringWindowMove", this.DoNotProcessDuringWindowMove);

                        // 座標指定方式読み込み
                        Enum.TryParse<CoordinateSpecificationMethod>(Processing.GetStringXml(xmlNode, "CoordinateSpecificationMethod", Enum.GetName(typeof(CoordinateSpecificationMethod), this.CoordinateSpecificationMethod)), out this.CoordinateSpecificationMethod);

                        // ウインドウの判定周期
                        this.ProcessingInterval = Processing.GetIntXml(xmlNode, "DecisionInterval", this.ProcessingInterval);

                        // AutomaticallyCheckForUpdates
                        this.AutomaticallyCheckForUpdates = Processing.GetBoolXml(xmlNode, "AutomaticallyCheckForUpdates", this.AutomaticallyCheckForUpdates);

                        // CheckForUpdatesIncludingBetaVersion
                        this.CheckForUpdatesIncludingBetaVersion = Processing.GetBoolXml(xmlNode, "CheckForUpdatesIncludingBetaVersion", this.CheckForUpdatesIncludingBetaVersion);

                        // WaitTimeToProcessNextWindow
                        this.WaitTimeToProcessNextWindow = Processing.GetIntXml(xmlNode, "WaitTimeToProcessNextWindow", this.WaitTimeToProcessNextWindow);

                        // StopProcessingWhenWindowIsFullScreen
                        this.StopProcessingWhenWindowIsFullScreen = Processing.GetBoolXml(xmlNode, "StopProcessingWhenWindowIsFullScreen", this.StopProcessingWhenWindowIsFullScreen);

                        // CaseSensitiveWindowQueries
                        this.CaseSensitiveWindowQueries = Processing.GetBoolXml(xmlNode, "CaseSensitiveWindowQueries", this.CaseSensitiveWindowQueries);

                        // StopProcessingShowSpecifiedWindowAddModify
                        this.StopProcessingShowSpecifiedWindowAddModify = Processing.GetBoolXml(xmlNode, "StopProcessingShowSpecifiedWindowAddModify", this.StopProcessingShowSpecifiedWindowAddModify);

                        #region 貼り付け補助情報

                        // The paste-assist switches are read by their full names.
                        this.MoveThePastePosition = Processing.GetBoolXml(xmlNode, "MoveThePastePosition", this.MoveThePastePosition);

                        this.Magnet = Processing.GetBoolXml(xmlNode, "Magnet", this.Magnet);

                        this.PasteToTheEdgeOfScreen = Processing.GetBoolXml(xmlNode, "PasteToTheEdgeOfScreen", this.PasteToTheEdgeOfScreen);

                        // PasteIntoAnotherWindow is read as a bool.
                        this.PasteIntoAnotherWindow = Processing.GetBoolXml(xmlNode, "PasteIntoAnotherWindow", this.PasteIntoAnotherWindow);

                        this.PressAndHoldTheKeyWhilePasting = Processing.GetBoolXml(xmlNode, "PressAndHoldTheKeyWhilePasting", this.PressAndHoldTheKeyWhilePasting);

                        // The stop time and decision distance are read as ints.
                        this.StopTimeWhenPastedToTheScreenEdge = Processing.GetIntXml(xmlNode, "StopTimeWhenPastedToTheScreenEdge", this.StopTimeWhenPastedToTheScreenEdge);

                        this.DecisionDistanceToPasteToTheScreenEdge = Processing.GetIntXml(xmlNode, "DecisionDistanceToPasteToTheScreenEdge", this.DecisionDistanceToPasteToTheScreenEdge);

                        // The edge offsets are read as ints, one per side.
                        this.ShiftAwayFromScreenEdgeLeft = Processing.GetIntXml(xmlNode, "ShiftAwayFromScreenEdgeLeft", this.ShiftAwayFromScreenEdgeLeft);
                        this.ShiftAwayFromScreenEdgeTop = Processing.GetIntXml(xmlNode, "ShiftAwayFromScreenEdgeTop", this.ShiftAwayFromScreenEdgeTop);
                        this.ShiftAwayFromScreenEdgeRight = Processing.GetIntXml(xmlNode, "ShiftAwayFromScreenEdgeRight", this.ShiftAwayFromScreenEdgeRight);
                        this.ShiftAwayFromScreenEdgeBottom = Processing.GetIntXml(xmlNode, "ShiftAwayFromScreenEdgeBottom", this.ShiftAwayFromScreenEdgeBottom);

                        #endregion

                        // 指定ウィンドウのみ

                        // SpecifiedWindow
                        this.SpecifiedWindow = Processing.GetBoolXml(xmlNode, "SpecifiedWindow", this.SpecifiedWindow);

                        #region 指定ウィンドウの処理情報

                        // 処理すると指定されたウィンドウ情報を読み込み
                        xmlNode = xml.SelectSingleNode("Setting/ProcessingInformationSpecifiedWindowList");

                        // SpecifiedWindow has just been read with its direct meaning. xmlNode now
                        // holds the rule list, and an absent list adds no rules.
                        if (xmlNode != null)
                        {
                            // The node list is fixed when the loop starts, so the reassignments of
                            // xmlNode below do not affect which rules are visited.
                            foreach (System.Xml.XmlNode node in xmlNode.SelectNodes("ProcessingInformationSpecifiedWindow"))
                            {
                                // 指定ウィンドウ情報
                                ProcessingInformationSpecifiedWindow processingInformationSpecifiedWindow = new ProcessingInformationSpecifiedWindow();
                                // Each rule is built from a fresh object and appended after all
                                // its parts are read.
                                processingInformationSpecifiedWindow.RegisteredName = Processing.GetStringXml(node, "RegisteredName", processingInformationSpecifiedWindow.RegisteredName);

                                processingInformationSpecifiedWindow.TitleName = Processing.GetStringXml(node, "TitleName", processingInformationSpecifiedWindow.TitleName);

                                // Title and class match conditions are parsed by name.
                                Enum.TryParse<NameMatchCondition>(Processing.GetStringXml(node, "TitleNameMatchCondition", Enum.GetName(typeof(NameMatchCondition), processingInformationSpecifiedWindow.TitleNameMatchCondition)), out processingInformationSpecifiedWindow.TitleNameMatchCondition);

                                processingInformationSpecifiedWindow.ClassName = Processing.GetStringXml(node, "ClassName", processingInformationSpecifiedWindow.ClassName);

                                Enum.TryParse<NameMatchCondition>(Processing.GetStringXml(node, "ClassNameMatchCondition", Enum.GetName(typeof(NameMatchCondition), processingInformationSpecifiedWindow.ClassNameMatchCondition)), out processingInformationSpecifiedWindow.ClassNameMatchCondition);

                                processingInformationSpecifiedWindow.FileName = Processing.GetStringXml(node, "FileName", processingInformationSpecifiedWindow.FileName);

                                // The file-name and untitled-window conditions are parsed by name.
                                Enum.TryParse<FileNameMatchCondition>(Processing.GetStringXml(node, "FileNameMatchCondition", Enum.GetName(typeof(FileNameMatchCondition), processingInformationSpecifiedWindow.FileNameMatchCondition)), out processingInformationSpecifiedWindow.FileNameMatchCondition);

                                Enum.TryParse<UntitledWindowProcessCondition>(Processing.GetStringXml(node, "UntitledWindowProcessCondition", Enum.GetName(typeof(UntitledWindowProcessCondition), processingInformationSpecifiedWindow.UntitledWindowProcessCondition)), out processingInformationSpecifiedWindow.UntitledWindowProcessCondition);

                                // ProcessOnlyOnce
                                Enum.TryParse<ProcessOnlyOnce>(Processing.GetStringXml(node, "ProcessOnlyOnce", Enum.GetName(typeof(ProcessOnlyOnce), processingInformationSpecifiedWindow.ProcessOnlyOnce)), out processingInformationSpecifiedWindow.ProcessOnlyOnce);

                                // ProcessOnlyOnce, just above, is parsed here as one enum name, so
                                // the two-flag combination of the earlier layouts no longer
                                // applies. A name TryParse rejects sets the enum's zero value.
                                processingInformationSpecifiedWindow.CloseWindow = Processing.GetBoolXml(node, "CloseWindow", processingInformationSpecifiedWindow.CloseWindow);

                                // Read only in this branch, matching WriteFile; rules loaded
                                // through older layouts keep the constructor's value.
                                processingInformationSpecifiedWindow.NumberOfTimesNotToProcessingFirst = Processing.GetIntXml(node, "NumberOfTimesNotToProcessingFirst", processingInformationSpecifiedWindow.NumberOfTimesNotToProcessingFirst);

                                // DisplayToUseAsStandard is parsed by name.
                                Enum.TryParse<DisplayToUseAsStandard>(Processing.GetStringXml(node, "DisplayToUseAsStandard", Enum.GetName(typeof(DisplayToUseAsStandard), processingInformationSpecifiedWindow.DisplayToUseAsStandard)), out processingInformationSpecifiedWindow.DisplayToUseAsStandard);

                                // WindowProcessingValidState is read as a bool.
                                processingInformationSpecifiedWindow.WindowProcessingValidState = Processing.GetBoolXml(node, "WindowProcessingValidState", processingInformationSpecifiedWindow.WindowProcessingValidState);

                                #region 処理すると指定された処理情報

                                // The relative selection keeps this rule's items separate from
                                // other rules.
                                xmlNode = node.SelectSingleNode("ProcessingItemList");
                                if (xmlNode != null)
                                {
                                    // Each ProcessingItem child becomes one item.
                                    foreach (System.Xml.XmlNode item_node in xmlNode.SelectNodes("ProcessingItem"))
                                    {
                                        // Each item starts from its constructor's values.
                                        ProcessingItem processingItem = new ProcessingItem();

                                        processingItem.ItemName = Processing.GetStringXml(item_node, "ItemName", processingItem.ItemName);

                                        // Forefront is parsed by name.
                                        Enum.TryParse<Forefront>(Processing.GetStringXml(item_node, "Forefront", Enum.GetName(typeof(Forefront), processingItem.Forefront)), out processingItem.Forefront);

                                        processingItem.SpecifyTransparency = Processing.GetBoolXml(item_node, "SpecifyTransparency", processingItem.SpecifyTransparency);

                                        // Transparency is read as an int.
                                        processingItem.Transparency = Processing.GetIntXml(item_node, "Transparency", processingItem.Transparency);


                                        // The HotKey_ prefix is used for processing items.
                                        processingItem.HotKey.Alt = Processing.GetBoolXml(item_node, "HotKey_Alt", processingItem.HotKey.Alt);
                                        processingItem.HotKey.Ctrl = Processing.GetBoolXml(item_node, "HotKey_Ctrl", processingItem.HotKey.Ctrl);
                                        processingItem.HotKey.Shift = Processing.GetBoolXml(item_node, "HotKey_Shift", processingItem.HotKey.Shift);
                                        processingItem.HotKey.Windows = Processing.GetBoolXml(item_node, "HotKey_Windows", processingItem.HotKey.Windows);

                                        // KeyCharacter is read as an int.
                                        processingItem.HotKey.KeyCharacter = Processing.GetIntXml(item_node, "HotKey_KeyCharacter", processingItem.HotKey.KeyCharacter);

                                        // TargetWindowState is parsed by name.
                                        Enum.TryParse<TargetWindowState>(Processing.GetStringXml(item_node, "WindowState", Enum.GetName(typeof(TargetWindowState), processingItem.WindowState)), out processingItem.WindowState);

                                        processingItem.ProcessOnlyWhenNormalWindow = Processing.GetBoolXml(item_node, "ProcessOnlyWhenNormalWindow", processingItem.ProcessOnlyWhenNormalWindow);

                                        // Display is read as a string.
                                        processingItem.LocationAndSize.Display = Processing.GetStringXml(item_node, "Display", processingItem.LocationAndSize.Display);

                                        // The location is read as floats.
                                        processingItem.LocationAndSize.WindowLocation.X = Processing.GetFloatXml(item_node, "WindowLocation_X", processingItem.LocationAndSize.WindowLocation.X);
                                        processingItem.LocationAndSize.WindowLocation.Y = Processing.GetFloatXml(item_node, "WindowLocation_Y", processingItem.LocationAndSize.WindowLocation.Y);

                                        // The X decision is parsed by name.
                                        Enum.TryParse<WindowXDecision>(Processing.GetStringXml(item_node, "WindowXDecision", Enum.GetName(typeof(WindowXDecision), processingItem.LocationAndSize.WindowXDecision)), out processingItem.LocationAndSize.WindowXDecision);

                                        // The Y decision is parsed by name.
                                        Enum.TryParse<WindowYDecision>(Processing.GetStringXml(item_node, "WindowYDecision", Enum.GetName(typeof(WindowYDecision), processingItem.LocationAndSize.WindowYDecision)), out processingItem.LocationAndSize.WindowYDecision);


                                        // The size is read as floats.
                                        processingItem.LocationAndSize.WindowSize.Width = Processing.GetFloatXml(item_node, "WindowSize_Width", processingItem.LocationAndSize.WindowSize.Width);
                                        processingItem.LocationAndSize.WindowSize.Height = Processing.GetFloatXml(item_node, "WindowSize_Height", processingItem.LocationAndSize.WindowSize.Height);

                                        // The width and height decisions are parsed by name.
                                        Enum.TryParse<WindowWidthDecision>(Processing.GetStringXml(item_node, "WindowWidthDecision", Enum.GetName(typeof(WindowWidthDecision), processingItem.LocationAndSize.WindowWidthDecision)), out processingItem.LocationAndSize.WindowWidthDecision);
                                        Enum.TryParse<WindowHeightDecision>(Processing.GetStringXml(item_node, "WindowHeightDecision", Enum.GetName(typeof(WindowHeightDecision), processingItem.LocationAndSize.WindowHeightDecision)), out processingItem.LocationAndSize.WindowHeightDecision);

                                        // The four value types are parsed independently.
                                        Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(item_node, "WindowXLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), processingItem.LocationAndSize.WindowXLocationValueType)), out processingItem.LocationAndSize.WindowXLocationValueType);
                                        Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(item_node, "WindowYLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), processingItem.LocationAndSize.WindowYLocationValueType)), out processingItem.LocationAndSize.WindowYLocationValueType);
                                        Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(item_node, "WindowWidthValueType", Enum.GetName(typeof(LocationAndSizeValueType), processingItem.LocationAndSize.WindowWidthValueType)), out processingItem.LocationAndSize.WindowWidthValueType);
                                        Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(item_node, "WindowHeightValueType", Enum.GetName(typeof(LocationAndSizeValueType), processingItem.LocationAndSize.WindowHeightValueType)), out processingItem.LocationAndSize.WindowHeightValueType);

                                        // ClientArea is a bool.
                                        processingItem.LocationAndSize.ClientArea = Processing.GetBoolXml(item_node, "ClientArea", processingItem.LocationAndSize.ClientArea);

                                        // ActiveState is read last.
                                        processingItem.ActiveState = Processing.GetBoolXml(item_node, "ActiveState", processingItem.ActiveState);


                                        // 指定ウィンドウ情報へ
                                        processingInformationSpecifiedWindow.ProcessingItem.Add(processingItem);
                                    }
                                }

                                // Size exclusions are read per rule.
                                xmlNode = node.SelectSingleNode("DoNotProcessSizeList");
                                if (xmlNode != null)
                                {
                                    foreach (System.Xml.XmlNode item_node in xmlNode.SelectNodes("DoNotProcessSize"))
                                    {
                                        // Starts from a zero size, which is then filled in and
                                        // copied into the list.
                                        System.Windows.Size size = new System.Windows.Size();

                                        // Read as doubles.
                                        size.Width = Processing.GetDoubleXml(item_node, "Width", size.Width);
                                        size.Height = Processing.GetDoubleXml(item_node, "Height", size.Height);

                                        processingInformationSpecifiedWindow.DoNotProcessSize.Add(size);
                                    }
                                }

                                // Title exclusions are read per rule.
                                xmlNode = node.SelectSingleNode("TitleNameNotIncludeList");
                                if (xmlNode != null)
                                {
                                    foreach (System.Xml.XmlNode item_node in xmlNode.SelectNodes("TitleNameNotInclude"))
                                    {
                                        // One entry per wrapper, with an empty string as the last
                                        // argument.
                                        processingInformationSpecifiedWindow.TitleNameNotInclude.Add(Processing.GetStringXml(item_node, "String", ""));
                                    }
                                }


                                #endregion

                                // 指定ウィンドウ情報として保管
                                this.ProcessingInformationSpecifiedWindow.Add(processingInformationSpecifiedWindow);
                            }
                        }
                        #endregion

                        #region ホットキー情報

                        // The absolute path brings the lookup back to the root's hot key list.
                        xmlNode = xml.SelectSingleNode("Setting/HotKeyInformationList");
                        if (xmlNode != null)
                        {
                            // Each HotKeyInformation element becomes one entry.
                            foreach (System.Xml.XmlNode node in xmlNode.SelectNodes("HotKeyInformation"))
                            {
                                // ホットキー情報
                                HotKeyInformation hotKeyInformation = new HotKeyInformation();
                                // RegisteredName is read as a string.
                                hotKeyInformation.RegisteredName = Processing.GetStringXml(node, "RegisteredName", hotKeyInformation.RegisteredName);

                                // HotKeyItem is parsed by name.
                                Enum.TryParse<HotKeyItem>(Processing.GetStringXml(node, "HotKeyItem", Enum.GetName(typeof(HotKeyItem), hotKeyInformation.HotKeyItem)), out hotKeyInformation.HotKeyItem);


                                // Location and size are read as floats.
                                hotKeyInformation.LocationAndSize.WindowLocation.X = Processing.GetFloatXml(node, "WindowLocation_X", hotKeyInformation.LocationAndSize.WindowLocation.X);
                                hotKeyInformation.LocationAndSize.WindowLocation.Y = Processing.GetFloatXml(node, "WindowLocation_Y", hotKeyInformation.LocationAndSize.WindowLocation.Y);
                                hotKeyInformation.LocationAndSize.WindowSize.Width = Processing.GetFloatXml(node, "WindowSize_Width", hotKeyInformation.LocationAndSize.WindowSize.Width);
                                hotKeyInformation.LocationAndSize.WindowSize.Height = Processing.GetFloatXml(node, "WindowSize_Height", hotKeyInformation.LocationAndSize.WindowSize.Height);


                                // The decisions are parsed by name.
                                Enum.TryParse<WindowXDecision>(Processing.GetStringXml(node, "WindowXDecision", Enum.GetName(typeof(WindowXDecision), hotKeyInformation.LocationAndSize.WindowXDecision)), out hotKeyInformation.LocationAndSize.WindowXDecision);
                                Enum.TryParse<WindowYDecision>(Processing.GetStringXml(node, "WindowYDecision", Enum.GetName(typeof(WindowYDecision), hotKeyInformation.LocationAndSize.WindowYDecision)), out hotKeyInformation.LocationAndSize.WindowYDecision);
                                Enum.TryParse<WindowWidthDecision>(Processing.GetStringXml(node, "WindowWidthDecision", Enum.GetName(typeof(WindowWidthDecision), hotKeyInformation.LocationAndSize.WindowWidthDecision)), out hotKeyInformation.LocationAndSize.WindowWidthDecision);
                                Enum.TryParse<WindowHeightDecision>(Processing.GetStringXml(node, "WindowHeightDecision", Enum.GetName(typeof(WindowHeightDecision), hotKeyInformation.LocationAndSize.WindowHeightDecision)), out hotKeyInformation.LocationAndSize.WindowHeightDecision);

                                // The value types are parsed by name.
                                Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(node, "WindowXLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), hotKeyInformation.LocationAndSize.WindowXLocationValueType)), out hotKeyInformation.LocationAndSize.WindowXLocationValueType);
                                Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(node, "WindowYLocationValueType", Enum.GetName(typeof(LocationAndSizeValueType), hotKeyInformation.LocationAndSize.WindowYLocationValueType)), out hotKeyInformation.LocationAndSize.WindowYLocationValueType);
                                Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(node, "WindowWidthValueType", Enum.GetName(typeof(LocationAndSizeValueType), hotKeyInformation.LocationAndSize.WindowWidthValueType)), out hotKeyInformation.LocationAndSize.WindowWidthValueType);
                                Enum.TryParse<LocationAndSizeValueType>(Processing.GetStringXml(node, "WindowHeightValueType", Enum.GetName(typeof(LocationAndSizeValueType), hotKeyInformation.LocationAndSize.WindowHeightValueType)), out hotKeyInformation.LocationAndSize.WindowHeightValueType);

                                // ClientArea is a bool.
                                hotKeyInformation.LocationAndSize.ClientArea = Processing.GetBoolXml(node, "ClientArea", hotKeyInformation.LocationAndSize.ClientArea);


                                // DisplayToUseAsStandard is parsed by name.
                                Enum.TryParse<DisplayToUseAsStandard>(Processing.GetStringXml(node, "DisplayToUseAsStandard", Enum.GetName(typeof(DisplayToUseAsStandard), hotKeyInformation.DisplayToUseAsStandard)), out hotKeyInformation.DisplayToUseAsStandard);

                                // Display and the move and resize amounts are read under their
                                // full names.
                                hotKeyInformation.LocationAndSize.Display = Processing.GetStringXml(node, "Display", hotKeyInformation.LocationAndSize.Display);
                                hotKeyInformation.WindowMoveAmount = Processing.GetIntXml(node, "WindowMoveAmount", hotKeyInformation.WindowMoveAmount);
                                hotKeyInformation.WindowResizeAmount = Processing.GetIntXml(node, "WindowResizeAmount", hotKeyInformation.WindowResizeAmount);

                                // Transparency is an int.
                                hotKeyInformation.Transparency = Processing.GetIntXml(node, "Transparency", hotKeyInformation.Transparency);


                                // The HotKeyValue_ prefix is used for hot keys.
                                hotKeyInformation.HotKeyValue.Alt = Processing.GetBoolXml(node, "HotKeyValue_Alt", hotKeyInformation.HotKeyValue.Alt);
                                hotKeyInformation.HotKeyValue.Ctrl = Processing.GetBoolXml(node, "HotKeyValue_Ctrl", hotKeyInformation.HotKeyValue.Ctrl);
                                hotKeyInformation.HotKeyValue.Shift = Processing.GetBoolXml(node, "HotKeyValue_Shift", hotKeyInformation.HotKeyValue.Shift);
                                hotKeyInformation.HotKeyValue.Windows = Processing.GetBoolXml(node, "HotKeyValue_Windows", hotKeyInformation.HotKeyValue.Windows);

                                // KeyCharacter is read as an int.
                                hotKeyInformation.HotKeyValue.KeyCharacter = Processing.GetIntXml(node, "HotKeyValue_KeyCharacter", hotKeyInformation.HotKeyValue.KeyCharacter);

                                // ホットキー情報へ
                                this.HotKeyInformation.Add(hotKeyInformation);
                            }
                        }

                        #endregion
                        #endregion
                    }
                        // Reached only when the root Setting element was found and the chosen
                        // branch finished without throwing; all three branches end here.
                        return true;
                }
            }
            catch
            {
            }

            // Reached when the root is not named Setting or after any exception. In the exception
            // case, fields and list entries assigned before the failure stay in place.
            return false;
        }
    }
}

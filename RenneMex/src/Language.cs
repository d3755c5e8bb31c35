using System.Reflection;
using System.Xml;

namespace RenneMex.Source
{
    /// <summary>
    /// 言語 (Language/&lt;言語名&gt;.xml から読み込む)
    /// </summary>
    public class Language
    {
        /// <summary>
        /// 確認
        /// </summary>
        public string Confirm = "";

        /// <summary>
        /// エラーが発生しました。
        /// </summary>
        public string ErrorOccurred = "";

        /// <summary>
        /// 画面の文字列
        /// </summary>
        public LanguageWindow LanguageWindow = new();

        /// <summary>
        /// 言語ファイルを読み込む (読み込めない時は例外)
        /// </summary>
        /// <param name="path">言語ファイルのパス</param>
        public void ReadFile(string path)
        {
            // A new document is created on each call; nothing from an earlier read is kept in it.
            XmlDocument xml = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched, so loading a language
            // file cannot make XmlDocument open other files or URIs.
            xml.XmlResolver = null;
            // A missing file or malformed XML throws here. Nothing in this method catches it, so
            // the caller must handle it.
            xml.Load(path);

            // The root must be a Language element; otherwise this throws before any field is
            // assigned, so the object keeps its earlier strings.
            XmlNode xmlNode = xml.SelectSingleNode("Language") ?? throw new XmlException("No Language element: " + path);
            this.Confirm = Processing.GetStringXml(xmlNode, "Confirm", this.Confirm);
            this.ErrorOccurred = Processing.GetStringXml(xmlNode, "ErrorOccurred", this.ErrorOccurred);

            // 画面の文字列 (フィールド名の要素)
            xmlNode = xml.SelectSingleNode("Language/LanguageWindow");
            // The LanguageWindow section is optional. When it is absent, every screen string keeps
            // its current value.
            if (xmlNode != null)
            {
                // Every public field of LanguageWindow is read from a child element with exactly
                // the field's name. Adding a string field needs no change here, but renaming one
                // changes the element it reads. The (string) cast below throws for any non-string
                // public field, which makes the whole read fail.
                foreach (FieldInfo field in typeof(LanguageWindow).GetFields())
                {
                    // The existing LanguageWindow object is changed in place rather than replaced,
                    // so any code holding a reference to it sees the new strings. Each field's
                    // current value is passed as the third argument. A second ReadFile call
                    // therefore starts from the strings left by the first.
                    field.SetValue(this.LanguageWindow, Processing.GetStringXml(xmlNode, field.Name, (string)field.GetValue(this.LanguageWindow)));
                }
            }
        }
    }

    /// <summary>
    /// 画面の文字列
    /// </summary>
    public class LanguageWindow
    {
        /// <summary>
        /// 有効
        /// </summary>
        public string Active = "";

        /// <summary>
        /// アクティブウィンドウのみ
        /// </summary>
        public string ActiveWindowOnly = "";

        /// <summary>
        /// 追加
        /// </summary>
        public string Add = "";

        /// <summary>
        /// 項目を追加
        /// </summary>
        public string AddItem = "";

        /// <summary>
        /// 追加しました。
        /// </summary>
        public string Added = "";

        /// <summary>
        /// 全てのウィンドウ
        /// </summary>
        public string AllWindow = "";

        /// <summary>
        /// 削除しますか？
        /// </summary>
        public string AllowDelete = "";

        /// <summary>
        /// 最前面表示を解除
        /// </summary>
        public string AlwaysCancelForefront = "";

        /// <summary>
        /// 常に最前面に表示
        /// </summary>
        public string AlwaysForefront = "";

        /// <summary>
        /// 常に最前面表示/解除
        /// </summary>
        public string AlwaysShowOrCancelOnTop = "";

        /// <summary>
        /// 移動量
        /// </summary>
        public string AmountOfMovement = "";

        /// <summary>
        /// 起動時に更新を確認する
        /// </summary>
        public string AutomaticallyCheckForUpdatesWhenRun = "";

        /// <summary>
        /// 後方一致
        /// </summary>
        public string BackwardMatch = "";

        /// <summary>
        /// 下
        /// </summary>
        public string Bottom = "";

        /// <summary>
        /// 下端
        /// </summary>
        public string BottomEdge = "";

        /// <summary>
        /// 指定ウィンドウを一括実行
        /// </summary>
        public string BulkExecutionOfSpecifiedWindow = "";

        /// <summary>
        /// キャンセル
        /// </summary>
        public string Cancel = "";

        /// <summary>
        /// ウィンドウ名とクラス名の大文字と小文字を区別する
        /// </summary>
        public string CaseSensitiveWindowQueries = "";

        /// <summary>
        /// ベータ版を含めて更新を確認する
        /// </summary>
        public string CheckForUpdatesIncludingBetaVersion = "";

        /// <summary>
        /// クラス名
        /// </summary>
        public string ClassName = "";

        /// <summary>
        /// クライアント領域
        /// </summary>
        public string ClientArea = "";

        /// <summary>
        /// ウィンドウを閉じる
        /// </summary>
        public string CloseWindow = "";

        /// <summary>
        /// 処理しない条件
        /// </summary>
        public string ConditionsThatDoNotProcess = "";

        /// <summary>
        /// 座標指定
        /// </summary>
        public string CoordinateSpecification = "";

        /// <summary>
        /// 座標指定方法
        /// </summary>
        public string CoordinateSpecificationMethod = "";

        /// <summary>
        /// コピー
        /// </summary>
        public string Copy = "";

        /// <summary>
        /// 削除
        /// </summary>
        public string Delete = "";

        /// <summary>
        /// 項目を削除
        /// </summary>
        public string DeleteItem = "";

        /// <summary>
        /// 削除しました。
        /// </summary>
        public string Deleted = "";

        /// <summary>
        /// ディスプレイ
        /// </summary>
        public string Display = "";

        /// <summary>
        /// ディスプレイ座標
        /// </summary>
        public string DisplayCoordinates = "";

        /// <summary>
        /// 基準にするディスプレイ
        /// </summary>
        public string DisplayToUseAsStandard = "";

        /// <summary>
        /// ウィンドウがあるディスプレイ
        /// </summary>
        public string DisplayWithWindow = "";

        /// <summary>
        /// 変更しない
        /// </summary>
        public string DoNotChange = "";

        /// <summary>
        /// パスを含めない
        /// </summary>
        public string DoNotIncludePath = "";

        /// <summary>
        /// タイトルのないウィンドウは処理しない
        /// </summary>
        public string DoNotProcessUntitledWindow = "";

        /// <summary>
        /// 指定しない
        /// </summary>
        public string DoNotSpecify = "";

        /// <summary>
        /// ウィンドウが閉じたら再度処理する
        /// </summary>
        public string EnableProcessingAgainWhenWindowClose = "";

        /// <summary>
        /// 完全一致
        /// </summary>
        public string ExactMatch = "";

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName = "";

        /// <summary>
        /// ファイル選択
        /// </summary>
        public string FileSelection = "";

        /// <summary>
        /// 最前面
        /// </summary>
        public string Forefront = "";

        /// <summary>
        /// 前方一致
        /// </summary>
        public string ForwardMatch = "";

        /// <summary>
        /// 全般
        /// </summary>
        public string General = "";

        /// <summary>
        /// 項目のウィンドウ情報のみ取得
        /// </summary>
        public string GetItemWindowInformationOnly = "";

        /// <summary>
        /// ウィンドウ情報取得
        /// </summary>
        public string GetWindowInformation = "";

        /// <summary>
        /// グローバル座標
        /// </summary>
        public string GlobalCoordinates = "";

        /// <summary>
        /// 高さ
        /// </summary>
        public string Height = "";

        /// <summary>
        /// 高さ指定
        /// </summary>
        public string HeightSpecification = "";

        /// <summary>
        /// マウスの左ボタンを押したままカーソルをウィンドウへ移動して離すと選択します。
        /// </summary>
        public string HoldDownMouseCursorMoveToSelectWindow = "";

        /// <summary>
        /// ホットキー
        /// </summary>
        public string HotKey = "";

        /// <summary>
        /// 選択したホットキーの処理は、「選択」ボタンでウィンドウを選んで試せます。
        /// </summary>
        public string HotkeyExplanation = "";

        /// <summary>
        /// パスを含める
        /// </summary>
        public string IncludePath = "";

        /// <summary>
        /// 高さを増減
        /// </summary>
        public string IncreaseDecreaseHeight = "";

        /// <summary>
        /// 幅を増減
        /// </summary>
        public string IncreaseDecreaseWidth = "";

        /// <summary>
        /// 幅と高さを増減
        /// </summary>
        public string IncreaseDecreaseWidthAndHeight = "";

        /// <summary>
        /// 取得する情報
        /// </summary>
        public string InformationToRetrieve = "";

        /// <summary>
        /// 項目
        /// </summary>
        public string Item = "";

        /// <summary>
        /// 項目を変更
        /// </summary>
        public string ItemModification = "";

        /// <summary>
        /// 項目名
        /// </summary>
        public string ItemName = "";

        /// <summary>
        /// 言語
        /// </summary>
        public string Language = "";

        /// <summary>
        /// 左
        /// </summary>
        public string Left = "";

        /// <summary>
        /// 左端
        /// </summary>
        public string LeftEdge = "";

        /// <summary>
        /// 位置とサイズ
        /// </summary>
        public string LocationAndSize = "";

        /// <summary>
        /// 最大化
        /// </summary>
        public string Maximize = "";

        /// <summary>
        /// 中央
        /// </summary>
        public string Middle = "";

        /// <summary>
        /// 最小化
        /// </summary>
        public string Minimize = "";

        /// <summary>
        /// 変更しました。
        /// </summary>
        public string Modified = "";

        /// <summary>
        /// 変更
        /// </summary>
        public string Modify = "";

        /// <summary>
        /// 下へ移動
        /// </summary>
        public string MoveDown = "";

        /// <summary>
        /// 貼り付け位置を移動
        /// </summary>
        public string MoveThePastePosition = "";

        /// <summary>
        /// 指定したディスプレイへ移動
        /// </summary>
        public string MoveToSpecifiedDisplay = "";

        /// <summary>
        /// 上へ移動
        /// </summary>
        public string MoveUp = "";

        /// <summary>
        /// X座標とY座標を移動
        /// </summary>
        public string MoveXAndYCoordinate = "";

        /// <summary>
        /// X座標を移動
        /// </summary>
        public string MoveXCoordinate = "";

        /// <summary>
        /// Y座標を移動
        /// </summary>
        public string MoveYCoordinate = "";

        /// <summary>
        /// 項目名が入力されていません。
        /// </summary>
        public string NoItemNameHasBeenEntered = "";

        /// <summary>
        /// 通常の権限で実行しますか？ (「いいえ」は管理者権限で実行)
        /// </summary>
        public string NormalExecution = "";

        /// <summary>
        /// 通常のウィンドウ
        /// </summary>
        public string NormalWindow = "";

        /// <summary>
        /// 最初に処理しない回数
        /// </summary>
        public string NumberOfTimesNotToProcessingFirst = "";

        /// <summary>
        /// 指定したディスプレイのみ
        /// </summary>
        public string OnlySpecifiedDisplay = "";

        /// <summary>
        /// その他
        /// </summary>
        public string Other = "";

        /// <summary>
        /// 部分一致
        /// </summary>
        public string PartialMatch = "";

        /// <summary>
        /// パーセント
        /// </summary>
        public string Percent = "";

        /// <summary>
        /// ピクセル
        /// </summary>
        public string Pixel = "";

        /// <summary>
        /// 1度だけ処理する
        /// </summary>
        public string ProcessOnlyOnce = "";

        /// <summary>
        /// タイトルのないウィンドウのみ処理する
        /// </summary>
        public string ProcessOnlyUntitledWindow = "";

        /// <summary>
        /// 通常のウィンドウの時のみ処理する
        /// </summary>
        public string ProcessOnlyWhenNormalWindow = "";

        /// <summary>
        /// 処理間隔 (ミリ秒)
        /// </summary>
        public string ProcessingInterval = "";

        /// <summary>
        /// 指定ウィンドウのアクティブウィンドウのみ処理
        /// </summary>
        public string ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow = "";

        /// <summary>
        /// 処理の種類
        /// </summary>
        public string ProcessingType = "";

        /// <summary>
        /// 処理するウィンドウの範囲
        /// </summary>
        public string ProcessingWindowRange = "";

        /// <summary>
        /// 複数のウィンドウ処理を登録する
        /// </summary>
        public string RegisterMultipleWindowActions = "";

        /// <summary>
        /// 登録名
        /// </summary>
        public string RegisteredName = "";

        /// <summary>
        /// 右
        /// </summary>
        public string Right = "";

        /// <summary>
        /// 右端
        /// </summary>
        public string RightEdge = "";

        /// <summary>
        /// Windows 起動時に実行
        /// </summary>
        public string RunAtWindowsStartup = "";

        /// <summary>
        /// Windows 起動時に実行 (管理者権限)
        /// </summary>
        public string RunAtWindowsStartupAdministrator = "";

        /// <summary>
        /// 選択
        /// </summary>
        public string Select = "";

        /// <summary>
        /// 選択しました。
        /// </summary>
        public string SelectionComplete = "";

        /// <summary>
        /// サイズ
        /// </summary>
        public string Size = "";

        /// <summary>
        /// サイズの変更量
        /// </summary>
        public string SizeChangeAmount = "";

        /// <summary>
        /// 指定ウィンドウ
        /// </summary>
        public string SpecifiedWindow = "";

        /// <summary>
        /// 透明度を指定/解除
        /// </summary>
        public string SpecifyCancelTransparency = "";

        /// <summary>
        /// 位置とサイズを指定
        /// </summary>
        public string SpecifyLocationAndSize = "";

        /// <summary>
        /// 透明度を指定
        /// </summary>
        public string SpecifyTransparency = "";

        /// <summary>
        /// 指定ウィンドウの処理を開始/停止
        /// </summary>
        public string StartStopSpecifiedWindowProcessing = "";

        /// <summary>
        /// 追加/変更画面の表示中は処理を停止する
        /// </summary>
        public string StopProcessingShowAddModify = "";

        /// <summary>
        /// ウィンドウが全画面の時は処理を停止する
        /// </summary>
        public string StopProcessingWhenWindowIsFullScreen = "";

        /// <summary>
        /// ウィンドウの移動中は処理を停止する
        /// </summary>
        public string StopProcessingWhileMovingWindow = "";

        /// <summary>
        /// 重複する項目があります。
        /// </summary>
        public string ThereAreDuplicateItems = "";

        /// <summary>
        /// 登録名が重複しています。
        /// </summary>
        public string ThereIsADuplicateItemInTheRegistrationName = "";

        /// <summary>
        /// 最新バージョンがあります。
        /// </summary>
        public string ThereIsTheLatestVersion = "";

        /// <summary>
        /// タイトル名
        /// </summary>
        public string TitleName = "";

        /// <summary>
        /// タイトル名に含まない文字列
        /// </summary>
        public string TitleNameExclusionString = "";

        /// <summary>
        /// 上
        /// </summary>
        public string Top = "";

        /// <summary>
        /// 上端
        /// </summary>
        public string TopEdge = "";

        /// <summary>
        /// 翻訳者: -
        /// </summary>
        public string Translators = "";

        /// <summary>
        /// 透明度
        /// </summary>
        public string Transparency = "";

        /// <summary>
        /// タイトルのないウィンドウの条件
        /// </summary>
        public string UntitledWindowConditions = "";

        /// <summary>
        /// 次のウィンドウを処理するまでの待ち時間 (ミリ秒)
        /// </summary>
        public string WaitTimeToProcessNextWindow = "";

        /// <summary>
        /// OKを押してから5秒後にアクティブなウィンドウの情報を取得します。
        /// </summary>
        public string WaitingTimeToRetrieveInformation = "";

        /// <summary>
        /// ウェブサイト
        /// </summary>
        public string Website = "";

        /// <summary>
        /// 幅
        /// </summary>
        public string Width = "";

        /// <summary>
        /// 幅指定
        /// </summary>
        public string WidthSpecification = "";

        /// <summary>
        /// ウィンドウを決定
        /// </summary>
        public string WindowDecide = "";

        /// <summary>
        /// ウィンドウの状態
        /// </summary>
        public string WindowState = "";

        /// <summary>
        /// X
        /// </summary>
        public string X = "";

        /// <summary>
        /// Y
        /// </summary>
        public string Y = "";

        /// <summary>
        /// マグネット
        /// </summary>
        public string Magnet = "";

        /// <summary>
        /// 画面の端に貼り付ける
        /// </summary>
        public string PasteToTheEdgeOfScreen = "";

        /// <summary>
        /// 別のウィンドウに貼り付ける
        /// </summary>
        public string PasteIntoAnotherWindow = "";

        /// <summary>
        /// 貼り付け中にキーを押して離すと貼り付けを終了する
        /// </summary>
        public string PressAndHoldTheKeyWhilePasting = "";

        /// <summary>
        /// 貼り付けた時に止める時間 (ミリ秒)
        /// </summary>
        public string StopTimeWhenPastedToTheScreenEdge = "";

        /// <summary>
        /// 貼り付ける距離 (ピクセル)
        /// </summary>
        public string DecisionDistanceToPasteToTheScreenEdge = "";

        /// <summary>
        /// 設定
        /// </summary>
        public string Setting = "";
    }
}

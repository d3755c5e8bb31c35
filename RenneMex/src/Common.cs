namespace RenneMex.Source
{
    /// <summary>
    /// 共通の定数
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// アプリケーション名
        /// </summary>
        public const string ApplicationName = "RenneMex";

        /// <summary>
        /// 設定ファイル名 (実行ファイルのフォルダー)
        /// </summary>
        public const string SettingFileName = "Setting.xml";

        /// <summary>
        /// 言語ファイルのフォルダー名 (実行ファイルのフォルダー内)
        /// </summary>
        public const string LanguageFolderName = "Language";

        /// <summary>
        /// クラス名の最大長
        /// </summary>
        public const int ClassNameMaxLength = 256;

        /// <summary>
        /// パーセント指定の最小値
        /// </summary>
        public const int PercentMinimize = 0;

        /// <summary>
        /// パーセント指定の最大値
        /// </summary>
        public const int PercentMaximize = 100;

        /// <summary>
        /// ピクセル指定の最小値
        /// </summary>
        public const int PixelMinimize = -99999;

        /// <summary>
        /// ピクセル指定の最大値
        /// </summary>
        public const int PixelMaximize = 99999;

        /// <summary>
        /// ウィンドウが画面全体となっているかを確認する間隔 (秒)
        /// </summary>
        public const int TimerFullScreenStopSecond = 1;

        /// <summary>
        /// スタートアップ (Run キー) の登録名
        /// </summary>
        public const string StartupRegistrationName = ApplicationName;

        /// <summary>
        /// タスク スケジューラに登録するプログラム (実行ファイルのフォルダー)
        /// </summary>
        public const string TaskSchedulerProcessExecutable = "RenneMex_TaskScheduler.exe";

        /// <summary>
        /// タスクを作成する引数
        /// </summary>
        public const string CreateTask = RenneMex_TaskScheduler.TaskSchedulerProcessing.CreateTask;

        /// <summary>
        /// タスクを削除する引数
        /// </summary>
        public const string DeleteTask = RenneMex_TaskScheduler.TaskSchedulerProcessing.DeleteTask;

        /// <summary>
        /// ウェブサイトの URL (製品のサイトはここでは不明のため、仮のホスト rennemex.example)
        /// </summary>
        public const string WebsiteURL = "https://rennemex.example/";

        /// <summary>
        /// 更新履歴の URL
        /// </summary>
        public const string UpdateHistoryURL = WebsiteURL + "UpdateHistory.txt";

        /// <summary>
        /// バージョン情報の URL (1 行目はリリース版、2 行目はベータ版)
        /// </summary>
        public const string CheckForUpdateURL = WebsiteURL + "Version.txt";
    }
}

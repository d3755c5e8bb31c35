using System;
using System.IO;

namespace RenneMex.Source
{
    /// <summary>
    /// 処理イベントの引数
    /// </summary>
    public class ProcessingEventArgs : EventArgs
    {
        /// <summary>
        /// 処理イベントの種類
        /// </summary>
        public ProcessingEventValue ProcessingEventValue;
    }

    /// <summary>
    /// アプリケーションのデータ (設定、言語、実行時の状態)
    /// </summary>
    public class ApplicationData
    {
        /// <summary>
        /// 処理イベントのハンドラー
        /// </summary>
        public delegate void ProcessingEventHandler(object sender, ProcessingEventArgs e);

        /// <summary>
        /// 処理イベント
        /// </summary>
        public event ProcessingEventHandler ProcessingEvent;

        /// <summary>
        /// 設定
        /// </summary>
        public Setting Setting = new();

        /// <summary>
        /// 言語
        /// </summary>
        public Language Language = new();

        /// <summary>
        /// ホットキーを登録するウィンドウのハンドル
        /// </summary>
        public IntPtr HotKeyMessageWindowHwnd;

        /// <summary>
        /// ウィンドウが画面全体となっているため処理を停止中か
        /// </summary>
        public bool WindowIsStopOnFullScreen;

        /// <summary>
        /// 設定ファイルのパス (実行ファイルのフォルダー)
        /// </summary>
        private static string SettingFilePath => Processing.GetApplicationPath() + "\\" + Common.SettingFileName;

        /// <summary>
        /// 処理イベントを発生
        /// </summary>
        /// <param name="processing_event_value">処理イベントの種類</param>
        public void DoProcessingEvent(ProcessingEventValue processing_event_value)
        {
            // Does nothing when no handler is subscribed; each call creates new arguments.
            ProcessingEvent?.Invoke(this, new ProcessingEventArgs() { ProcessingEventValue = processing_event_value });
        }

        /// <summary>
        /// 設定を読み込む (ファイルがない時は既定値のまま)
        /// </summary>
        public void ReadSetting()
        {
            // With no file, Setting keeps its default values.
            if (File.Exists(SettingFilePath))
            {
                Setting.ReadFile(SettingFilePath);
            }
        }

        /// <summary>
        /// 設定を書き込む
        /// </summary>
        /// <returns>書き込めた時 true</returns>
        public bool WriteSetting()
        {
            // The path is rebuilt on each call from the executable's folder.
            return Setting.WriteFile(SettingFilePath);
        }

        /// <summary>
        /// 言語ファイルを読み込む (読み込めない時は例外、言語は変更しない)
        /// </summary>
        /// <param name="language_name">言語名 (null: 設定の言語)</param>
        public void ReadLanguage(string language_name)
        {
            // Reading into a new object and assigning only after ReadFile returns means an
            // exception leaves the current Language unchanged.
            Language language = new();
            // A null name falls back to Setting.Language; e.g. "English" reads <executable
            // folder>\Language\English.xml.
            language.ReadFile(Processing.GetApplicationPath() + "\\" + Common.LanguageFolderName + "\\" + (language_name ?? Setting.Language) + ".xml");
            Language = language;
        }
    }
}

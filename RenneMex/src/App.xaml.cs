using System.Threading.Tasks;
using System.Windows;
using EvbeRix.SyteZa;

namespace RenneMex.Source
{
    /// <summary>
    /// アプリケーションの開始と終了
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// アプリケーションのデータ
        /// </summary>
        private readonly ApplicationData ApplicationData = new();

        /// <summary>
        /// ウィンドウの処理
        /// </summary>
        private WindowProcessing WindowProcessing;

        /// <summary>
        /// ホットキーのメッセージを受け取る非表示のウィンドウ
        /// </summary>
        private MessageWindow HotKeyMessageWindow;

        /// <summary>
        /// 開始: 設定と言語を読み込み、メイン画面を開いてウィンドウの処理を始める
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Settings are read first because ReadLanguage(null) takes the language name from
            // Setting.Language.
            ApplicationData.ReadSetting();
            ApplicationData.ReadLanguage(null);

            // The handle is stored before WindowProcessing is created, since hot keys are
            // registered against HotKeyMessageWindowHwnd.
            HotKeyMessageWindow = new MessageWindow(this);
            ApplicationData.HotKeyMessageWindowHwnd = HotKeyMessageWindow.Handle;

            MainWindow main_window = new MainWindow(ApplicationData);
            MainWindow = main_window;
            main_window.Show();

            // Until this assignment MessageWindow.WndProc forwards nothing, because
            // WindowProcessing is still null.
            WindowProcessing = new WindowProcessing(ApplicationData);

            if (ApplicationData.Setting.AutomaticallyCheckForUpdates)
            {
                CheckForUpdateAtStart(main_window);
            }
        }

        /// <summary>
        /// 終了: ウィンドウの処理を終えて設定を書き込む
        /// </summary>
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // These fields stay null if Startup stopped before assigning them.
            WindowProcessing?.Dispose();
            HotKeyMessageWindow?.DestroyHandle();
            ApplicationData.WriteSetting();
        }

        /// <summary>
        /// 更新を確認し、新しいバージョンがある時は更新確認画面を開く (失敗した時は何もしない)
        /// </summary>
        private async void CheckForUpdateAtStart(Window owner)
        {
            // This is async void, so an exception not caught here would reach the dispatcher; any
            // failure, including a network error, is ignored.
            try
            {
                string path = typeof(App).Assembly.Location;
                bool check_beta = ApplicationData.Setting.CheckForUpdatesIncludingBetaVersion;
                // The check runs on a pool thread to keep the UI responsive; the await resumes on
                // the UI thread, which the window below needs.
                CheckForUpdateResult result = await Task.Run(() => CheckForUpdate.CheckForUpdateFileURL(path, Common.CheckForUpdateURL, check_beta));

                if (result == CheckForUpdateResult.NotLatestVersion)
                {
                    // Only NotLatestVersion opens the window; every other result does nothing.
                    new UpdateConfirmationWindow(ApplicationData, owner).Show();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ホットキーのメッセージを受け取る非表示のウィンドウ
        /// </summary>
        private class MessageWindow : System.Windows.Forms.NativeWindow
        {
            /// <summary>
            /// アプリケーション
            /// </summary>
            private readonly App App;

            /// <summary>
            /// 非表示のウィンドウを作成
            /// </summary>
            public MessageWindow(App app)
            {
                App = app;
                // Default CreateParams has no visible style, so the window is never shown and only
                // receives messages.
                CreateHandle(new System.Windows.Forms.CreateParams());
            }

            /// <summary>
            /// メッセージをウィンドウの処理に渡す
            /// </summary>
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // WindowProcessing sees every message first; default handling always follows.
                App.WindowProcessing?.WndProc(ref m);
                base.WndProc(ref m);
            }
        }
    }
}

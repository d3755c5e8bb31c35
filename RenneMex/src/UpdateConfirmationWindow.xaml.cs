/*
 * Shows a confirmation window that tells the user a newer version exists. At construction it
 * synchronously downloads the update history text as UTF-8 and offers a button that opens the
 * website in the default browser.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Windows;

namespace RenneMex.Source
{
    /// <summary>
    /// UpdateConfirmationWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class UpdateConfirmationWindow : Window
    {
        /// <summary>
        /// Supplies the localized strings for the title, label, button and error message.
        /// </summary>
        private readonly ApplicationData ApplicationData;

        /// <summary>
        /// インスタンスを初期化せずに、直接使用しないでください。
        /// </summary>
        /// <exception cref="Exception"></exception>
        public UpdateConfirmationWindow()
        {
            // Throwing forces construction through the constructor that takes application data.
            throw new Exception("Do Not Use.");
        }

        /// <summary>
        /// 更新があるか確認するためのウィンドウ
        /// </summary>
        /// <param name="application_data">アプリケーションのデータ</param>
        /// <param name="parent_window">親ウィンドウ</param>
        public UpdateConfirmationWindow(ApplicationData application_data, Window parent_window = null)
        {
            InitializeComponent();

            if (parent_window is not null)
            {
                // Setting the owner keeps this window tied to the parent window.
                this.Owner = parent_window;
            }

            this.ApplicationData = application_data;

            this.Title = Common.ApplicationName + " - " + this.ApplicationData.Language.Confirm;
            LabelThereIsTheLatestVersion.Content = this.ApplicationData.Language.LanguageWindow.ThereIsTheLatestVersion;

            // The download blocks the constructor until it completes, and a failure propagates to
            // whoever creates the window.
            using (var wc = new WebClient())
            {
                // ウェブページから取得したUTF-8バイト配列を文字列に変換
                this.TextBoxUpdateHistory.Text = Encoding.UTF8.GetString(wc.DownloadData(Common.UpdateHistoryURL));
            }

            this.ButtonOpenWebsite.Content = this.ApplicationData.Language.LanguageWindow.Website;
            this.ButtonOpenWebsite.Click += this.ButtonOpenWebsite_Click;
        }

        /// <summary>
        /// ウェブサイトを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOpenWebsite_Click(object sender, RoutedEventArgs e)
        {
            // UseShellExecute true lets the operating system open the URL with the default
            // browser; any failure shows an error message box owned by this window.
            try
            {
                // コードを実行すると、ブラウザが起動
                Process.Start(new ProcessStartInfo(Common.WebsiteURL) { UseShellExecute = true });
            }
            catch
            {
                // フラットメッセージボックス
                AppControl.FlatMessageBoxWindow.Show(this.ApplicationData.Language.Confirm,
                    this.ApplicationData.Language.ErrorOccurred,
                    AppControl.FlatMessageBoxButton.OK,
                    this);
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;

namespace RenneMex_TaskScheduler
{
    /// <summary>
    /// タスク スケジューラへの RenneMex の登録処理 (Windows の schtasks.exe を使用)
    /// </summary>
    public static class TaskSchedulerProcessing
    {
        /// <summary>
        /// タスク名
        /// </summary>
        public const string TaskName = "RenneMex";

        /// <summary>
        /// タスクを作成する引数
        /// </summary>
        public const string CreateTask = "CreateTask";

        /// <summary>
        /// タスクを削除する引数
        /// </summary>
        public const string DeleteTask = "DeleteTask";

        /// <summary>
        /// 起動する RenneMex の実行ファイル名 (このプログラムと同じフォルダー)
        /// </summary>
        public const string ApplicationExecutable = "RenneMex.exe";

        /// <summary>
        /// schtasks.exe を実行して終了コードを返す
        /// </summary>
        /// <param name="arguments">引数</param>
        /// <returns>終了コード</returns>
        private static int RunSchtasks(string arguments)
        {
            using (Process process = new Process())
            {
                process.StartInfo.FileName = "schtasks.exe";
                process.StartInfo.Arguments = arguments;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.Start();
                process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// タスクが登録されているか確認
        /// </summary>
        /// <returns>登録されている時 true</returns>
        public static bool CheckRegistered()
        {
            return RunSchtasks("/Query /TN \"" + TaskName + "\"") == 0;
        }

        /// <summary>
        /// サインイン時に最上位の特権で RenneMex を起動するタスクを登録
        /// </summary>
        /// <returns>登録できた時 true</returns>
        public static bool Register()
        {
            string path = Path.Combine(AppContext.BaseDirectory, ApplicationExecutable);
            return RunSchtasks("/Create /F /TN \"" + TaskName + "\" /SC ONLOGON /RL HIGHEST /TR \"\\\"" + path + "\\\"\"") == 0;
        }

        /// <summary>
        /// タスクを削除
        /// </summary>
        /// <returns>削除できた時 true</returns>
        public static bool Delete()
        {
            return RunSchtasks("/Delete /F /TN \"" + TaskName + "\"") == 0;
        }
    }
}

namespace RenneMex_TaskScheduler
{
    /// <summary>
    /// タスク スケジューラへの登録/削除を行うプログラム (管理者権限で起動される)
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 引数 CreateTask で登録、DeleteTask で削除する
        /// </summary>
        /// <param name="args">引数</param>
        /// <returns>成功した時 0</returns>
        public static int Main(string[] args)
        {
            bool result = false;

            if (args.Length == 1 && args[0] == TaskSchedulerProcessing.CreateTask)
            {
                result = TaskSchedulerProcessing.Register();
            }
            else if (args.Length == 1 && args[0] == TaskSchedulerProcessing.DeleteTask)
            {
                result = TaskSchedulerProcessing.Delete();
            }

            return result ? 0 : 1;
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace EvbeRix.FEMouseMoveWindow
{
    /// <summary>
    /// ウィンドウの移動開始イベントの引数
    /// </summary>
    public class StartWindowMoveMouseEventArgs : EventArgs
    {
        /// <summary>
        /// 移動するウィンドウのハンドル
        /// </summary>
        public IntPtr Hwnd;
    }

    /// <summary>
    /// ウィンドウの移動終了イベントの引数
    /// </summary>
    public class StopWindowMoveMouseEventArgs : EventArgs
    {
        /// <summary>
        /// 移動したウィンドウのハンドル
        /// </summary>
        public IntPtr Hwnd;
    }

    /// <summary>
    /// マウスによるウィンドウの移動 (ドラッグ) の開始と終了を検知する
    /// </summary>
    public class MouseMoveWindow
    {
        /// <summary>
        /// 移動/サイズ変更の開始
        /// </summary>
        private const uint EVENT_SYSTEM_MOVESIZESTART = 0x000A;

        /// <summary>
        /// 移動/サイズ変更の終了
        /// </summary>
        private const uint EVENT_SYSTEM_MOVESIZEEND = 0x000B;

        /// <summary>
        /// 別プロセスのイベントを自スレッドのメッセージ ループで受け取る
        /// </summary>
        private const uint WINEVENT_OUTOFCONTEXT = 0x0000;

        /// <summary>
        /// イベント フックのコールバック
        /// </summary>
        private delegate void WinEventDelegate(IntPtr hook, uint event_type, IntPtr hwnd, int object_id, int child_id, uint event_thread, uint event_time);

        [DllImport("user32.dll")]
        private static extern IntPtr SetWinEventHook(uint event_min, uint event_max, IntPtr module, WinEventDelegate callback, uint process_id, uint thread_id, uint flags);

        [DllImport("user32.dll")]
        private static extern bool UnhookWinEvent(IntPtr hook);

        /// <summary>
        /// コールバック (ガベージ コレクトされないように保持)
        /// </summary>
        private readonly WinEventDelegate Callback;

        /// <summary>
        /// フックのハンドル
        /// </summary>
        private IntPtr Hook = IntPtr.Zero;

        /// <summary>
        /// 移動開始
        /// </summary>
        public event EventHandler<StartWindowMoveMouseEventArgs> MoveStart;

        /// <summary>
        /// 移動終了
        /// </summary>
        public event EventHandler<StopWindowMoveMouseEventArgs> MoveStop;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MouseMoveWindow()
        {
            Callback = WinEventCallback;
        }

        /// <summary>
        /// 検知を開始 (呼び出したスレッド、WPF の Dispatcher のスレッドでイベントが発生する)
        /// </summary>
        public void Start()
        {
            if (Hook == IntPtr.Zero)
            {
                Hook = SetWinEventHook(EVENT_SYSTEM_MOVESIZESTART, EVENT_SYSTEM_MOVESIZEEND, IntPtr.Zero, Callback, 0, 0, WINEVENT_OUTOFCONTEXT);
            }
        }

        /// <summary>
        /// 検知を停止
        /// </summary>
        public void Stop()
        {
            if (Hook != IntPtr.Zero)
            {
                UnhookWinEvent(Hook);
                Hook = IntPtr.Zero;
            }
        }

        /// <summary>
        /// イベント フックのコールバック
        /// </summary>
        private void WinEventCallback(IntPtr hook, uint event_type, IntPtr hwnd, int object_id, int child_id, uint event_thread, uint event_time)
        {
            if (event_type == EVENT_SYSTEM_MOVESIZESTART)
            {
                MoveStart?.Invoke(this, new StartWindowMoveMouseEventArgs() { Hwnd = hwnd });
            }
            else if (event_type == EVENT_SYSTEM_MOVESIZEEND)
            {
                MoveStop?.Invoke(this, new StopWindowMoveMouseEventArgs() { Hwnd = hwnd });
            }
        }
    }
}

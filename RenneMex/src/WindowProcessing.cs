/*
 * Sets up and coordinates window handling for the application: the specified-window processing,
 * the magnet processing and a full-screen check timer, all driven by the shared ApplicationData.
 * The constructor builds these helpers, registers every hot key and then subscribes to
 * ApplicationData.ProcessingEvent. Later, each event value rebuilds, reloads or tears down one
 * helper. WndProc forwards WM_HOTKEY ids to the helpers while DoHotKeyProcessing is true. When
 * WindowIsStopOnFullScreen is set, a FullScreen event disposes both helpers and unregisters the
 * hot keys; when it is cleared, they are rebuilt. Dispose reverses the constructor's setup.
 */
using System;
using System.Windows.Threading;

namespace RenneMex.Source
{
    /// <summary>
    /// Index values for reading window data, passed as negative offsets the way the Win32 API
    /// expects; GWL_EXSTYLE selects the extended style bits listed in WS_EX.
    /// </summary>
    public enum GWL
    {
        GWL_STYLE = -16,
        GWL_EXSTYLE = -20,
    }

    /// <summary>
    /// Extended style bits, tested or combined bitwise against the value read with GWL_EXSTYLE.
    /// </summary>
    [Flags]
    public enum WS_EX
    {
        WS_EX_LAYERED = 0x00080000,
        WS_EX_TOPMOST = 0x00000008,
        WS_EX_TOOLWINDOW = 0x00000080,
    }

    /// <summary>
    /// ウインドウの Z オーダーの挿入位置
    /// </summary>
    public enum HwndInsertAfter
    {
        /// <summary>
        /// Cast to a window handle when used; -2 and -1 are special sentinels rather than real
        /// handles.
        /// </summary>
        HWND_NOTOPMOST = -2,
        HWND_TOPMOST = -1,
        HWND_TOP = 0,
        HWND_BOTTOM = 1
    }

    /// <summary>ウインドウズのプロセスの起動アクセス権フラグ</summary>
    [Flags]
    public enum ProcessAccessFlags : uint
    {
        /// <summary>すべてのアクセスライトが利用可</summary>
        All = 0x001F0FFF,
        /// <summary>プロセスを閉じるためにプロセスのハンドルを使用することが出来ます</summary>
        Terminate = 0x00000001,
        /// <summary>スレッドの作成するために手順でプロセスが必要</summary>
        CreateThread = 0x00000002,
        /// <summary>仮想メモリの操作のアクセス権を持つハンドルを取得</summary>
        VirtualMemoryOperation = 0x00000008,
        /// <summary>仮想メモリの読み取りのアクセス権を持つハンドルを取得</summary>
        VirtualMemoryRead = 0x00000010,
        /// <summary>仮想メモリの書き込みへのアクセスアドレスのアクセス権を持つハンドルを取得</summary>
        VirtualMemoryWrite = 0x00000020,
        /// <summary>ハンドル関数でハンドルは、使用することが出来ます</summary>
        DuplicateHandle = 0x00000040,
        /// <summary>読み取りが発生するときに、プロセスのプロセス・ウォーキングのために作成されたプロセスへのハンドルが使用されます</summary>
        CreateProcess = 0x000000080,
        /// <summary>クォータを操作するためにプロセスが必要</summary>
        SetQuota = 0x00000100,
        /// <summary>プロセスに関する情報の操作</summary>
        SetInformation = 0x00000200,
        /// <summary>プロセスの終了状態取得のためにハンドルが使用することが出来ます</summary>
        QueryInformation = 0x00000400,
        /// <summary>制限付で、プロセスに関する情報の操作</summary>
        QueryLimitedInformation = 0x00001000,
        /// <summary>待受け状態でプロセスに使用するハンドル</summary>
        Synchronize = 0x00100000
    }

    /// <summary>
    /// ウインドウメッセージ
    /// </summary>
    public enum WindowMessage : uint
    {
        /// <summary>
        /// WM_HOTKEY is the only message WndProc acts on; its WParam carries the id of the
        /// registered hot key.
        /// </summary>
        WM_HOTKEY = 0x0312,
        WM_CLOSE = 0x10
    }

    /// <summary>レイヤードウインドウの属性</summary>
    [Flags]
    public enum LWA
    {
        /// <summary>
        /// アルファ値で透明度を指定する
        /// </summary>
        LWA_ALPHA = 0x00000002
    }

    /// <summary>
    /// DWM のウインドウ属性
    /// </summary>
    public enum DWMWINDOWATTRIBUTE : uint
    {
        /// <summary>
        /// Values must match the DWM attribute numbering starting at 1, since they are passed
        /// through to the native call unchanged.
        /// </summary>
        NCRenderingEnabled = 1,
        NCRenderingPolicy = 2,
        TransitionsForceDisabled = 3,
        AllowNCPaint = 4,
        CaptionButtonBounds = 5,
        NonClientRtlLayout = 6,
        ForceIconicRepresentation = 7,
        Flip3DPolicy = 8,
        ExtendedFrameBounds = 9,
        HasIconicBitmap = 10,
        DisallowPeek = 11,
        ExcludedFromPeek = 12,
        Cloak = 13,
        Cloaked = 14,
        FreezeRepresentation = 15
    }

    /// <summary>
    /// 取得するウインドウの種類
    /// </summary>
    public enum GetWindowType : uint
    {
        /// <summary>
        /// Passed to GetWindow to fetch a window's owner.
        /// </summary>
        GW_OWNER = 4
    }

    /// <summary>
    /// ホットキーの修飾キー
    /// </summary>
    [Flags]
    public enum MOD
    {
        /// <summary>
        /// Modifier bits combine with OR, e.g. MOD_CONTROL | MOD_SHIFT gives 0x0006 for a
        /// Ctrl+Shift hot key.
        /// </summary>
        MOD_ALT = 0x0001,
        MOD_CONTROL = 0x0002,
        MOD_SHIFT = 0x0004,
        MOD_WIN = 0x0008
    }

    /// <summary>
    /// ウインドウの表示状態
    /// </summary>
    public enum SW
    {
        SW_HIDE = 0,
        SW_SHOWNORMAL = 1,
        SW_SHOWMINIMIZED = 2,
        SW_SHOWMAXIMIZED = 3,
        SWP_NOACTIVATE = 4,
        SW_SHOW = 5,
        SW_MINIMIZE = 6,
        SW_SHOWMINNOACTIVE = 7,
        SW_SHOWNA = 8,
        SW_RESTORE = 9
    }

    /// <summary>
    /// ウインドウの位置、サイズ変更のフラグ
    /// </summary>
    [Flags]
    public enum SWP
    {
        /// <summary>
        /// Flags combine with OR, e.g. SWP_NOSIZE | SWP_NOZORDER = 0x0005 moves a window without
        /// resizing it or changing its Z order.
        /// </summary>
        SWP_NOSIZE = 0x0001,
        SWP_NOMOVE = 0x0002,
        SWP_NOZORDER = 0x0004,
        SWP_NOACTIVATE = 0x0010,
        SWP_NOOWNERZORDER = 0x0200
    }

    /// <summary>
    /// 処理イベントの種類
    /// </summary>
    public enum ProcessingEventValue
    {
        /// <summary>
        /// Carried by ProcessingEventArgs; WindowProcessing's switch handles only some of these,
        /// and values such as Language or PauseSpecifiedWindowProcessing pass through it with no
        /// effect.
        /// </summary>
        Language,
        StopProcessingWhenWindowIsFullScreen,
        SpecifiedWindow_SpecifiedWindowValidState,
        SpecifiedWindow_StopProcessingWhileMovingWindow,
        SpecifiedWindow_ProcessingInterval,
        Magnet_MagnetValidState,
        Magnet_StopTimeWhenPasting,
        BulkExecutionOfSpecifiedWindow,
        ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow,
        PauseSpecifiedWindowProcessing,
        UnpauseSpecifiedWindowProcessing,
        FullScreen,
        StopHotKeyProcessing,
        StartHotKeyProcessing
    }

    /// <summary>
    /// Must be built with an ApplicationData and have Dispose called at shutdown, since it
    /// registers hot keys and subscribes to an event on that shared object.
    /// </summary>
    public class WindowProcessing
    {
        #region インスタンス

        /// <summary>
        /// アプリケーション情報
        /// </summary>
        private readonly ApplicationData ApplicationData;

        /// <summary>
        /// 指定したウインドウ処理
        /// </summary>
        private SpecifiedWindowProcessing SpecifiedWindowProcessing;

        /// <summary>
        /// Null while the Magnet setting is off or while processing is stopped for a full-screen
        /// window.
        /// </summary>
        private MagnetProcessing MagnetProcessing;

        /// <summary>
        /// ウインドウが画面全体となっているかを確認するタイマー
        /// </summary>
        private DispatcherTimer TimerFullScreen;

        /// <summary>
        /// ホットキーの処理をするか
        /// </summary>
        private bool DoHotKeyProcessing = true;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Always throws, so the ApplicationData overload is the only usable constructor.
        /// </summary>
        public WindowProcessing()
        {
            throw (new Exception("Do not use."));
        }

        /// <summary>
        /// Helpers are created before the hot keys are registered, and the event is subscribed
        /// last, so no event is handled before setup completes.
        /// </summary>
        public WindowProcessing(ApplicationData application_data)
        {
            // 親インスタンスの設定
            this.ApplicationData = application_data;

            // 指定したウインドウの処理
            SettingSpecifiedWindow();

            // Creates the magnet processing only when the Magnet setting is on.
            SettingMagnet();

            // Starts the full-screen timer only if that setting is on; otherwise clears the
            // full-screen stop state.
            SettingTimerFullScreen();

            // ホットキー登録
            HotKeyProcessing.RegisterAllHotKeys(this.ApplicationData);

            // 終了時のキャッチ
            this.ApplicationData.ProcessingEvent += new ApplicationData.ProcessingEventHandler(ApplicationData_ProcessingEvent);
        }

        #endregion

        #region インスタンスメソッド

        /// <summary>
        /// 終了時に呼び出し
        /// </summary>
        public void Dispose()
        {
            // Cleared first so any WM_HOTKEY arriving during teardown is ignored by WndProc.
            DoHotKeyProcessing = false;

            // Removing with a new delegate instance works because delegate equality compares the
            // target and method.
            this.ApplicationData.ProcessingEvent -= new ApplicationData.ProcessingEventHandler(ApplicationData_ProcessingEvent);

            // ホットキー登録解除
            HotKeyProcessing.UnregisterAllHotKeys(this.ApplicationData);

            // 指定したウインドウの処理終了
            if (this.SpecifiedWindowProcessing != null)
            {
                // Set to null after disposing so that later null checks, including a second
                // Dispose call, skip this block.
                this.SpecifiedWindowProcessing.Dispose();
                this.SpecifiedWindowProcessing = null;
            }

            if (this.MagnetProcessing != null)
            {
                this.MagnetProcessing.Dispose();
                this.MagnetProcessing = null;
            }

            if (this.TimerFullScreen != null)
            {
                // Stopped before the reference is dropped so no further Tick runs
                // Processing.WindowFullScreenDecision.
                this.TimerFullScreen.Stop();
                this.TimerFullScreen = null;
            }
        }

        /// <summary>
        /// フレームウインドウにフック
        /// </summary>
        /// <param name="m">ウインドウズメッセージ引数</param>
        public void WndProc(ref System.Windows.Forms.Message m)
        {
            // Toggled by the StopHotKeyProcessing and StartHotKeyProcessing events; the hot keys
            // stay registered, and their messages are only ignored.
            if (DoHotKeyProcessing == true)
            {
                if (m.Msg == (uint)WindowMessage.WM_HOTKEY)
                {
                    // Null after a full-screen stop disposed it; the hot key still reaches
                    // HotKeyWindowProcessing.
                    if (this.SpecifiedWindowProcessing != null)
                    {
                        // 指定したウインドウの処理
                        this.SpecifiedWindowProcessing.HotKeyProcessing((int)m.WParam);
                    }

                    // ホットキーによるウインドウの処理
                    HotKeyWindowProcessing.WindowProcessing(this.ApplicationData, (int)m.WParam);
                }
            }
        }

        /// <summary>
        /// イベントのキャッチ
        /// </summary>
        private void ApplicationData_ProcessingEvent(object sender, ProcessingEventArgs e)
        {
            // Exceptions are swallowed so a failure in one helper does not propagate back to
            // whoever raised the event.
            try
            {
                switch (e.ProcessingEventValue)
                {
                    // Re-reads the setting, starting or stopping the timer to match.
                    case ProcessingEventValue.StopProcessingWhenWindowIsFullScreen:
                        SettingTimerFullScreen();
                        break;
                    // Creates the specified-window processing if absent, otherwise makes it reload
                    // its settings.
                    case ProcessingEventValue.SpecifiedWindow_SpecifiedWindowValidState:
                        // 指定したウインドウの処理
                        SettingSpecifiedWindow();
                        break;
                    case ProcessingEventValue.Magnet_MagnetValidState:
                        SettingMagnet();
                        break;
                    // Passes false for the bulk run over the specified windows; the
                    // active-window-only case below passes true.
                    case ProcessingEventValue.BulkExecutionOfSpecifiedWindow:
                        if (this.SpecifiedWindowProcessing != null)
                        {
                            this.SpecifiedWindowProcessing.DecisionAndWindowProcessing(false);
                        }

                        break;
                    case ProcessingEventValue.ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow:
                        if (this.SpecifiedWindowProcessing != null)
                        {
                            this.SpecifiedWindowProcessing.DecisionAndWindowProcessing(true);
                        }

                        break;
                    // Applies the current WindowIsStopOnFullScreen value by tearing down or
                    // rebuilding the helpers.
                    case ProcessingEventValue.FullScreen:
                        SettingProcessingStateWhenWindowIsFullScreen();
                        break;
                    case ProcessingEventValue.StopHotKeyProcessing:
                        DoHotKeyProcessing = false;
                        break;
                    case ProcessingEventValue.StartHotKeyProcessing:
                        DoHotKeyProcessing = true;
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///  ウインドウが画面全体となっているかタイマーを動作に設定する
        /// </summary>
        private void SettingTimerFullScreen()
        {
            // Setting on: create and start the timer once, or restart an existing stopped one.
            if (this.ApplicationData.Setting.StopProcessingWhenWindowIsFullScreen == true)
            {
                if (this.TimerFullScreen == null)
                {
                    this.TimerFullScreen = new DispatcherTimer();
                    // TimeSpan(0, 0, n) is n seconds, e.g. 1 gives one check per second.
                    this.TimerFullScreen.Interval = new TimeSpan(0, 0, Common.TimerFullScreenStopSecond);
                    this.TimerFullScreen.Tick += new EventHandler(TimerFullScreen_Tick);
                    this.TimerFullScreen.Start();
                }
                else
                {
                    if (this.TimerFullScreen.IsEnabled == false)
                    {
                        this.TimerFullScreen.Start();
                    }
                }
            }
            else
            {
                // Setting off: stop and drop the timer, clear the stop flag, then rebuild the
                // helpers and register the hot keys again via the false branch below.
                if (this.TimerFullScreen != null)
                {
                    this.TimerFullScreen.Stop();
                    this.TimerFullScreen = null;
                }

                // ウインドウが画面全体となっていと処理停止の時、ウインドウが画面全体となっている状態を解除する
                this.ApplicationData.WindowIsStopOnFullScreen = false;
                // ウインドウが画面全体となった時に処理を停止するかの設定
                SettingProcessingStateWhenWindowIsFullScreen();
            }
        }

        /// <summary>
        /// タイマー動作
        /// </summary>
        private void TimerFullScreen_Tick(object sender, EventArgs e)
        {
            // Exceptions are swallowed so one failing check does not escape the dispatcher tick.
            try
            {
                Processing.WindowFullScreenDecision(this.ApplicationData, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ウインドウが画面全体となった時に処理を停止するかの設定
        /// </summary>
        private void SettingProcessingStateWhenWindowIsFullScreen()
        {
            // True tears down both helpers and unregisters the hot keys; false recreates them and
            // registers the hot keys again.
            if (this.ApplicationData.WindowIsStopOnFullScreen == true)
            {
                // 指定したウインドウの処理終了
                if (this.SpecifiedWindowProcessing != null)
                {
                    this.SpecifiedWindowProcessing.Dispose();
                    this.SpecifiedWindowProcessing = null;
                }

                if (this.MagnetProcessing != null)
                {
                    this.MagnetProcessing.Dispose();
                    this.MagnetProcessing = null;
                }

                // ホットキー登録解除
                HotKeyProcessing.UnregisterAllHotKeys(this.ApplicationData);
            }
            else
            {
                // 指定したウインドウの処理
                SettingSpecifiedWindow();

                SettingMagnet();

                // ホットキー登録
                HotKeyProcessing.RegisterAllHotKeys(this.ApplicationData);
            }
        }

        /// <summary>
        /// 指定したウインドウの処理の設定変更
        /// </summary>
        private void SettingSpecifiedWindow()
        {
            // Created regardless of any setting checked here; an existing instance only reloads
            // its settings.
            if (this.SpecifiedWindowProcessing == null)
            {
                this.SpecifiedWindowProcessing = new SpecifiedWindowProcessing(this.ApplicationData);
            }
            else
            {
                this.SpecifiedWindowProcessing.ProcessingSettings();
            }
        }

        private void SettingMagnet()
        {
            // Follows the Magnet setting: create once when on, dispose and clear when off.
            if (this.ApplicationData.Setting.Magnet == true)
            {
                if (this.MagnetProcessing == null)
                {
                    this.MagnetProcessing = new MagnetProcessing(this.ApplicationData);
                }
            }
            else
            {
                if (this.MagnetProcessing != null)
                {
                    this.MagnetProcessing.Dispose();
                    this.MagnetProcessing = null;
                }
            }
        }

        #endregion
    }
}

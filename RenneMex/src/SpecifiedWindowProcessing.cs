/*
 * Applies user-defined rules to top-level windows: it finds the windows that match a rule by
 * title, class, executable and size, then closes them or changes their position, size, show state,
 * topmost state and transparency. A DispatcherTimer drives automatic passes, and each tick first
 * resets rules whose bound window has disappeared before it starts an async pass. An optional
 * mouse-move detector stops the timer while a window is being dragged and starts it again
 * afterwards. Rule objects carry mutable state across passes (bound handle, skip counter,
 * once-only flag), and that state is shared by the tick handler and the pass. Callers must call
 * Dispose so the ApplicationData event subscription is removed.
 */
using EvbeRix.FEMouseMoveWindow;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Threading;
using Forms = System.Windows.Forms;

namespace RenneMex.Source
{
    /// <summary>
    /// 指定ウィンドウの処理のインスタンスを初期化した後、このインスタンスを使用して機能を動作させます。
    /// </summary>
    public class SpecifiedWindowProcessing
    {
        /// <summary>
        /// Source of Setting and Language; its ProcessingEvent is subscribed in the constructor and
        /// unsubscribed in Dispose.
        /// </summary>
        private readonly ApplicationData ApplicationData;

        /// <summary>
        /// 自動的ウィンドウ処理のタイマー
        /// </summary>
        DispatcherTimer TimerProcessingInterval;

        /// <summary>
        /// ウィンドウの移動を検知する
        /// </summary>
        MouseMoveWindow DetectWindowMovementWithMouse;

        /// <summary>
        /// インスタンスを初期化せずに、直接使用しないでください。
        /// </summary>
        /// <exception cref="Exception"></exception>
        public SpecifiedWindowProcessing()
        {
            // Throwing here means an instance can only be built with application data.
            throw new Exception("Do not use.");
        }

        /// <summary>
        /// 指定ウィンドウの処理
        /// </summary>
        /// <param name="application_data">アプリケーションのデータ</param>
        public SpecifiedWindowProcessing(ApplicationData application_data)
        {
            // Must be assigned before the two setup calls, because both read Setting.
            this.ApplicationData = application_data;

            // Creates and starts the timer only when SpecifiedWindow is on; otherwise the field
            // stays null.
            SettingTimerProcessingInterval();

            // The detector is created only when both DoNotProcessDuringWindowMove and
            // SpecifiedWindow are set.
            SettingDetectWindowMovementWithMouse();

            // Without the matching removal in Dispose, ApplicationData would keep referencing and
            // calling this instance.
            this.ApplicationData.ProcessingEvent += ApplicationData_ProcessingEvent;
        }

        /// <summary>
        /// インスタンスが不要になるタイミングで、必ず実行してください。
        /// </summary>
        public void Dispose()
        {
            // Each teardown helper checks for null, so a second Dispose call changes nothing.
            DisposeTimerProcessingInterval();

            DisposeDetectWindowMovementWithMouse();

            this.ApplicationData.ProcessingEvent -= ApplicationData_ProcessingEvent;
        }

        /// <summary>
        /// 設定の更新
        /// </summary>
        public void ProcessingSettings()
        {
            // Reapplies settings as a whole: when enabled, the setup methods create missing
            // objects or update the interval; when disabled, both objects are stopped and
            // released.
            if (this.ApplicationData.Setting.SpecifiedWindow)
            {
                SettingTimerProcessingInterval();

                SettingDetectWindowMovementWithMouse();
            }
            else
            {
                DisposeTimerProcessingInterval();

                DisposeDetectWindowMovementWithMouse();
            }
        }

        /// <summary>
        /// タイマーの初期化
        /// </summary>
        private void SettingTimerProcessingInterval()
        {
            // ProcessingInterval is taken as milliseconds, so a value of 500 gives a tick every
            // half second.
            if (this.ApplicationData.Setting.SpecifiedWindow)
            {
                if (TimerProcessingInterval is null)
                {
                    // A DispatcherTimer built with the default constructor belongs to the current
                    // thread's dispatcher, so ticks run on that thread.
                    TimerProcessingInterval = new()
                    {
                        Interval = new TimeSpan(0, 0, 0, 0, this.ApplicationData.Setting.ProcessingInterval),
                    };
                    TimerProcessingInterval.Tick += TimerProcessingInterval_Tick;
                    TimerProcessingInterval.Start();
                }
                else
                {
                    TimerProcessingInterval.Interval = new TimeSpan(0, 0, 0, 0, this.ApplicationData.Setting.ProcessingInterval);
                }
            }
            else
            {
                // Turning the feature off releases the timer, and the null field then marks
                // processing as inactive elsewhere.
                DisposeTimerProcessingInterval();
            }
        }

        /// <summary>
        /// タイマーの破棄
        /// </summary>
        private void DisposeTimerProcessingInterval()
        {
            // Stopping before dropping the reference keeps the old timer from raising further
            // ticks; the next setup builds a new one.
            if (TimerProcessingInterval is not null)
            {
                TimerProcessingInterval.Stop();
                // Other methods test this null to decide whether to restart the timer, for example
                // the finally block of the automatic pass.
                TimerProcessingInterval = null;
            }
        }

        /// <summary>
        /// ウィンドウの移動を検知する機能の破棄
        /// </summary>
        private void DisposeDetectWindowMovementWithMouse()
        {
            if (DetectWindowMovementWithMouse is not null)
            {
                // After release, a later setup creates a new detector with fresh handlers.
                DetectWindowMovementWithMouse.Stop();
                DetectWindowMovementWithMouse = null;
            }
        }

        /// <summary>
        /// ウィンドウの移動を検知する機能の初期化
        /// </summary>
        private void SettingDetectWindowMovementWithMouse()
        {
            // The non-short-circuit & evaluates both flags, but the result is the same as with &&.
            if (this.ApplicationData.Setting.DoNotProcessDuringWindowMove
                & this.ApplicationData.Setting.SpecifiedWindow)
            {
                // Handlers are attached only when the detector is created, so repeated setup calls
                // add no duplicate subscriptions.
                if (DetectWindowMovementWithMouse is null)
                {
                    // ウィンドウの移動を検知する機能
                    DetectWindowMovementWithMouse = new();

                    // 移動開始イベント
                    DetectWindowMovementWithMouse.MoveStart += DetectWindowMovementWithMouse_MoveStart;

                    // 移動終了イベント
                    DetectWindowMovementWithMouse.MoveStop += DetectWindowMovementWithMouse_MoveStop;
                }

                // Start runs on every setup even for an existing detector, which also resumes one
                // stopped by a pause.
                DetectWindowMovementWithMouse.Start();
            }
            else
            {
                // ウィンドウの移動を検知する機能の破棄
                DisposeDetectWindowMovementWithMouse();
            }
        }

        /// <summary>
        ///  ウィンドウの移動の検知が開始したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetectWindowMovementWithMouse_MoveStart(object sender, StartWindowMoveMouseEventArgs e)
        {
            // Halts automatic passes while a window is dragged; an exception, such as when no
            // timer exists, is swallowed.
            try
            {
                TimerProcessingInterval.Stop();
            }
            catch
            {

            }
        }

        /// <summary>
        /// ウィンドウの移動の検知が終了したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetectWindowMovementWithMouse_MoveStop(object sender, StopWindowMoveMouseEventArgs e)
        {
            try
            {
                // Resumes automatic passes when the drag ends; failures are swallowed as in the
                // start handler.
                TimerProcessingInterval.Start();
            }
            catch
            {

            }
        }

        /// <summary>
        /// アプリケーションのイベントの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationData_ProcessingEvent(object sender, ProcessingEventArgs e)
        {
            // Reacts to setting changes and pause requests raised through ApplicationData;
            // exceptions are swallowed.
            try
            {
                switch (e.ProcessingEventValue)
                {
                    // Re-evaluates whether the move detector should exist after that option was
                    // toggled.
                    case ProcessingEventValue.SpecifiedWindow_StopProcessingWhileMovingWindow:
                        // ウィンドウの移動を検知する機能の初期化
                        SettingDetectWindowMovementWithMouse();
                        break;
                    // Creates the timer, updates its interval or releases it, depending on the
                    // current settings.
                    case ProcessingEventValue.SpecifiedWindow_ProcessingInterval:
                        // タイマーの初期化
                        SettingTimerProcessingInterval();
                        break;
                    // Pause only stops the timer and detector without releasing them, so Unpause
                    // can resume the same objects; a null object (feature off) is left alone.
                    case ProcessingEventValue.PauseSpecifiedWindowProcessing:
                        if (TimerProcessingInterval is not null)
                        {
                            TimerProcessingInterval.Stop();
                        }

                        if (DetectWindowMovementWithMouse is not null)
                        {
                            DetectWindowMovementWithMouse.Stop();
                        }
                        break;
                    // Restarts whichever objects exist.
                    case ProcessingEventValue.UnpauseSpecifiedWindowProcessing:
                        if (TimerProcessingInterval is not null)
                        {
                            TimerProcessingInterval.Start();
                        }

                        if (DetectWindowMovementWithMouse is not null)
                        {
                            DetectWindowMovementWithMouse.Start();
                        }
                        break;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 指定ウィンドウの処理の判定
        /// </summary>
        private async void DecisionAndWindowProcessing()
        {
            // The timer is stopped for the whole pass because each await Task.Delay returns
            // control to the dispatcher, where further ticks would otherwise start overlapping
            // passes; the finally block restarts it.
            try
            {
                if (TimerProcessingInterval is not null)
                {
                    TimerProcessingInterval.Stop();
                }

                // ウィンドウ ハンドルのリスト
                var window_handle_list = new WindowHandleList();

                // true means only the foreground window is examined; the full-screen check then
                // receives null instead of the list.
                bool processing_type = true;
                if (this.ApplicationData.Setting.ProcessingWindowRange == ProcessingWindowRange.ActiveWindowOnly)
                {
                    // 最前面のウィンドウを追加
                    window_handle_list.Hwnd.Add(NativeMethods.GetForegroundWindow());
                }
                else
                {
                    // EnumWindows calls Processing.EnumerateHwnd for each top-level window, and
                    // that callback fills the list passed by ref.
                    NativeMethods.EnumWindows(new NativeMethodsDelegate.EnumWindowCallbackDelegate(Processing.EnumerateHwnd),
                        ref window_handle_list);
                    processing_type = false;
                }

                // When the full-screen check succeeds the pass is skipped entirely; the finally
                // block still restarts the timer.
                if (this.ApplicationData.Setting.StopProcessingWhenWindowIsFullScreen && Processing.WindowFullScreenDecision(this.ApplicationData, processing_type ? null : window_handle_list)) return;

                // Zero until the first window is acted on, then the configured wait, so only later
                // windows are delayed: with a wait of 200 and three windows, the first is handled
                // at once and the next two each after another 200 ms.
                int wait = 0;

                // Rules are tried in list order for each window, and the first rule that gets past
                // the skip checks ends the rule loop, so at most one rule acts on a window per
                // pass.
                foreach (var hwnd in window_handle_list.Hwnd)
                {
                    // ウィンドウの配置を取得
                    NativeMethods.GetWindowPlacement(hwnd, out var window_placement);

                    // 各ウィンドウの処理情報
                    foreach (var pisw in this.ApplicationData.Setting.ProcessingInformationSpecifiedWindow)
                    {
                        // Skips rules that are disabled, already finished as once-only, or do not
                        // match this window.
                        if (pisw.WindowProcessingValidState == false 
                            || pisw.EndedProcessOnlyOnce 
                            || ConfirmWindowToProcess(pisw, hwnd, ref window_placement) == false)
                        {
                            continue;
                        }

                        // Ignores the first N matches of a rule: the first matching window is
                        // bound to the rule, and only that window advances the count. With N = 2
                        // the counter reaches 1 and then 2 on two passes, and the third pass
                        // processes the window. Because this uses continue, later rules may still
                        // act on the window in this pass.
                        if (pisw.CountNumberOfTimesNotToProcessingFirst < pisw.NumberOfTimesNotToProcessingFirst)
                        {
                            if (pisw.Hwnd == 0)
                            {
                                pisw.Hwnd = hwnd;
                            }

                            if (pisw.Hwnd == hwnd)
                            {
                                pisw.CountNumberOfTimesNotToProcessingFirst++;
                            }

                            continue;
                        }

                        // WM_CLOSE is posted rather than sent, so the window closes
                        // asynchronously; the handle is recorded so the tick can notice when it is
                        // gone.
                        if (pisw.CloseWindow)
                        {
                            if (wait != 0)
                            {
                                await Task.Delay(this.ApplicationData.Setting.WaitTimeToProcessNextWindow);
                            }

                            wait = this.ApplicationData.Setting.WaitTimeToProcessNextWindow;

                            // Once-only rules are marked finished here, so later passes skip them
                            // until the tick clears the flag.
                            if (pisw.ProcessOnlyOnce != ProcessOnlyOnce.DoNotSpecify)
                            {
                                pisw.EndedProcessOnlyOnce = true;
                            }

                            pisw.Hwnd = hwnd;

                            NativeMethods.PostMessage(hwnd, (uint)WindowMessage.WM_CLOSE, 0, 0);
                        }
                        else
                        {
                            // プロセスの情報
                            foreach (var processing_item in pisw.ProcessingItem)
                            {
                                // 調整の有効状態
                                if (processing_item.ActiveState == false
                                    || ConfirmDisplayToProcess(pisw, processing_item, hwnd) == false
                                    || ConfirmConditionsProcessOnlyWhenNormalWindow(processing_item, ref window_placement, false) == false)
                                {
                                    // The first item that is active, matches the display condition
                                    // and satisfies the normal-window condition is applied; the
                                    // break below stops the item loop.
                                    continue;
                                }

                                // The delay is taken before marking and applying, so the wait
                                // separates consecutive acted-on windows.
                                if (wait != 0)
                                {
                                    await Task.Delay(this.ApplicationData.Setting.WaitTimeToProcessNextWindow);
                                }

                                wait = this.ApplicationData.Setting.WaitTimeToProcessNextWindow;

                                if (pisw.ProcessOnlyOnce != ProcessOnlyOnce.DoNotSpecify)
                                {
                                    pisw.EndedProcessOnlyOnce = true;
                                }

                                // Binds the rule to this window so the tick can reset the rule
                                // once the window closes.
                                pisw.Hwnd = hwnd;

                                ProcessingWindow(pisw, processing_item, hwnd, ref window_placement, false);

                                break;
                            }
                        }

                        // Reached whether or not any item was applied, so a matching rule consumes
                        // the window for this pass.
                        break;
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // The timer may have been released during the awaits; it is restarted only if it
                // still exists.
                if (TimerProcessingInterval is not null)
                {
                    TimerProcessingInterval.Start();
                }
            }
        }

        /// <summary>
        /// タイマーのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerProcessingInterval_Tick(object sender, EventArgs e)
        {
            try
            {
                // Rules whose bound window no longer exists (IsWindow fails) are unbound and their
                // skip counter is zeroed; the once-only flag is cleared only for
                // EnableProcessingAgainWhenWindowClose.
                foreach (var pisw in this.ApplicationData.Setting.ProcessingInformationSpecifiedWindow)
                {
                    if (pisw.Hwnd != 0 && NativeMethods.IsWindow(pisw.Hwnd) == false)
                    {
                        if (pisw.ProcessOnlyOnce == ProcessOnlyOnce.EnableProcessingAgainWhenWindowClose
                            && pisw.EndedProcessOnlyOnce)
                        {
                            pisw.EndedProcessOnlyOnce = false;
                        }

                        pisw.Hwnd = 0;
                        pisw.CountNumberOfTimesNotToProcessingFirst = 0;
                    }
                }

                // This async void method returns at its first await, so the tick returns while the
                // pass continues; the pass stops the timer itself.
                DecisionAndWindowProcessing();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 判定とウィンドウの処理
        /// </summary>
        /// <param name="processing_type">true : 最前面のウィンドウのみ, false : 全てのウィンドウ</param>
        public void DecisionAndWindowProcessing(bool processing_type)
        {
            // ウィンドウ ハンドルのリスト
            var window_handle_list = new WindowHandleList();

            // A synchronous variant with no delays that ignores the rule valid state, once-only
            // flags, skip counters and the full-screen check; it has no try/catch, so exceptions
            // reach the caller.
            if (processing_type)
            {
                window_handle_list.Hwnd.Add(NativeMethods.GetForegroundWindow());
            }
            else
            {
                NativeMethods.EnumWindows(new NativeMethodsDelegate.EnumWindowCallbackDelegate(Processing.EnumerateHwnd),
                        ref window_handle_list);
            }

            foreach (var hwnd in window_handle_list.Hwnd)
            {
                // ウィンドウの配置を取得
                NativeMethods.GetWindowPlacement(hwnd, out var window_placement);

                // 各ウィンドウの処理情報
                foreach (var pisw in this.ApplicationData.Setting.ProcessingInformationSpecifiedWindow)
                {
                    // As in the automatic pass, the first matching rule decides the outcome for
                    // the window.
                    if (ConfirmWindowToProcess(pisw, hwnd, ref window_placement) == false) continue;

                    if (pisw.CloseWindow)
                    {
                        // Closes the window and stops trying further rules for it.
                        NativeMethods.PostMessage(hwnd, (uint)WindowMessage.WM_CLOSE, 0, 0);

                        break;
                    }

                    // プロセスの情報
                    foreach (var processing_item in pisw.ProcessingItem)
                    {
                        // 調整の有効状態
                        if (processing_item.ActiveState == false
                            || ConfirmDisplayToProcess(pisw, processing_item, hwnd) == false
                            || ConfirmConditionsProcessOnlyWhenNormalWindow(processing_item, ref window_placement, false) == false)
                        {
                            continue;
                        }

                        // Applies the first qualifying item only; the break below ends the item
                        // loop.
                        ProcessingWindow(pisw, processing_item, hwnd, ref window_placement, false);

                        break;
                    }

                    // Stops after the first matching rule whether or not an item was applied.
                    break;
                }
            }
        }

        /// <summary>
        /// ホットキーが押された時の処理
        /// </summary>
        /// <param name="wparam">ホットキーパラメーター</param>
        public void HotKeyProcessing(int wparam)
        {
            // Looks at all top-level windows and applies every item whose HotKeyParamNumber equals
            // wparam across every matching rule, with no break, so several items and rules can act
            // on one window. CloseWindow is not consulted here.
            try
            {
                // ウィンドウ ハンドルのリスト
                var window_handle_list = new WindowHandleList();

                NativeMethods.EnumWindows(new NativeMethodsDelegate.EnumWindowCallbackDelegate(Processing.EnumerateHwnd),
                        ref window_handle_list);

                foreach (var hwnd in window_handle_list.Hwnd)
                {
                    // ウィンドウの配置を取得
                    NativeMethods.GetWindowPlacement(hwnd, out var window_placement);

                    // 各ウィンドウの処理情報
                    foreach (var pisw in this.ApplicationData.Setting.ProcessingInformationSpecifiedWindow)
                    {
                        if (ConfirmWindowToProcess(pisw, hwnd, ref window_placement) == false) continue;

                        // プロセスの情報
                        foreach (var processing_item in pisw.ProcessingItem)
                        {
                            if (processing_item.HotKeyParamNumber != wparam) continue;

                            // hot_key true makes the display lookup and the normal-window check
                            // behave as a hotkey call.
                            ProcessingWindow(pisw, processing_item, hwnd, ref window_placement, true);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// ウィンドウの処理を行うか確認する
        /// </summary>
        /// <param name="pisw">指定ウィンドウの処理情報</param>
        /// <param name="hwnd">ウィンドウ ハンドル</param>
        /// <param name="window_placement">ウィンドウの配置</param>
        /// <returns>true : 有効な状態, false : 無い</returns>
        private bool ConfirmWindowToProcess(ProcessingInformationSpecifiedWindow pisw,
            nint hwnd,
            ref WINDOWPLACEMENT window_placement)
        {
            // Starts as false so any exception makes the window count as non-matching; checks run
            // in order: untitled condition, title, excluded words, class, executable, excluded
            // sizes.
            bool ret = false;

            try
            {
                string pisw_name;
                string window_name;

                // ウィンドウのタイトル名の長さを取得
                int length = NativeMethods.GetWindowTextLength(hwnd) + 1;

                var sb = new StringBuilder(length);

                // ウィンドウのタイトル名を取得します
                NativeMethods.GetWindowText(hwnd, sb, length);

                // Other condition values apply no untitled filter here.
                switch (pisw.UntitledWindowProcessCondition)
                {
                    case UntitledWindowProcessCondition.DoNotProcessUntitledWindow:
                        // 処理対象外のウィンドウがタイトル名のないウィンドウの場合
                        if (string.IsNullOrEmpty(sb.ToString())) return false;
                        break;
                    case UntitledWindowProcessCondition.ProcessOnlyUntitledWindow:
                        // 処理対象のウィンドウがタイトル名のないウィンドウの場合
                        if (string.IsNullOrEmpty(sb.ToString()) == false) return false;
                        break;
                }

                // Case-insensitive comparison lowercases both sides, and the same choice is
                // applied again to the class name, file path and excluded words.
                if (this.ApplicationData.Setting.CaseSensitiveWindowQueries)
                {
                    pisw_name = pisw.TitleName;
                    window_name = sb.ToString();
                }
                else
                {
                    pisw_name = pisw.TitleName.ToLower();
                    window_name = sb.ToString().ToLower();
                }

                // Title and exclusion tests run only when the window has a title, so an untitled
                // window passes them even when the rule names a title, unless the untitled
                // condition rejected it above.
                if (string.IsNullOrEmpty(window_name) == false)
                {
                    // タイトル名が指定されている場合
                    if (string.IsNullOrEmpty(pisw_name) == false)
                    {
                        switch (pisw.TitleNameMatchCondition)
                        {
                            // The length check rejects titles shorter than the pattern before
                            // searching anywhere in the title.
                            case NameMatchCondition.PartialMatch:
                                // 取得したタイトル名が、指定された文字列以下または、
                                // タイトル名に指定された文字列が含まれていない
                                if (window_name.Length < pisw_name.Length
                                    || window_name.IndexOf(pisw_name) == -1)
                                {
                                    return false;
                                }
                                break;
                            // The search is limited to the first pattern-length characters, so
                            // only a prefix matches: "note" is found in "notepad", but "pad" is
                            // not, because only "not" is searched.
                            case NameMatchCondition.ForwardMatch:
                                // 取得したタイトル名が、指定された文字列以下または、
                                // タイトル名の先頭部分が指定された文字列に一致しない
                                if (window_name.Length < pisw_name.Length
                                    || window_name.IndexOf(pisw_name, 0, pisw_name.Length) == -1)
                                {
                                    return false;
                                }
                                break;
                            // The search starts at Length minus the pattern length: for "notepad"
                            // and "pad" it begins at index 4, finds "pad", and so the title
                            // matches.
                            case NameMatchCondition.BackwardMatch:
                                // 取得したタイトル名が、指定された文字列以下または、
                                // タイトル名の終端が指定された文字列に一致しない
                                if (window_name.Length < pisw_name.Length
                                    || window_name.IndexOf(pisw_name, window_name.Length - pisw_name.Length, pisw_name.Length) == -1)
                                {
                                    return false;
                                }
                                break;
                            // Any other condition requires exact equality.
                            default:
                                // 指定されたタイトル名に一致しない場合
                                if (pisw_name != window_name) return false;
                                break;
                        }
                    }

                    // タイトル名に含まない名前の確認
                    if (string.IsNullOrEmpty(window_name) == false)
                    {
                        // Each excluded word is lowercased separately when case-insensitive, and
                        // any word found inside the title rejects the window.
                        foreach (var name in pisw.TitleNameNotInclude)
                        {
                            // タイトル名に、除外する名前が含まれている場合
                            string exclusion_name = this.ApplicationData.Setting.CaseSensitiveWindowQueries ? name : name.ToLower();
                            if (exclusion_name.Length <= window_name.Length && window_name.Contains(exclusion_name)) return false;
                        }
                    }
                }

                // クラス名が指定されている場合
                if (string.IsNullOrEmpty(pisw.ClassName) == false)
                {
                    // クラス名の最大長
                    var class_name = new StringBuilder(Common.ClassNameMaxLength);

                    // クラス名を取得
                    NativeMethods.GetClassName(hwnd, class_name, class_name.Capacity);

                    // The class name is read only when the rule specifies one, using a buffer of
                    // Common.ClassNameMaxLength.
                    if (this.ApplicationData.Setting.CaseSensitiveWindowQueries)
                    {
                        pisw_name = pisw.ClassName;
                        window_name = class_name.ToString();
                    }
                    else
                    {
                        pisw_name = pisw.ClassName.ToLower();
                        window_name = class_name.ToString().ToLower();
                    }

                    // An empty class name rejects the window, because a class name was required.
                    if (string.IsNullOrEmpty(window_name))
                    {
                        return false;
                    }

                    // Uses the same partial, prefix, suffix and exact rules as the title.
                    switch (pisw.ClassNameMatchCondition)
                    {
                        case NameMatchCondition.PartialMatch:
                            // 取得したクラス名に部分一致しない場合
                            if (window_name.Length < pisw_name.Length
                                || window_name.IndexOf(pisw_name) == -1)
                            {
                                return false;
                            }
                            break;
                        case NameMatchCondition.ForwardMatch:
                            // 取得したクラス名の先頭部分に一致しない場合
                            if (window_name.Length < pisw_name.Length
                                || window_name.IndexOf(pisw_name, 0, pisw_name.Length) == -1)
                            {
                                return false;
                            }
                            break;
                        case NameMatchCondition.BackwardMatch:
                            // 取得したクラス名の終端に一致しない場合
                            if (window_name.Length < pisw_name.Length
                                || window_name.IndexOf(pisw_name, window_name.Length - pisw_name.Length, pisw_name.Length) == -1)
                            {
                                return false;
                            }
                            break;
                        default:
                            // クラス名が指定されたクラス名に一致しない場合
                            if (pisw_name != window_name) return false;
                            break;
                    }
                }

                // Gets the owning process from the window, opens it with query and read access,
                // gets the executable path and closes the handle again.
                if (string.IsNullOrEmpty(pisw.FileName) == false)
                {
                    NativeMethods.GetWindowThreadProcessId(hwnd, out int process_id);

                    var process_handle = NativeMethods.OpenProcess(ProcessAccessFlags.VirtualMemoryRead | ProcessAccessFlags.QueryInformation, false, process_id);

                    // プロセス ハンドルからファイル パスを取得
                    string file_path = Processing.GetFilePathFromProcessHandle(process_handle);

                    NativeMethods.CloseHandle(process_handle);

                    // When no path was obtained, the rule cannot match.
                    if (string.IsNullOrEmpty(file_path)) return false;

                    if (this.ApplicationData.Setting.CaseSensitiveWindowQueries)
                    {
                        pisw_name = pisw.FileName;
                        window_name = file_path;
                    }
                    else
                    {
                        pisw_name = pisw.FileName.ToLower();
                        window_name = file_path.ToLower();
                    }

                    // Without a path, either the base name or the full file name matches: for a
                    // path ending in app.exe, both "app" and "app.exe" are accepted.
                    if (pisw.FileNameMatchCondition == FileNameMatchCondition.DoNotIncludePath)
                    {
                        if (pisw_name != Path.GetFileNameWithoutExtension(window_name)
                            && pisw_name != Path.GetFileName(window_name))
                        {
                            // 処理対象外
                            return false;
                        }
                    }
                    else
                    {
                        // Otherwise the whole path must be equal.
                        if (pisw_name != window_name)
                        {
                            return false;
                        }
                    }
                }

                // The size comes from rcNormalPosition, the restored rectangle, so a maximized
                // window is compared by its restored size.
                if (pisw.DoNotProcessSize.Count != 0)
                {
                    var window_size = new System.Windows.Size
                    {
                        Width = window_placement.rcNormalPosition.Right - window_placement.rcNormalPosition.Left,
                        Height = window_placement.rcNormalPosition.Bottom - window_placement.rcNormalPosition.Top
                    };

                    foreach (var size_xy in pisw.DoNotProcessSize)
                    {
                        // Only an exact match of both width and height excludes the window.
                        if (window_size.Width == size_xy.Width && window_size.Height == size_xy.Height)
                        {
                            return false;
                        }
                    }
                }

                // Reached only when every configured check has passed.
                ret = true;
            }
            catch
            {

            }

            return ret;
        }

        /// <summary>
        /// 通常ウィンドウの場合のみ処理するか確認
        /// </summary>
        /// <param name="processing_item">処理情報</param>
        /// <param name="window_placement">ウィンドウの配置</param>
        /// <param name="hot_key_processing">ホットキー処理呼出時はtrue</param>
        /// <returns></returns>
        private bool ConfirmConditionsProcessOnlyWhenNormalWindow(ProcessingItem processing_item, ref WINDOWPLACEMENT window_placement, bool hot_key_processing)
        {
            // Hotkey calls bypass this check; otherwise the item is rejected only when it requires
            // a normal window and showCmd is not ShowNormal.
            bool ret = true;

            if (hot_key_processing == false &&
                processing_item.ProcessOnlyWhenNormalWindow &&
                window_placement.showCmd != NativeMethods.ShowWindow_Cmd.ShowNormal)
            {
                ret = false;
            }
            
            return ret;
        }

        /// <summary>
        /// 表示先条件が対応してるか
        /// </summary>
        /// <param name="pisw">指定ウィンドウの処理の設定</param>
        /// <param name="processing_item">処理情報</param>
        /// <param name="hwnd">ウィンドウ ハンドル</param>
        /// <returns></returns>
        private bool ConfirmDisplayToProcess(
            ProcessingInformationSpecifiedWindow pisw,
            ProcessingItem processing_item,
            nint hwnd)
        {
            // Rejects only in display-coordinate mode with OnlySpecifiedDisplay, and only when the
            // monitor holding the window has a device name other than the item's display.
            bool ret = true;

            // 画面全体を対象としてる場合
            if (this.ApplicationData.Setting.CoordinateSpecificationMethod == CoordinateSpecificationMethod.Display &&
                // 処理するウィンドウのみを表示標準にした場合
                pisw.DisplayToUseAsStandard == DisplayToUseAsStandard.OnlySpecifiedDisplay &&
                // 処理条件で指定してるディスプレイ名と、ウィンドウに指定してるディスプレイ名が対応してない場合
                processing_item.LocationAndSize.Display != Forms.Screen.FromHandle(hwnd).DeviceName)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// ウィンドウの処理
        /// </summary>
        /// <param name="pisw">指定ウィンドウの処理の設定</param>
        /// <param name="processing_item">処理の方法</param>
        /// <param name="hwnd">ウィンドウ ハンドル</param>
        /// <param name="window_placement">ウィンドウの配置</param>
        /// <param name="hot_key">ホットキー処理呼出時true</param>
        private void ProcessingWindow(
            ProcessingInformationSpecifiedWindow pisw,
            ProcessingItem processing_item, 
            nint hwnd,
            ref WINDOWPLACEMENT window_placement,
            bool hot_key)
        {
            // Begins from the restored rectangle, adjusts it by the target state, and compares the
            // result with the original to decide whether SetWindowPos is needed. The window is
            // restored to normal first if required, then z-order and position are applied, then
            // maximize or minimize, then transparency.
            try
            {
                // 現在のウィンドウの座標とサイズ
                var window_size_xy = new Rectangle(window_placement.rcNormalPosition.Left,
                    window_placement.rcNormalPosition.Top,
                    window_placement.rcNormalPosition.Right - window_placement.rcNormalPosition.Left,
                    window_placement.rcNormalPosition.Bottom - window_placement.rcNormalPosition.Top);

                // 通常ウィンドウにする必要がある場合は true
                bool show = false;

                // ウィンドウが表示されてるディスプレイを取得
                var screen = Forms.Screen.FromHandle(hwnd);

                // 移動後の各ディスプレイの座標とサイズを取得
                var display_location_and_size = Processing.GetDisplayLocationAndSizeAfterChanging(
                    this.ApplicationData.Setting.CoordinateSpecificationMethod,
                    hwnd,
                    pisw.DisplayToUseAsStandard,
                    processing_item.LocationAndSize.Display,
                    hot_key);

                // The target rectangle is computed here; the actual state change happens after
                // positioning.
                switch (processing_item.WindowState)
                {
                    // Keeps the window's offset from the working area when moving it to another
                    // display: with a working-area X of 0, Left 100 and a target display X of
                    // 1920, the new X is 2020.
                    case TargetWindowState.DoNotChange:
                        // 画面全体を対象としてる場合
                        if (this.ApplicationData.Setting.CoordinateSpecificationMethod == CoordinateSpecificationMethod.Display &&
                            // 処理するウィンドウも表示標準にした場合
                            pisw.DisplayToUseAsStandard == DisplayToUseAsStandard.MoveToSpecifiedDisplay &&
                            // 処理条件で指定してるディスプレイ名と、ウィンドウに指定してるディスプレイ名が対応してない場合
                            processing_item.LocationAndSize.Display != screen.DeviceName)
                        {
                            // 今のディスプレイでの位置を保って、指定ディスプレイに移動
                            window_size_xy.X = display_location_and_size.X + (window_placement.rcNormalPosition.Left - screen.WorkingArea.X);
                            window_size_xy.Y = display_location_and_size.Y + (window_placement.rcNormalPosition.Top - screen.WorkingArea.Y);
                        }
                        break;
                    // The computed rectangle replaces the current one, and show forces a restore
                    // to normal before it is applied.
                    case TargetWindowState.Normal:
                        // ウィンドウが最大化・最小化の場合、ウィンドウを通常サイズに変更
                        window_size_xy = Processing.CalculateLocationAndSize(this.ApplicationData,
                            hwnd,
                            window_placement,
                            processing_item.LocationAndSize,
                            pisw.DisplayToUseAsStandard,
                            processing_item.LocationAndSize.ClientArea);
                        show = true;
                        break;
                    // Moves the restored top-left corner to the target display, so the later
                    // maximize or minimize is applied to a window placed there.
                    case TargetWindowState.Maximize:
                    case TargetWindowState.Minimize:
                        // 画面全体を対象としてる場合
                        if (this.ApplicationData.Setting.CoordinateSpecificationMethod == CoordinateSpecificationMethod.Display &&
                            // 処理条件に指定してるディスプレイ名とウィンドウのディスプレイ名が異なる場合
                            pisw.DisplayToUseAsStandard == DisplayToUseAsStandard.MoveToSpecifiedDisplay &&
                            processing_item.LocationAndSize.Display != screen.DeviceName)
                        {
                            // 指定ディスプレイの左上の座標にウィンドウの左上の座標を移動
                            window_size_xy.X = display_location_and_size.X;
                            window_size_xy.Y = display_location_and_size.Y;
                        }
                        break;
                }

                // SWP_NOACTIVATE keeps repositioning from activating the window.
                int flags = (int)SWP.SWP_NOACTIVATE;

                bool window_change = false;

                // ウィンドウのサイズまたは座標をもとに戻す必要がある場合
                if (window_size_xy.X != window_placement.rcNormalPosition.Left ||
                    window_size_xy.Y != window_placement.rcNormalPosition.Top ||
                    window_size_xy.Width != window_placement.rcNormalPosition.Right - window_placement.rcNormalPosition.Left ||
                    window_size_xy.Height != window_placement.rcNormalPosition.Bottom - window_placement.rcNormalPosition.Top)
                {
                    // Any difference in position or size forces both SetWindowPos and a restore to
                    // normal.
                    window_change = true;
                    show = true;
                }

                // The insert-after value only takes effect when SWP_NOZORDER is not set.
                int top_most_window_handle = (int)HwndInsertAfter.HWND_NOTOPMOST;
                switch (processing_item.Forefront)
                {
                    // Marks a change only when the window is currently topmost, and HWND_NOTOPMOST
                    // then removes that state.
                    case Forefront.Cancel:
                        // 最前面の場合
                        if ((NativeMethods.GetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE) & NativeMethods.WS_EX_TOPMOST) == NativeMethods.WS_EX_TOPMOST)
                        {
                            top_most_window_handle = (int)HwndInsertAfter.HWND_NOTOPMOST;
                            window_change = true;
                        }
                        break;
                    // Adds topmost only when it is missing; an already-topmost window keeps its
                    // z-order.
                    case Forefront.Always:
                        // 最前面で無い場合
                        if ((NativeMethods.GetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE) & NativeMethods.WS_EX_TOPMOST) != NativeMethods.WS_EX_TOPMOST)
                        {
                            top_most_window_handle = (int)HwndInsertAfter.HWND_TOPMOST;
                            window_change = true;
                        }
                        else
                        {
                            flags |= (int)SWP.SWP_NOZORDER;
                        }
                        break;
                    // Brings the window to the foreground directly, so SetWindowPos leaves the
                    // z-order unchanged.
                    case Forefront.Forefront:
                        // 最前面のウィンドウにする
                        NativeMethods.SetForegroundWindow(hwnd);
                        flags |= (int)SWP.SWP_NOZORDER;
                        break;
                    default:
                        // ウィンドウの順序を変更しない (SWP_NOZORDER)
                        flags |= (int)SWP.SWP_NOZORDER;
                        break;
                }

                // 通常ウィンドウで無い場合
                if (show && window_placement.showCmd != NativeMethods.ShowWindow_Cmd.ShowNormal)
                {
                    // Restoring first means the new rectangle applies to a normally shown window.
                    NativeMethods.ShowWindow(hwnd, NativeMethods.ShowWindow_Cmd.ShowNormal);
                }

                // サイズまたは、座標をもとに戻す
                if (window_change)
                {
                    // Called only when position, size or topmost state changed.
                    NativeMethods.SetWindowPos(hwnd,
                        top_most_window_handle,
                        window_size_xy.X,
                        window_size_xy.Y,
                        window_size_xy.Width,
                        window_size_xy.Height,
                        flags);
                }

                // Runs after positioning, so maximize or minimize happens from the new restored
                // placement.
                switch (processing_item.WindowState)
                {
                    case TargetWindowState.Maximize:
                        if (window_placement.showCmd != NativeMethods.ShowWindow_Cmd.ShowMaximized)
                        {
                            NativeMethods.ShowWindow(hwnd, NativeMethods.ShowWindow_Cmd.ShowMaximized);
                        }
                        break;
                    case TargetWindowState.Minimize:
                        // Skipped when showCmd already equals SW_MINIMIZE.
                        if (window_placement.showCmd != (int)SW.SW_MINIMIZE)
                        {
                            NativeMethods.ShowWindow(hwnd, (int)SW.SW_MINIMIZE);
                        }
                        break;
                }

                // Adds WS_EX_LAYERED when it is missing (the XOR sets the bit because it is known
                // to be clear), then sets the alpha only when it differs from Transparency; with
                // LWA_ALPHA, 0 is fully transparent and 255 opaque.
                if (processing_item.SpecifyTransparency)
                {
                    // レイヤードウィンドウの指定
                    if ((NativeMethods.GetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE) & NativeMethods.WS_EX_LAYERED) != NativeMethods.WS_EX_LAYERED)
                    {
                        // レイヤードウィンドウのスタイルを追加
                        NativeMethods.SetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE, (int)(NativeMethods.GetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE) ^ NativeMethods.WS_EX_LAYERED));
                    }

                    NativeMethods.GetLayeredWindowAttributes(hwnd, out _, out byte bAlpha, out _);

                    if (bAlpha != processing_item.Transparency)
                    {
                        // 透明度の設定
                        NativeMethods.SetLayeredWindowAttributes(hwnd, 0, (byte)processing_item.Transparency, NativeMethods.LWA_ALPHA);
                    }
                }
            }
            catch
            {

            }
        }
    }
}

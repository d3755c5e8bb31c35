/*
 * Snaps a window that is being dragged with the mouse to the edges of the screen's working area or
 * of other windows. MouseMoveWindow's MoveStart handler records the window, the cursor offset, the
 * starting size and, if enabled, a snapshot of the other windows' rectangles, then starts a 10 ms
 * timer. Each tick computes where the window would be if it simply followed the cursor; when an
 * edge comes within the decision distance, the window is pinned there and PasteStopwatch runs.
 * Pinning ends after the stop time or on a key press and release, and WaitLeavingPasteRange then
 * blocks re-snapping until the window leaves range. MoveStop stops the timer and leaves a
 * still-pinned window at the pasted location.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Threading;
using EvbeRix.FEMouseMoveWindow;
using Forms = System.Windows.Forms;

namespace RenneMex.Source
{
    /// <summary>
    /// マグネット (マウスで移動中のウィンドウを画面の端や別のウィンドウに貼り付ける)
    /// </summary>
    public class MagnetProcessing
    {
        /// <summary>
        /// アプリケーションのデータ
        /// </summary>
        private readonly ApplicationData ApplicationData;

        /// <summary>
        /// ウィンドウの移動を検知する
        /// </summary>
        private readonly MouseMoveWindow MouseMoveWindow = new();

        /// <summary>
        /// 移動中のウィンドウを確認するタイマー
        /// </summary>
        private readonly DispatcherTimer TimerMoving = new() { Interval = TimeSpan.FromMilliseconds(10) };

        /// <summary>
        /// 貼り付けた時間を計る (動いている間は貼り付け中)
        /// </summary>
        private readonly Stopwatch PasteStopwatch = new();

        /// <summary>
        /// 移動中のウィンドウ
        /// </summary>
        private IntPtr MovingHwnd;

        /// <summary>
        /// マウス カーソルからウィンドウの左上までの距離
        /// </summary>
        private Size CursorOffset;

        /// <summary>
        /// 移動開始時のウィンドウのサイズ (変わった時はサイズ変更のため貼り付けない)
        /// </summary>
        private Size StartSize;

        /// <summary>
        /// 貼り付け先になる別のウィンドウ
        /// </summary>
        private readonly List<Rectangle> OtherWindowRectangles = new();

        /// <summary>
        /// 貼り付けた位置
        /// </summary>
        private Point PastedLocation;

        /// <summary>
        /// 貼り付けを終えた後、貼り付けの範囲を出るまで再び貼り付けない
        /// </summary>
        private bool WaitLeavingPasteRange;

        /// <summary>
        /// 貼り付け中にキーが押されたか
        /// </summary>
        private bool KeyPressedWhilePasting;

        /// <summary>
        /// 貼り付けて止める時間 (ミリ秒)
        /// </summary>
        private int StopTimeWhenPasting;

        /// <summary>
        /// インスタンスを初期化せずに、直接使用しないでください。
        /// </summary>
        public MagnetProcessing()
        {
            // The parameterless constructor always throws, so instances must be created with the
            // ApplicationData overload.
            throw new Exception("Do not use.");
        }

        /// <summary>
        /// マグネットの処理を開始
        /// </summary>
        /// <param name="application_data">アプリケーションのデータ</param>
        public MagnetProcessing(ApplicationData application_data)
        {
            ApplicationData = application_data;
            // The stop time is cached because every 10 ms tick reads it; it is refreshed only when
            // the Magnet_StopTimeWhenPasting processing event is raised.
            StopTimeWhenPasting = ApplicationData.Setting.StopTimeWhenPastedToTheScreenEdge;

            TimerMoving.Tick += TimerMoving_Tick;
            MouseMoveWindow.MoveStart += MouseMoveWindow_MoveStart;
            MouseMoveWindow.MoveStop += MouseMoveWindow_MoveStop;
            MouseMoveWindow.Start();

            // Dispose removes this handler; until then ApplicationData holds a reference to this
            // object through its event.
            ApplicationData.ProcessingEvent += ApplicationData_ProcessingEvent;
        }

        /// <summary>
        /// 処理を終了
        /// </summary>
        public void Dispose()
        {
            ApplicationData.ProcessingEvent -= ApplicationData_ProcessingEvent;
            MouseMoveWindow.Stop();
            TimerMoving.Stop();
        }

        /// <summary>
        /// 設定の変更
        /// </summary>
        private void ApplicationData_ProcessingEvent(object sender, ProcessingEventArgs e)
        {
            try
            {
                // Every other event value is ignored here.
                if (e.ProcessingEventValue == ProcessingEventValue.Magnet_StopTimeWhenPasting)
                {
                    StopTimeWhenPasting = ApplicationData.Setting.StopTimeWhenPastedToTheScreenEdge;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 移動開始 (ウィンドウとカーソルの位置、別のウィンドウの位置を記録)
        /// </summary>
        private void MouseMoveWindow_MoveStart(object sender, StartWindowMoveMouseEventArgs e)
        {
            try
            {
                MovingHwnd = e.Hwnd;
                NativeMethods.GetWindowRect(MovingHwnd, out RECT rect);
                NativeMethods.GetCursorPos(out POINT cursor);
                // For example, with the cursor at (500, 300) and the window's top-left at (400,
                // 280), the offset is (100, 20), and each tick places the free rectangle's
                // top-left at the cursor minus (100, 20).
                CursorOffset = new Size(cursor.x - rect.Left, cursor.y - rect.Top);
                // The tick uses this as the free rectangle's size and compares it with the live
                // size to tell a resize from a move.
                StartSize = new Size(rect.Right - rect.Left, rect.Bottom - rect.Top);
                PasteStopwatch.Reset();
                WaitLeavingPasteRange = false;

                // The list is rebuilt at every drag start and not updated during the drag, so it
                // reflects where the other windows were when the move began.
                OtherWindowRectangles.Clear();
                if (ApplicationData.Setting.PasteIntoAnotherWindow)
                {
                    WindowHandleList window_handle_list = new();
                    NativeMethods.EnumWindows(new NativeMethodsDelegate.EnumWindowCallbackDelegate(Processing.EnumerateHwnd), ref window_handle_list);
                    foreach (IntPtr hwnd in window_handle_list.Hwnd)
                    {
                        NativeMethods.GetWindowRect(hwnd, out RECT other);
                        // This skips the dragged window itself, minimized windows and rectangles
                        // with no width or height.
                        if (hwnd != MovingHwnd && NativeMethods.IsIconic(hwnd) == false && other.Right > other.Left && other.Bottom > other.Top)
                        {
                            OtherWindowRectangles.Add(Rectangle.FromLTRB(other.Left, other.Top, other.Right, other.Bottom));
                        }
                    }
                }

                TimerMoving.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 移動終了 (貼り付け中なら貼り付けた位置に留めて終わる)
        /// </summary>
        private void MouseMoveWindow_MoveStop(object sender, StopWindowMoveMouseEventArgs e)
        {
            TimerMoving.Stop();
            if (PasteStopwatch.IsRunning)
            {
                // If the window is still pinned when the drag ends, it is placed at the pasted
                // location one last time. This keeps it snapped even if the final cursor movement
                // dragged it away.
                MoveToPastedLocation();
            }
            PasteStopwatch.Reset();
            MovingHwnd = IntPtr.Zero;
        }

        /// <summary>
        /// 移動中: カーソルに従う位置が貼り付けの範囲なら貼り付け、止める時間を過ぎたらカーソルに従わせる
        /// </summary>
        private void TimerMoving_Tick(object sender, EventArgs e)
        {
            try
            {
                NativeMethods.GetWindowRect(MovingHwnd, out RECT rect);
                NativeMethods.GetCursorPos(out POINT cursor);
                // This is where the window would be without snapping. With the offset (100, 20), a
                // cursor at (610, 420) and a size of 800×600, it is the rectangle from (510, 400)
                // to (1310, 1000).
                Rectangle free = new Rectangle(new Point(cursor.x - CursorOffset.Width, cursor.y - CursorOffset.Height), StartSize);

                // サイズ変更の時は、この操作の間は何もしない
                if (free.Size != new Size(rect.Right - rect.Left, rect.Bottom - rect.Top))
                {
                    // Once the size changes, the timer stays stopped for the rest of this drag, so
                    // there is no snapping until the next MoveStart starts it again.
                    TimerMoving.Stop();
                    PasteStopwatch.Reset();
                    return;
                }

                if (PasteStopwatch.IsRunning)
                {
                    // For example, with a stop time of 300 ms, the tick at 310 ms ends the paste.
                    // Before then, each tick puts the window back, because the system's drag keeps
                    // moving it with the cursor.
                    if (PasteStopwatch.ElapsedMilliseconds >= StopTimeWhenPasting
                        || (ApplicationData.Setting.PressAndHoldTheKeyWhilePasting && KeyReleasedWhilePasting()))
                    {
                        EndPaste();
                    }
                    else
                    {
                        MoveToPastedLocation();
                    }
                    // No new paste position is looked for while pinned or on the tick that ended
                    // the paste.
                    return;
                }

                Point? paste_location = GetPasteLocation(free);
                if (paste_location is null)
                {
                    // Leaving the snap range clears the wait, so approaching an edge again can
                    // snap.
                    WaitLeavingPasteRange = false;
                }
                else if (WaitLeavingPasteRange == false)
                {
                    // This is reset so that only a key pressed during this paste can end it early.
                    KeyPressedWhilePasting = false;
                    PastedLocation = paste_location.Value;
                    PasteStopwatch.Restart();
                    MoveToPastedLocation();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 貼り付けた位置にウィンドウを移動 (留める)
        /// </summary>
        private void MoveToPastedLocation()
        {
            // Because of SWP_NOSIZE, the zero width and height are ignored. The size, Z order and
            // activation are all left as they are.
            NativeMethods.SetWindowPos(MovingHwnd, IntPtr.Zero, PastedLocation.X, PastedLocation.Y, 0, 0, NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOZORDER | NativeMethods.SWP_NOACTIVATE);
        }

        /// <summary>
        /// 貼り付けを終了 (範囲を出るまで再び貼り付けない)
        /// </summary>
        private void EndPaste()
        {
            WaitLeavingPasteRange = true;
            PasteStopwatch.Reset();
        }

        /// <summary>
        /// 貼り付け中にキーが押されて離されたか
        /// </summary>
        private bool KeyReleasedWhilePasting()
        {
            // Returns true only on a tick where no key is down after some earlier tick of this
            // paste saw a key down. While a key is held, it returns false, so the paste ends on
            // release.
            bool key_down = false;

            // マウスのボタン (0x01 - 0x06) 以外のキー
            for (int virtual_key = 0x08; virtual_key <= 0xFE; virtual_key++)
            {
                // The high bit of GetAsyncKeyState means the key is down right now. The loop
                // starts at 0x08, which skips the mouse button codes.
                if ((NativeMethods.GetAsyncKeyState(virtual_key) & 0x8000) != 0)
                {
                    key_down = true;
                    break;
                }
            }

            if (key_down)
            {
                KeyPressedWhilePasting = true;
                return false;
            }

            return KeyPressedWhilePasting;
        }

        /// <summary>
        /// 貼り付ける位置を取得
        /// </summary>
        /// <param name="free">カーソルに従う時のウィンドウの位置とサイズ</param>
        /// <returns>貼り付ける位置 (貼り付けの範囲でない時は null)</returns>
        private Point? GetPasteLocation(Rectangle free)
        {
            Setting setting = ApplicationData.Setting;
            int distance = setting.DecisionDistanceToPasteToTheScreenEdge;
            int? x = null, y = null;

            if (setting.PasteToTheEdgeOfScreen)
            {
                // Screen.FromRectangle picks the screen holding the largest part of the free
                // rectangle. WorkingArea excludes the taskbar.
                Rectangle area = Forms.Screen.FromRectangle(free).WorkingArea;
                if (setting.MoveThePastePosition)
                {
                    // The paste targets move inward by the shift settings. For example, a left
                    // shift of 10 on a working area starting at 0 makes the left target 10.
                    area = Rectangle.FromLTRB(area.Left + setting.ShiftAwayFromScreenEdgeLeft, area.Top + setting.ShiftAwayFromScreenEdgeTop, area.Right - setting.ShiftAwayFromScreenEdgeRight, area.Bottom - setting.ShiftAwayFromScreenEdgeBottom);
                }

                // For each axis, the first check that falls within distance wins and later ones
                // keep it. The left edge is checked before the right, and the screen before other
                // windows.
                x = PasteEdge(x, free.Left, area.Left, free.Left, distance);
                x = PasteEdge(x, free.Right, area.Right, free.Left, distance);
                y = PasteEdge(y, free.Top, area.Top, free.Top, distance);
                y = PasteEdge(y, free.Bottom, area.Bottom, free.Top, distance);
            }

            if (setting.PasteIntoAnotherWindow)
            {
                foreach (Rectangle other in OtherWindowRectangles)
                {
                    // 縦に重なる時は左右の辺、横に重なる時は上下の辺に貼り付ける
                    if (free.Top < other.Bottom && other.Top < free.Bottom)
                    {
                        // This snaps the free window's left edge to the other window's right edge,
                        // and its right edge to the other window's left edge. The check only
                        // applies when the two windows overlap vertically, so far-off windows do
                        // not attract.
                        x = PasteEdge(x, free.Left, other.Right, free.Left, distance);
                        x = PasteEdge(x, free.Right, other.Left, free.Left, distance);
                    }
                    if (free.Left < other.Right && other.Left < free.Right)
                    {
                        y = PasteEdge(y, free.Top, other.Bottom, free.Top, distance);
                        y = PasteEdge(y, free.Bottom, other.Top, free.Top, distance);
                    }
                }
            }

            if (x is null && y is null)
            {
                return null;
            }

            // If only one axis snapped, the other axis keeps following the cursor.
            return new Point(x ?? free.Left, y ?? free.Top);
        }

        /// <summary>
        /// 辺が貼り付け先の辺から判定距離内なら、辺を合わせた時の左上の座標を返す (既に決まっている時はそのまま)
        /// </summary>
        /// <param name="current">既に決まっている座標</param>
        /// <param name="edge">ウィンドウの辺</param>
        /// <param name="target">貼り付け先の辺</param>
        /// <param name="origin">ウィンドウの左上の座標</param>
        /// <param name="distance">判定距離</param>
        private static int? PasteEdge(int? current, int edge, int target, int origin, int distance)
        {
            if (current is null && Math.Abs(edge - target) <= distance)
            {
                // This returns the new top-left coordinate, which moves the edge exactly onto the
                // target. For example, with free.Left 880, free.Right 1915, a target of 1920 and a
                // distance of 10, it returns 880 + 5 = 885.
                return origin + (target - edge);
            }

            return current;
        }
    }
}

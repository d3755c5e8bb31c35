/*
 * Registers global hotkeys with Windows for the application's message window, releases them, and
 * carries out the action tied to a hotkey on a given window. RegisterAllHotKeys walks the
 * per-window processing items first and then the standalone hotkey list. It hands out consecutive
 * ids from 0 and stores each id, or -1 on failure, on the item itself. UnregisterAllHotKeys then
 * releases only the ids that were actually taken. PerformTheSpecifiedHotKeyAction handles toggles
 * and event-raising actions directly; for every other action it restores the window to its normal
 * show state and moves or resizes it from its normal-position rectangle.
 */
using System;

namespace RenneMex.Source
{
    /// <summary>
    /// HotKey処理クラス
    /// </summary>
    public static class HotKeyProcessing
    {
        /// <summary>
        /// すべてのHotKeyを登録
        /// </summary>
        /// <param name="application_data"></param>
        public static void RegisterAllHotKeys(ApplicationData application_data)
        {
            // When WindowIsStopOnFullScreen is true nothing is registered, and every
            // HotKeyParamNumber keeps the value it already held.
            if (!application_data.WindowIsStopOnFullScreen)
            {
                //排他指定
                int hot_key_number = 0;

                //特定のウィンドウでのホットキー
                foreach (ProcessingInformationSpecifiedWindow specified_window in application_data.Setting.ProcessingInformationSpecifiedWindow)
                {
                    // Ids are handed out in list order, so the id an item gets depends on how many
                    // registrations before it succeeded.
                    foreach (ProcessingItem hot_key in specified_window.ProcessingItem)
                    {
                        // A failed registration does not use up an id, so ids stay dense. For
                        // example, if the first item fails and the second succeeds, the second
                        // gets 0.
                        if (RegisterHotKey(application_data.HotKeyMessageWindowHwnd, hot_key.HotKey, hot_key_number))
                        {
                            //登録可能
                            hot_key.HotKeyParamNumber = hot_key_number;
                            // The counter is shared with the standalone loop below. If two window
                            // items take 0 and 1, the first standalone hotkey that registers gets
                            // 2.
                            hot_key_number++;
                        }
                        else
                        {
                            // -1 marks "not registered", and UnregisterAllHotKeys skips it.
                            hot_key.HotKeyParamNumber = -1;
                        }
                    }
                }

                //HotKeyごとの登録
                foreach (HotKeyInformation hot_key_information in application_data.Setting.HotKeyInformation)
                {
                    // Numbering continues from where the window items stopped, so ids never
                    // collide between the two lists.
                    if (RegisterHotKey(application_data.HotKeyMessageWindowHwnd, hot_key_information.HotKeyValue, hot_key_number))
                    {
                        //登録可能
                        hot_key_information.HotKeyParamNumber = hot_key_number;
                        hot_key_number++;
                    }
                    else
                    {
                        // A standalone hotkey marked -1 cannot be matched by any hotkey message,
                        // so its action only runs through the control's select button.
                        hot_key_information.HotKeyParamNumber = -1;
                    }
                }
            }
        }

        /// <summary>
        /// HotKeyを登録
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="hotkey_information"></param>
        /// <param name="hotkey_number"></param>
        /// <returns>HOTKEYが登録できるとき、true</returns>
        private static bool RegisterHotKey(IntPtr hwnd, EvbeRix.FEHotKeyWPF.HotKeyInformation hotkey_information, int hotkey_number)
        {
            // Stays false unless the OS call below is actually made and succeeds.
            bool result = false;
            // Each set flag on the hotkey information is OR-ed into this mask, so Ctrl+Shift gives
            // MOD_CONTROL | MOD_SHIFT.
            uint fsModifiers = 0;

            if (hotkey_information.Alt)
            {
                fsModifiers = fsModifiers | NativeMethods.MOD_ALT;
            }
            if (hotkey_information.Ctrl)
            {
                fsModifiers = fsModifiers | NativeMethods.MOD_CONTROL;
            }
            if (hotkey_information.Shift)
            {
                fsModifiers = fsModifiers | NativeMethods.MOD_SHIFT;
            }
            if (hotkey_information.Windows)
            {
                fsModifiers = fsModifiers | NativeMethods.MOD_WIN;
            }

            // A combination with neither a modifier nor a key is never sent to the OS and reports
            // false, which the caller stores as -1. A modifier alone with KeyCharacter 0 is still
            // attempted.
            if (fsModifiers != 0 || hotkey_information.KeyCharacter != 0)
            {
                // The id given here comes back as wParam of the hotkey message sent to hwnd, which
                // is how HotKeyWindowProcessing finds the matching entry. KeyCharacter is passed
                // as the virtual-key argument.
                result = NativeMethods.RegisterHotKey(hwnd, hotkey_number, fsModifiers, (uint)hotkey_information.KeyCharacter);
            }

            // Also false when the OS refuses the combination, for example one already held by
            // another registration.
            return result;
        }

        /// <summary>
        /// すべてのHotKeyを解除
        /// </summary>
        /// <param name="application_data"></param>
        public static void UnregisterAllHotKeys(ApplicationData application_data)
        {
            // Only ids that RegisterAllHotKeys recorded as taken are released, and the stored
            // numbers are not reset here.
            foreach (HotKeyInformation hotkey_information in application_data.Setting.HotKeyInformation)
            {
                if (hotkey_information.HotKeyParamNumber != -1)
                {
                    NativeMethods.UnregisterHotKey(application_data.HotKeyMessageWindowHwnd, hotkey_information.HotKeyParamNumber);
                }
            }

            //特定のウィンドウでのホットキー
            foreach (ProcessingInformationSpecifiedWindow specified_window in application_data.Setting.ProcessingInformationSpecifiedWindow)
            {
                // Window items are released with the same -1 check, so items that never registered
                // are skipped.
                foreach (ProcessingItem hot_key in specified_window.ProcessingItem)
                {
                    if (hot_key.HotKeyParamNumber != -1)
                    {
                        NativeMethods.UnregisterHotKey(application_data.HotKeyMessageWindowHwnd, hot_key.HotKeyParamNumber);
                    }
                }
            }
        }

        /// <summary>
        /// ホットキーの動作を実行
        /// </summary>
        /// <param name="application_data"></param>
        /// <param name="hwnd"></param>
        /// <param name="hot_key_information"></param>
        public static void PerformTheSpecifiedHotKeyAction(ApplicationData application_data, IntPtr hwnd, HotKeyInformation hot_key_information)
        {
            // Each action either returns early or falls through to the geometry switch below.
            HotKeyItem hot_key_task = hot_key_information.HotKeyItem;

            // This and the four branches that follow return before the placement step, so they
            // never restore a minimized or maximized window. This branch flips the flag and then
            // raises an event so that listeners can react to the new state.
            if (hot_key_task == HotKeyItem.StartStopSpecifiedWindowProcessing)
            {
                application_data.Setting.SpecifiedWindow = !application_data.Setting.SpecifiedWindow;
                application_data.DoProcessingEvent(ProcessingEventValue.SpecifiedWindow_SpecifiedWindowValidState);
                return;
            }
            else if (hot_key_task == HotKeyItem.AlwaysForefrontOrCancel)
            {
                //常に最前面
                if ((NativeMethods.GetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE) & NativeMethods.WS_EX_TOPMOST) == NativeMethods.WS_EX_TOPMOST)
                {
                    //常に最前面解除
                    NativeMethods.SetWindowPos(hwnd, NativeMethods.HWND_NOTOPMOST, 0, 0, 0, 0, NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOMOVE);
                }
                else
                {
                    //常に最前面
                    NativeMethods.SetWindowPos(hwnd, NativeMethods.HWND_TOPMOST, 0, 0, 0, 0, NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOMOVE);
                }
                // Topmost is toggled from the window's current extended style, and SWP_NOSIZE |
                // SWP_NOMOVE keep its rectangle unchanged.
                return;
            }
            else if (hot_key_task == HotKeyItem.SpecifyOrCancelTransparency)
            {
                //透明性を指定/解除
                if ((NativeMethods.GetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE) & NativeMethods.WS_EX_LAYERED) == NativeMethods.WS_EX_LAYERED)
                {
                    //透明化の場合は、ウィンドウを表示、元に戻す
                    NativeMethods.SetLayeredWindowAttributes(hwnd, 0, 255, NativeMethods.LWA_ALPHA);
                    // The layered bit is known to be set here, so XOR clears it. Opacity is first
                    // reset to 255 so the window is fully opaque before layering is removed.
                    NativeMethods.SetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE, (int)(NativeMethods.GetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE) ^ NativeMethods.WS_EX_LAYERED));
                }
                else
                {
                    //透明化の場合は、ウィンドウを非表示、透明化
                    NativeMethods.SetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE, (int)(NativeMethods.GetWindowLongPtr(hwnd, NativeMethods.GWL_EXSTYLE) ^ NativeMethods.WS_EX_LAYERED));
                    // The bit is known to be clear, so XOR sets it. The window must be layered
                    // before the alpha takes effect. Transparency is cast to byte as the alpha,
                    // where 255 is opaque and 0 invisible; for example, 128 gives about half
                    // opacity.
                    NativeMethods.SetLayeredWindowAttributes(hwnd, 0, (byte)hot_key_information.Transparency, NativeMethods.LWA_ALPHA);
                }
                // Returns before the placement step, so toggling transparency leaves the window's
                // show state as it was.
                return;
            }
            else if (hot_key_task == HotKeyItem.BulkExecutionOfSpecifiedWindow)
            {
                //対象ウィンドウを一括実行
                application_data.DoProcessingEvent(ProcessingEventValue.BulkExecutionOfSpecifiedWindow);
                // The work itself is done by whichever listeners handle this event value.
                return;
            }
            else if (hot_key_task == HotKeyItem.ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow)
            {
                //対象ウィンドウの最上位のウィンドウのみ処理する
                application_data.DoProcessingEvent(ProcessingEventValue.ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow);
                // As with bulk execution, only the event is raised here and the window is not
                // touched.
                return;
            }

            // rcNormalPosition is the restored-state rectangle, so moves and resizes below start
            // from it even when the window was maximized.
            NativeMethods.GetWindowPlacement(hwnd, out WINDOWPLACEMENT window_placement);

            // Any other show state, such as minimized or maximized, is restored first so that the
            // SetWindowPos calls below act on a normal window.
            if (window_placement.showCmd != (int)SW.SW_SHOWNORMAL)
            {
                //通常の状態に戻す
                NativeMethods.ShowWindow(hwnd, (int)SW.SW_SHOWNORMAL);
            }

            switch (hot_key_task)
            {
                // The rectangle is computed elsewhere from the configured location, size,
                // reference display and client-area setting.
                case HotKeyItem.SpecifyLocationAndSize:
                    //位置と大きさを指定する
                    System.Drawing.Rectangle window_location_and_size = Processing.CalculateLocationAndSize(application_data, hwnd, window_placement, hot_key_information.LocationAndSize, hot_key_information.DisplayToUseAsStandard, hot_key_information.LocationAndSize.ClientArea);
                    // The rectangle is applied in a single call; SWP_NOZORDER keeps the stacking
                    // order, so the zero insert-after handle is ignored.
                    NativeMethods.SetWindowPos(hwnd, (IntPtr)0, window_location_and_size.X, window_location_and_size.Y, window_location_and_size.Width, window_location_and_size.Height, NativeMethods.SWP_NOZORDER);
                    break;
                // For example, Left 100 with a move amount of -20 gives X 80 and keeps Top;
                // negative amounts move left or up.
                case HotKeyItem.MoveXCoordinate:
                    //X座標を移動
                    NativeMethods.SetWindowPos(hwnd, (IntPtr)0, window_placement.rcNormalPosition.Left + hot_key_information.WindowMoveAmount, window_placement.rcNormalPosition.Top, 0, 0, NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOZORDER);
                    // SWP_NOSIZE keeps the current size, so only the new X and unchanged Y take
                    // effect.
                    break;
                // Mirrors the X case on the vertical axis, adding the move amount to Top and
                // keeping Left.
                case HotKeyItem.MoveYCoordinate:
                    //Y座標を移動
                    NativeMethods.SetWindowPos(hwnd, (IntPtr)0, window_placement.rcNormalPosition.Left, window_placement.rcNormalPosition.Top + hot_key_information.WindowMoveAmount, 0, 0, NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOZORDER);
                    break;
                // The same amount is added to both axes, so a move amount of 10 shifts the window
                // diagonally.
                case HotKeyItem.MoveXAndYCoordinate:
                    //X座標とy座標を移動
                    NativeMethods.SetWindowPos(hwnd, (IntPtr)0, window_placement.rcNormalPosition.Left + hot_key_information.WindowMoveAmount, window_placement.rcNormalPosition.Top + hot_key_information.WindowMoveAmount, 0, 0, NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOZORDER);
                    break;
                // The new width is Right - Left + amount; for example, 100..500 with +50 gives
                // 450. Height is kept, and SWP_NOMOVE means the 0,0 position is ignored.
                case HotKeyItem.IncreaseDecreaseWidth:
                    //幅を増減する
                    NativeMethods.SetWindowPos(hwnd, (IntPtr)0, 0, 0, window_placement.rcNormalPosition.Right - window_placement.rcNormalPosition.Left + hot_key_information.WindowResizeAmount, window_placement.rcNormalPosition.Bottom - window_placement.rcNormalPosition.Top, NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOZORDER);
                    break;
                // Same as the width case but applied to Bottom - Top, so the top-left corner stays
                // fixed.
                case HotKeyItem.IncreaseDecreaseHeight:
                    //高さを増減する
                    NativeMethods.SetWindowPos(hwnd, (IntPtr)0, 0, 0, window_placement.rcNormalPosition.Right - window_placement.rcNormalPosition.Left, window_placement.rcNormalPosition.Bottom - window_placement.rcNormalPosition.Top + hot_key_information.WindowResizeAmount, NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOZORDER);
                    break;
                // A single resize amount grows or shrinks both width and height by the same number
                // of pixels.
                case HotKeyItem.IncreaseDecreaseWidthAndHeight:
                    //幅と高さを増減する
                    NativeMethods.SetWindowPos(hwnd, (IntPtr)0, 0, 0, window_placement.rcNormalPosition.Right - window_placement.rcNormalPosition.Left + hot_key_information.WindowResizeAmount, window_placement.rcNormalPosition.Bottom - window_placement.rcNormalPosition.Top + hot_key_information.WindowResizeAmount, NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOZORDER);
                    break;
            }
        }
    }
}

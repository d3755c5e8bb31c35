/*
 * Runs the action of the standalone hotkey whose stored id equals a received hotkey message's
 * wparam, targeting whichever window is in the foreground at that moment; exceptions are
 * swallowed.
 */
using System;

namespace RenneMex.Source
{
    /// <summary>
    /// HotKeyウィンドウ処理クラス
    /// </summary>
    public static class HotKeyWindowProcessing
    {
        /// <summary>
        /// window処理
        /// </summary>
        /// <param name="application_data"></param>
        /// <param name="wparam"></param>
        public static void WindowProcessing(ApplicationData application_data, int wparam)
        {
            try
            {
                IntPtr hwnd = NativeMethods.GetForegroundWindow();

                foreach (HotKeyInformation hotkey_information in application_data.Setting.HotKeyInformation)
                {
                    if (hotkey_information.HotKeyParamNumber == wparam)
                    {
                        HotKeyProcessing.PerformTheSpecifiedHotKeyAction(application_data, hwnd, hotkey_information);
                        // Ids are unique, so the search stops at the first match.
                        break;
                    }
                }
            }
            catch
            {
            }
        }
    }
}

/*
 * Asks the current process to close its main window through Process.CloseMainWindow.
 */
using System.Diagnostics;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Provider;
using Android.Util;

namespace Draberen.XC.Core.Helpers
{
    public static class Utils
    {
        public static void ExitApp()
        {
            Process currentProcess = Process.GetCurrentProcess();
            currentProcess.CloseMainWindow();
        }
    }
}

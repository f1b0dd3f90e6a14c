/*
 * Shuts the application down at most once per process. A static flag turns away repeat calls,
 * every running process named PMRONA is killed and disposed, and then Application.Current.Shutdown
 * is handed to UtilityMethods.RunInDispatcherThread. Any exception that escapes these steps is
 * logged, and the current process is killed as a last resort.
 */
using BrilaDex.GUI.Shared.Core;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;

namespace BrilaDex.GUI.Helpers
{
    /// <summary>
    /// Class CarefulShutdown.
    /// </summary>
    public static class CarefulShutdown
    {
        /// <summary>
        /// The internal shutdown
        /// </summary>
        private static bool internalShutdown;

        /// <summary>
        /// Starts this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Start()
        {
            try
            {
                // Later calls return here, so the kill loop and the shutdown request run only
                // once.
                if (internalShutdown)
                {
                    return;
                }

                // The flag is set before any work, so a call that fails midway still blocks later
                // calls.
                internalShutdown = true;
                PMExceptionHandler.LogMessage("Starting careful shutdown of BrilaDex", PMExceptionHandler.Level.INFO, "");

                // Kill Subprocesses
                Process[] processList = Process.GetProcessesByName("PMRONA");

                foreach (Process module in processList)
                {
                    try
                    {
                        // An exited process is skipped, but the finally block still disposes it.
                        if (module.HasExited)
                        {
                            continue;
                        }

                        module.Kill();
                    }
                    catch (Win32Exception winException)
                    {
                        // Only Win32Exception is caught per process, so one failed kill is logged
                        // and the loop goes on. Other exceptions leave the loop and reach the
                        // outer handler.
                        PMExceptionHandler.Log(winException, PMExceptionHandler.Level.ERROR, "Exception occurred when killing subprocess module");
                    }
                    finally
                    {
                        module.Dispose();
                    }
                }

                UtilityMethods.RunInDispatcherThread(new Action(Application.Current.Shutdown), null);
            }
            catch (Exception ex)
            {
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.INFO, "Exception occurred when running careful shutdown of BrilaDex");

                // Failsafe kill the process, after trying to do things in a clean manner.
                var currentProcess = Process.GetCurrentProcess();
                // This path runs only when the orderly steps above threw.
                currentProcess.Kill();
            }
        }
    }
}

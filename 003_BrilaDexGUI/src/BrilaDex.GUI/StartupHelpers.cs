using System;
using System.Diagnostics;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI
{
    /// <summary>
    /// Start-up progress messages: logged, and shown by whoever listens (the splash screen).
    /// </summary>
    public class DependencyMessageListner
    {
        public static DependencyMessageListner Instance { get; } = new DependencyMessageListner();

        public event EventHandler<string> MessageReceived;

        public void ReceiveMessage(string message)
        {
            PMExceptionHandler.LogMessage(message, PMExceptionHandler.Level.Debug, "Startup");
            MessageReceived?.Invoke(this, message);
        }
    }

    /// <summary>
    /// Writes WPF trace output (data binding errors) to the log.
    /// </summary>
    public class DebugTraceListener : TraceListener
    {
        public override void Write(string message)
        {
        }

        public override void WriteLine(string message)
        {
            PMExceptionHandler.LogMessage(message, PMExceptionHandler.Level.Debug, "Binding");
        }
    }
}

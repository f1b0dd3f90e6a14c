using System;
using System.IO;
using System.Threading;
using NLog;
using NLog.Config;
using NLog.Targets;
namespace BrilaDex.GUI.Shared.Core
{
    /// <summary>
    /// Logs the exceptions and messages of the host, its modules and the plugins through NLog
    /// </summary>
    public partial class PMExceptionHandler
    {
        /// <summary>
        /// Severity of a log entry; the callers name the NLog levels in several ways
        /// </summary>
        public enum Level
        {
            Trace = 0,
            trace = Trace,
            Verbose = Trace,
            Outline = Trace,

            Debug = 1,
            DEBUG = Debug,
            Low = Debug,

            Info = 2,
            INFO = Info,
            Information = Info,
            Informational = Info,
            Informative = Info,
            ExcptInfo = Info,

            Warn = 3,
            WARN = Warn,
            Warning = Warn,
            WarnEx = Warn,
            Medium = Warn,
            Three = Warn,

            Error = 4,
            ERROR = Error,
            error = Error,
            ErrorLevel = Error,
            Exception = Error,
            HandledException = Error,
            High = Error,
            Two = Error,
            Application = Error,
            Full = Error,
            FullEx = Error,
            ConfigFileIsCorrupted = Error,

            Fatal = 5,
            Critical = Fatal,
            critical = Fatal,
            TerminatePathway = Fatal,

            SILENT = 6
        }

        const string DefaultCategory = "BrilaDex";

        public PMExceptionHandler(string message, Level level, string category)
        {
            LogMessage(message, level, category);
        }

        /// <summary>
        /// Sets up the log file; the default folder is %LOCALAPPDATA%\BrilaDex\Logs
        /// </summary>
        public static void PrepareLoggingConfiguration(string logDirectory)
        {
            if (string.IsNullOrEmpty(logDirectory))
                logDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    DefaultCategory, "Logs");

            var config = new LoggingConfiguration();
            var file = new FileTarget("file")
            {
                FileName = Path.Combine(logDirectory, "${shortdate}.log"),
                Layout = "${longdate} ${level:uppercase=true} ${logger} ${message} ${exception:format=tostring}"
            };
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, file);
            LogManager.Configuration = config;
        }

        public static void Log(Exception ex, Level level = Level.Error, string category = "")
        {
            var logLevel = ToLogLevel(level);
            if (logLevel != LogLevel.Off)
                GetLogger(category).Log(logLevel, ex, ex.Message);
        }

        public static void Log(string message, Level level = Level.Info, string category = "")
        {
            LogMessage(message, level, category);
        }

        public static void LogMessage(string message, Level level = Level.Info, string category = "")
        {
            var logLevel = ToLogLevel(level);
            if (logLevel != LogLevel.Off)
                GetLogger(category).Log(logLevel, message);
        }

        /// <summary>
        /// Exceptions the process can't go on after; these are thrown further instead of logged
        /// </summary>
        public static bool IsCritical(Exception ex)
        {
            return ex is OutOfMemoryException || ex is StackOverflowException || ex is AccessViolationException
                || ex is ThreadAbortException || ex is AppDomainUnloadedException;
        }

        static Logger GetLogger(string category)
        {
            return LogManager.GetLogger(string.IsNullOrEmpty(category) ? DefaultCategory : category);
        }

        static LogLevel ToLogLevel(Level level)
        {
            return level == Level.SILENT ? LogLevel.Off : LogLevel.FromOrdinal((int)level);
        }
    }
}

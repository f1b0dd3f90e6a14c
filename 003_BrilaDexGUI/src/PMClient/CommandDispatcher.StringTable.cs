using System.Collections.Generic;
using GalaSoft.MvvmLight.Ioc;

namespace PMClient
{
    /// <summary>
    /// Numbered strings of the connection manager.
    /// </summary>
    internal static class StringTable
    {
        static Dictionary<int, string> _strings;

        internal static void Load()
        {
            if (_strings != null)
                return;
            _strings = new Dictionary<int, string>
            {
                { 54478, "PMConnectionManager" },
                { 55340, "Set read-only action is missing" },
                { 55456, "Change password action is missing" }
            };
        }

        internal static object Get(int id)
        {
            return _strings[id];
        }
    }

    /// <summary>
    /// Prepares what the connection manager needs before its first use.
    /// </summary>
    internal static class RuntimeInitializer
    {
        internal static void Run()
        {
            StringTable.Load();
        }
    }

    internal partial class CommandDispatcher
    {
        /// <summary>
        /// Makes this dispatcher the one SimpleIoc hands out (a reconnection creates a new one).
        /// </summary>
        static void RegisterInstance(CommandDispatcher instance)
        {
            SimpleIoc.Default.Unregister<CommandDispatcher>();
            SimpleIoc.Default.Register(() => instance, null);
        }
    }
}

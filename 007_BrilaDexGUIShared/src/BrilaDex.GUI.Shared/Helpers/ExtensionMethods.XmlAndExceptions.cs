using System;
using System.Xml.Linq;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// The value of the element's attribute, or an empty string when the element lacks it (the preset libraries).
        /// </summary>
        public static string AttributeValueOrEmpty(this XElement element, string name)
        {
            return element.Attribute(name)?.Value ?? string.Empty;
        }

        /// <summary>
        /// Logs this message at the level given (the plasma preset view model).
        /// </summary>
        public static void HandleException(this string message, PMExceptionHandler.Level level, string category)
        {
            PMExceptionHandler.LogMessage(message, level, category);
        }

        /// <summary>
        /// Logs this exception at the level given.
        /// </summary>
        public static void HandleException(this Exception exception, PMExceptionHandler.Level level, string category)
        {
            PMExceptionHandler.Log(exception, level, category);
        }
    }
}

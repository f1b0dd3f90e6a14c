using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// PMConstants the settings pieces read.
    /// </summary>
    public static partial class PMConstants
    {
        /// <summary>Separator of the keys in a gesture's text ("LeftCtrl+F5").</summary>
        public const string KeySeparator = "+";

        public const string PlusSuffix = KeySeparator;

        /// <summary>The control that clears the server's cache of G-code parameters.</summary>
        public static CompositeID ContextGCodeParamsID => PMID.BtnClearGCodeCacheID;
    }
}

/*
 * A ResourceDictionary subclass that adds nothing beyond an empty public constructor.
 */
using System.Windows;

namespace BrilaDex.GUI.Shared.Models
{
    public class ThemeResourceDictionary : ResourceDictionary
    {
        #region Constructors and Destructors

        public ThemeResourceDictionary()
        {
        }

        #endregion
    }
}

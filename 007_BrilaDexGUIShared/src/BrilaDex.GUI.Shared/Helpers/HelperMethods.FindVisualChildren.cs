using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class HelperMethods
    {
        /// <summary>
        /// The descendants of type T in the visual tree of parent, depth first.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                yield break;
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                    yield return found;
                foreach (var descendant in FindVisualChildren<T>(child))
                    yield return descendant;
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Media;

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class HelperMethods
    {
        /// <summary>
        /// First element of the given type in the visual tree below the element (depth first), or null.
        /// </summary>
        public static DependencyObject GetChildByType(DependencyObject element, Type type)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                if (type.IsInstanceOfType(child))
                    return child;
                DependencyObject found = GetChildByType(child, type);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}

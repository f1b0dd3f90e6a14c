using System.Collections.Generic;
using System.Windows;
using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.Validation
{
    /// <summary>
    /// What ShortcutValidationRule checks a gesture's text against, bound in the view as LimitWrapper is:
    /// the gesture being edited and the shortcuts already assigned.
    /// </summary>
    public class ShortcutValidationParametersWrapper : DependencyObject
    {
        public static readonly DependencyProperty GestureProperty =
            DependencyProperty.Register(nameof(Gesture), typeof(GestureInfo), typeof(ShortcutValidationParametersWrapper));

        public static readonly DependencyProperty ExistingShortcutsProperty =
            DependencyProperty.Register(nameof(ExistingShortcuts), typeof(IEnumerable<GestureInfo>), typeof(ShortcutValidationParametersWrapper));

        public GestureInfo Gesture
        {
            get { return (GestureInfo)GetValue(GestureProperty); }
            set { SetValue(GestureProperty, value); }
        }

        public IEnumerable<GestureInfo> ExistingShortcuts
        {
            get { return (IEnumerable<GestureInfo>)GetValue(ExistingShortcutsProperty); }
            set { SetValue(ExistingShortcutsProperty, value); }
        }
    }
}

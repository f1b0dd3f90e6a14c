/*
 * Holds a list of strings and an original item as dependency properties, so that XAML bindings can
 * supply them to a validation rule, which cannot be a binding target itself;
 * StringAlreadyExistsInCollectionValidationRule reads both values each time it validates.
 */
using System.Collections.Generic;
using System.Windows;

namespace BrilaDex.GUI.Validation
{
    public class BindingCollectionWrapper : DependencyObject
    {
        /// <summary>
        /// Registered with no change callback, so setting the list only stores it and causes no
        /// side effects.
        /// </summary>
        public static readonly System.Windows.DependencyProperty CollectionProperty = System.Windows.DependencyProperty.Register(nameof(Collection), typeof(IList<string>), typeof(BindingCollectionWrapper), new FrameworkPropertyMetadata(propertyChangedCallback: null));

        /// <summary>
        /// The value the edited field started with; null when nothing is being edited.
        /// </summary>
        public static readonly System.Windows.DependencyProperty OriginalItemProperty = System.Windows.DependencyProperty.Register(nameof(OriginalItem), typeof(string), typeof(BindingCollectionWrapper), new FrameworkPropertyMetadata(propertyChangedCallback: null));

        public BindingCollectionWrapper()
        {
        }

        public IList<string> Collection
        {
            get => (IList<string>)GetValue(CollectionProperty);
            set => SetValue(CollectionProperty, value);
        }

        public string OriginalItem
        {
            get => (string)GetValue(OriginalItemProperty);
            set => SetValue(OriginalItemProperty, value);
        }
    }
}

/*
 * Defines attached dependency properties that let XAML set window, list box, text box, toggle
 * button and focus behavior declaratively. Each property pairs a registered DependencyProperty
 * field with static Get/Set accessors, which XAML and bindings use, and a change callback that WPF
 * runs on an element only when that element's value actually changes. The callbacks do the work on
 * the target control: they close a dialog, subscribe to collection, text or preview input events,
 * add a command binding, or call Focus. Several callbacks check or cast the target type and throw
 * when the property is placed on the wrong kind of control.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace BrilaDex.GUI.Helpers
{
    public static class AttachedProperties
    {
        /// <summary>
        /// Nullable bool with a null default, so a view model can bind a bool? to it and close the
        /// window by assigning true or false; each change runs DialogResultChanged.
        /// </summary>
        public static readonly DependencyProperty DialogResultProperty =
           DependencyProperty.RegisterAttached("DialogResult",
                                               typeof(bool?),
                                               typeof(AttachedProperties),
                                               new PropertyMetadata(null, DialogResultChanged));

        public static bool? GetDialogResult(DependencyObject dp)
        {
            if (dp == null)
                throw new ArgumentNullException("dp");

            return (bool?)dp.GetValue(DialogResultProperty);
        }

        /// <summary>
        /// The value is typed object, but SetValue only accepts a bool? or null here and throws
        /// ArgumentException for any other type.
        /// </summary>
        public static void SetDialogResult(DependencyObject dp, object value)
        {
            if (dp == null)
                throw new ArgumentNullException("dp");

            dp.SetValue(DialogResultProperty, value);
        }

        /// <summary>
        /// Only a Window target reacts; on any other element the value is stored with no effect.
        /// Assigning Window.DialogResult closes a window opened with ShowDialog and becomes
        /// ShowDialog's return value. On a window not shown as a dialog, WPF throws
        /// InvalidOperationException instead.
        /// </summary>
        private static void DialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Window window = d as Window;

            if (window != null)
                window.DialogResult = e.NewValue as bool?;
        }

        public static bool GetAutoScrollToEnd(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoScrollToEndProperty);
        }

        public static void SetAutoScrollToEnd(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoScrollToEndProperty, value);
        }

        /// <summary>
        /// Meant for ListBox targets; when true, the list scrolls to its last item whenever its
        /// source collection reports a change.
        /// </summary>
        public static readonly DependencyProperty AutoScrollToEndProperty =
            DependencyProperty.RegisterAttached(
            "AutoScrollToEnd",
            typeof(bool),
            typeof(AttachedProperties),
            new UIPropertyMetadata(false, OnAutoScrollToEndChanged));

        /// <summary>
        /// Builds a handler that captures this ListBox and its ItemCollection, then subscribes it
        /// to the CollectionChanged event of the underlying source collection. If that collection
        /// does not raise change notifications, nothing is hooked and the property has no effect.
        /// </summary>
        public static void OnAutoScrollToEndChanged(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            // Get a reference to the listbox
            var listBox = s as ListBox;
            // Get the listbox' item collection
            var listBoxItems = listBox.Items;
            // Get the collection of the (non-displayed) items in the listbox, 
            // this is where we attach the observer for various events
            INotifyCollectionChanged sourceCollection =
                listBoxItems.SourceCollection as INotifyCollectionChanged;

            // define a handler for the CollectionChanged event
            NotifyCollectionChangedEventHandler ItemsCollectionChanged =
                 new NotifyCollectionChangedEventHandler(
                     (s1, e1) =>
                     {
                         // Only scroll when there is an item to scroll to.
                         if (listBox.Items.Count > 0)
                         {
                             // The last item is found by index Count - 1, so with 3 items it is
                             // the one at index 2. The handler runs for every change kind,
                             // including removals and resets, not just additions.
                             var lbi = listBoxItems[listBox.Items.Count - 1];

                             // Making the last item current first and then calling ScrollIntoView
                             // brings the newest entry into view.
                             listBoxItems.MoveCurrentTo(lbi);
                             // When items are added to the list box, scroll
                             // to the end
                             listBox.ScrollIntoView(lbi);
                         }
                     });

            // attach or detach the observer
            if (sourceCollection == null)
                return;
            if ((bool)e.NewValue)
                sourceCollection.CollectionChanged += ItemsCollectionChanged;
            else
                sourceCollection.CollectionChanged -= ItemsCollectionChanged;
        }

        public static bool GetIsFocused(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }

        /// <summary>
        /// When set to true, this moves keyboard focus to the element it is attached to.
        /// </summary>
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached(
                "IsFocused",
                typeof(bool),
                typeof(AttachedProperties),
                new UIPropertyMetadata(false, OnIsFocusedChanged));

        private static void OnIsFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var uiElement = (UIElement)sender;
            // Only a change to true calls Focus; a change to false leaves focus where it is.
            // Because callbacks fire only on a real change, a binding has to return to false
            // before a later true focuses the element again.
            if ((bool)e.NewValue)
            {
                uiElement.Focus();
            }
        }

        public static bool GetItemCopy(DependencyObject obj_)
        {
            return (bool)obj_.GetValue(ItemCopyProperty);
        }

        public static void SetItemCopy(DependencyObject obj_, bool value_)
        {
            obj_.SetValue(ItemCopyProperty, value_);
        }


        /// <summary>
        /// When set to true on a ListBox, pressing Ctrl+C copies the selected item's text to the
        /// clipboard.
        /// </summary>
        public static readonly DependencyProperty ItemCopyProperty =
            DependencyProperty.RegisterAttached(
                "ItemCopy",
                typeof(bool),
                typeof(AttachedProperties),
                new UIPropertyMetadata(OnItemCopyPropertyChanged));

        /// <summary>
        /// Acts only on a ListBox and only when the new value is true; any other target or false is
        /// ignored.
        /// </summary>
        private static void OnItemCopyPropertyChanged(DependencyObject dpo_, DependencyPropertyChangedEventArgs dpcea_)
        {
            var lb = dpo_ as ListBox;
            if (lb != null && (bool)dpcea_.NewValue)
            {
                // Each activation creates its own RoutedCommand and Ctrl+C gesture and adds them
                // to this ListBox's CommandBindings, so the shortcut is handled only while focus
                // is inside this list.
                RoutedCommand routedCommand = new RoutedCommand("myCopyCommand", typeof(ListBox));
                routedCommand.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Control, "myCopyCommand"));
                ExecutedRoutedEventHandler eh = (sender_, arg_) =>
                {
                    if (lb.SelectedItem != null)
                    {
                        // Copies just SelectedItem, which in a multi-selection is the first
                        // selected item, as its ToString text; for a type without a ToString
                        // override this is the type name.
                        System.Windows.Clipboard.SetDataObject(lb.SelectedItem.ToString());
                    }
                };
                lb.CommandBindings.Add(new CommandBinding(routedCommand, eh));
            }
        }

        #region AutoScrollToEndOfText attached dependency property

        /// <summary>
        /// Meant for TextBox targets; when true, the box keeps its horizontal scroll at the right
        /// end as text is added or the box is resized.
        /// </summary>
        public static readonly DependencyProperty AutoScrollToEndOfTextProperty =
           DependencyProperty.RegisterAttached("AutoScrollToEndOfText",
            typeof(bool), typeof(AttachedProperties),
            new UIPropertyMetadata(false, OnAutoScrollToEndOfTextPropertyChanged));

        public static bool GetAutoScrollToEndOfText(DependencyObject dp)
        {
            return (bool)dp.GetValue(AutoScrollToEndOfTextProperty);
        }
        
        public static void SetAutoScrollToEndOfText(DependencyObject dp, bool value)
        {
            dp.SetValue(AutoScrollToEndOfTextProperty, value);
        }

        /// <summary>
        /// On true, subscribes the static text and size handlers so both routes end in
        /// PerformAutoScrollToHorizontalOffset.
        /// </summary>
        private static void OnAutoScrollToEndOfTextPropertyChanged(object c, DependencyPropertyChangedEventArgs d)
        {
            var textBox = c as TextBox;
            if ((bool)d.NewValue)
            {
                textBox.TextChanged += new TextChangedEventHandler(OnTextPropertyChanged);
                textBox.SizeChanged += new SizeChangedEventHandler(OnSizePropertyChanged);

                textBox.RequestBringIntoView += new RequestBringIntoViewEventHandler(OnRequestBringIntoView);
            }
            else
            {
                // Removing a freshly created delegate works because delegates for the same static
                // method compare equal.
                textBox.TextChanged -= new TextChangedEventHandler(OnTextPropertyChanged);
            }
            textBox.RequestBringIntoView -= new RequestBringIntoViewEventHandler(OnRequestBringIntoView);
        }

        private static void OnSizePropertyChanged(object c, EventArgs d)
        {
            PerformAutoScrollToHorizontalOffset(c as TextBox);
        }

        private static void OnRequestBringIntoView(object c, RequestBringIntoViewEventArgs d)
        {
            d.Handled = true;
        }

        private static void OnTextPropertyChanged(object c, TextChangedEventArgs d)
        {
            PerformAutoScrollToHorizontalOffset(c as TextBox);
        }

        /// <summary>
        /// A null argument, which happens when the sender was not a TextBox, is ignored.
        /// </summary>
        private static void PerformAutoScrollToHorizontalOffset(TextBox textBox)
        {
            if (textBox != null)
            {
                // Passing double.MaxValue relies on the offset being clamped to the largest valid
                // value, which lands on the right edge whatever the text width.
                textBox.ScrollToHorizontalOffset(double.MaxValue);
            }
        }

        #endregion //AutoScrollToEndOfText attached dependency property

        #region ToolTipFromText attached dependency property

        /// <summary>
        /// Meant for TextBox targets; when true, the box's ToolTip follows its text, so truncated
        /// content can be read by hovering.
        /// </summary>
        public static readonly DependencyProperty ToolTipFromTextProperty =
           DependencyProperty.RegisterAttached("ToolTipFromText", typeof(bool), typeof(AttachedProperties),
            new UIPropertyMetadata(false, OnToolTipFromTextPropertyChanged));

        public static bool GetToolTipFromText(DependencyObject dp)
        {
            return (bool)dp.GetValue(ToolTipFromTextProperty);
        }

        public static void SetToolTipFromText(DependencyObject dp, bool value)
        {
            dp.SetValue(ToolTipFromTextProperty, value);
        }

        /// <summary>
        /// Subscribes or unsubscribes the same static handler; the fresh delegate on removal
        /// matches because its target method is the same.
        /// </summary>
        private static void OnToolTipFromTextPropertyChanged(object c, DependencyPropertyChangedEventArgs d)
        {
            var textBox = c as TextBox;
            if ((bool)d.NewValue == true)
            {
                textBox.TextChanged += new TextChangedEventHandler(OnTextProperty__Changed);
            }
            else
            {
                textBox.TextChanged -= new TextChangedEventHandler(OnTextProperty__Changed);
            }
        }

        private static void OnTextProperty__Changed(object c, TextChangedEventArgs d)
        {
            var textBox = c as TextBox;
            // Empty text does not update the tooltip, so after the box is cleared it still shows
            // the last non-empty text.
            if (textBox != null && textBox.Text.Length > 0)
            {
                textBox.ToolTip = textBox.Text;
            }
        }

        #endregion

        #region BooleanTrigger

        public static DependencyProperty BooleanTriggerProperty =
            DependencyProperty.RegisterAttached("BooleanTrigger", typeof(bool), typeof(AttachedProperties),
            new UIPropertyMetadata(false, OnBooleanTriggerChanged));

        public static bool GetBooleanTrigger(DependencyObject obj)
        {
            return (bool)obj.GetValue(BooleanTriggerProperty);
        }
        public static void SetBooleanTrigger(DependencyObject obj, bool value)
        {
            obj.SetValue(BooleanTriggerProperty, value);
        }
        public static void OnBooleanTriggerChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            obj.SetValue(BooleanTriggerProperty, e.NewValue);
        }
        #endregion // BooleanTrigger

        #region ToggleButton.IsChecked lock feature

        /// <summary>
        /// When true on a ToggleButton, user input can no longer change IsChecked, while code and
        /// bindings still can.
        /// </summary>
        public static readonly DependencyProperty LockToggleProperty =
            DependencyProperty.RegisterAttached("LockToggle", typeof(bool), typeof(AttachedProperties), new UIPropertyMetadata(false, OnLockToggleChanged));

        public static bool GetLockToggle(DependencyObject dp)
        {
            return (bool)dp.GetValue(LockToggleProperty);
        }

        public static void SetLockToggle(DependencyObject dp, bool value)
        {
            dp.SetValue(LockToggleProperty, value);
        }

        /// <summary>
        /// Throws InvalidOperationException when the property is set on anything other than a
        /// ToggleButton, so misuse shows up as soon as the value is applied.
        /// </summary>
        private static void OnLockToggleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ToggleButton toggle = sender as ToggleButton;
            if (toggle == null)
            {
                throw new InvalidOperationException("The attached LockToggle property can only be applied to ToggleButton instances.");
            }
            
            if ((bool)e.NewValue == true)
            {
                // Marking the tunneling preview events as handled keeps the matching bubbling
                // events from reaching the button's own handlers. Touch, mouse, stylus and keys
                // therefore cannot click it, and blocking keyboard focus stops Space from toggling
                // it.
                toggle.PreviewTouchDown += new EventHandler<TouchEventArgs>(Toggle_PreviewEvents);
                toggle.PreviewMouseDown += new MouseButtonEventHandler(Toggle_PreviewEvents);
                toggle.PreviewKeyDown += new KeyEventHandler(Toggle_PreviewEvents);
                toggle.PreviewGotKeyboardFocus += new KeyboardFocusChangedEventHandler(Toggle_PreviewEvents);
                toggle.PreviewStylusDown += new StylusDownEventHandler(Toggle_PreviewEvents);
            }
            else
            {
                // These removals mirror the five subscriptions above one for one; each fresh
                // delegate equals the one added because it points to the same static method.
                toggle.PreviewTouchDown -= new EventHandler<TouchEventArgs>(Toggle_PreviewEvents);
                toggle.PreviewMouseDown -= new MouseButtonEventHandler(Toggle_PreviewEvents);
                toggle.PreviewKeyDown -= new KeyEventHandler(Toggle_PreviewEvents);
                toggle.PreviewGotKeyboardFocus -= new KeyboardFocusChangedEventHandler(Toggle_PreviewEvents);
                toggle.PreviewStylusDown -= new StylusDownEventHandler(Toggle_PreviewEvents);
            }
        }

        /// <summary>
        /// One method serves all five events because each event's argument type derives from
        /// RoutedEventArgs, and delegate parameter variance allows the conversion.
        /// </summary>
        private static void Toggle_PreviewEvents(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        #endregion

        /// <summary>
        /// Element to focus when the main window will be shown.
        /// </summary>
        public static DependencyProperty DefaultFocusedElementProperty =
            DependencyProperty.RegisterAttached("DefaultFocusedElement",
                                                typeof(UIElement),
                                                typeof(AttachedProperties),
                                                new FrameworkPropertyMetadata(null,
                                                    DefaultFocusedElementChanged));

        /// <summary>
        /// The stored value is typed UIElement; the setter takes object, but SetValue throws
        /// ArgumentException for any value that is neither a UIElement nor null.
        /// </summary>
        public static UIElement GetDefaultFocusedElement(DependencyObject obj)
        {
            return (UIElement)obj.GetValue(DefaultFocusedElementProperty);
        }

        public static void SetDefaultFocusedElement(DependencyObject obj, object value)
        {
            obj.SetValue(DefaultFocusedElementProperty, value);
        }

        /// <summary>
        /// Accepts only ContentControl targets, which include Window, and throws
        /// InvalidOperationException for any other element.
        /// </summary>
        public static void DefaultFocusedElementChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (!(obj is ContentControl))
                throw new InvalidOperationException(
                    "DefaultFocusedElement is only allowed on ContentControl.");

            obj.SetValue(DefaultFocusedElementProperty, e.NewValue);
        }

        /// <summary>
        /// Listbox or other items control that should get focused when enter, pressed in a
        /// contentcontrol.
        /// </summary>
        public static DependencyProperty FocusedElementOnEnterProperty =
            DependencyProperty.RegisterAttached("FocusedElementOnEnter",
                                                typeof(UIElement),
                                                typeof(AttachedProperties),
                                                new FrameworkPropertyMetadata(null,
                                                    FocusedElementOnEnterChanged));

        /// <summary>
        /// Typed UIElement like DefaultFocusedElement; the object-typed setter relies on SetValue
        /// to reject values of other types.
        /// </summary>
        public static UIElement GetFocusedElementOnEnter(DependencyObject obj)
        {
            return (UIElement)obj.GetValue(FocusedElementOnEnterProperty);
        }

        public static void SetFocusedElementOnEnter(DependencyObject obj, object value)
        {
            obj.SetValue(FocusedElementOnEnterProperty, value);
        }

        /// <summary>
        /// Applies the same ContentControl-only rule as DefaultFocusedElementChanged and throws
        /// InvalidOperationException for other targets.
        /// </summary>
        public static void FocusedElementOnEnterChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (!(obj is ContentControl))
                throw new InvalidOperationException(
                    "DefaultFocusedElement is only allowed on ContentControl.");

            obj.SetValue(FocusedElementOnEnterProperty, e.NewValue);
        }

        /// <summary>
        /// Content that will be shown if ContentControl doesn't have a valid content.
        /// </summary>
        public static readonly DependencyProperty AlternativeContentProperty =
            DependencyProperty.RegisterAttached("AlternativeContent",
                                                typeof(object),
                                                typeof(AttachedProperties),
                                                new PropertyMetadata(OnAlternativeContentChanged));

        /// <summary>
        /// Typed object with a null default, so any value, including a UIElement or a plain string,
        /// can be stored and read back unchanged.
        /// </summary>
        public static object GetAlternativeContent(DependencyObject obj)
        {
            return obj.GetValue(AlternativeContentProperty);
        }

        public static void SetAlternativeContent(DependencyObject obj, object value)
        {
            obj.SetValue(AlternativeContentProperty, value);
        }

        public static void OnAlternativeContentChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            obj.SetValue(AlternativeContentProperty, e.NewValue);
        }
    }
}

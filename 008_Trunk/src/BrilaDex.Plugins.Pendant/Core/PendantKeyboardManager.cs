/*
 * Installs application-wide preview key handlers on every WPF Window. Escape moves focus to a
 * designated default element instead of travelling on, while Alt+F4 is left free to close the
 * window. On Escape, the search climbs the visual tree through ContentControl ancestors until one
 * carries the DefaultFocusedElement attached property.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.Plugins.Pendant.Helpers;

namespace BrilaDex.Plugins.Pendant.Core
{
    public class PendantKeyboardManager
    {
        #region Public Properties

        public KeyEventHandler PreviewKeyDownEventHandler { get; private set; }

        public KeyEventHandler PreviewKeyUpEventHandler { get; private set; }

        #endregion Public Properties

        #region Ctor

        public PendantKeyboardManager()
        {
            // Skipped in the designer so that opening XAML does not register global handlers.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                Initialize();
        }

        #endregion Ctor

        #region Methods

        void Initialize()
        {
            this.PreviewKeyDownEventHandler = CatchPreviewKeyDown;
            this.PreviewKeyUpEventHandler = CatchPreviewKeyUp;

            //register all xaml windows
            EventManager.RegisterClassHandler(typeof(Window), UIElement.PreviewKeyDownEvent, PreviewKeyDownEventHandler, true);
            // With handledEventsToo set to true, these handlers run even after another handler has
            // marked the key handled. Each new instance registers another pair.
            EventManager.RegisterClassHandler(typeof(Window), UIElement.PreviewKeyUpEvent, PreviewKeyUpEventHandler, true);
        }

        /// <summary>
        /// If the nearest ContentControl has no default element, the search repeats from that
        /// control. It ends unhandled at a Window, or handled, swallowing Escape, when no ancestor
        /// remains.
        /// </summary>
        void FocusParentDefaultElementForEscapeKey(object originalSource, out bool argsHandled)
        {
            var button = originalSource as Button;
            // Escape stays unhandled so a Cancel button's IsCancel click still fires.
            if (button != null && button.IsCancel)
            {
                argsHandled = false;
                return;
            }

            if (originalSource is Window)
            {
                argsHandled = false;
                return;
            }

            var contentControl = HelperMethods.FindVisualParent<ContentControl>(originalSource as DependencyObject);
            if (contentControl != null)
            {
                var defaultFocusedControl = contentControl.GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;
                if (defaultFocusedControl != null)
                {
                    defaultFocusedControl.Focus();
                    argsHandled = true;
                    return;
                }

                FocusParentDefaultElementForEscapeKey(contentControl, out argsHandled);
            }
            else
                argsHandled = true;
        }

        void CatchPreviewKeyDown(object sender, KeyEventArgs args)
        {
            // While Alt is held, WPF reports Key.System and puts the real key in SystemKey, so
            // Alt+F4 arrives as System with F4.
            var realKey = args.Key == Key.System ? args.SystemKey : args.Key;

            // Modifiers must be exactly Alt; Ctrl+Alt+F4 falls through.
            if (realKey.Equals(Key.F4))
                if (args.KeyboardDevice.Modifiers.Equals(ModifierKeys.Alt))
                {
                    //make sure that alt + f4 are catches properly and can close the window
                    args.Handled = false;
                    return;
                }

            if (realKey.Equals(Key.Escape))
            {
                // The starting value is overwritten by the out parameter.
                var argsHandled = true;
                FocusParentDefaultElementForEscapeKey(args.OriginalSource, out argsHandled);
                args.Handled = argsHandled;
                return;
            }
        }

        /// <summary>
        /// Registered but does nothing.
        /// </summary>
        void CatchPreviewKeyUp(object sender, KeyEventArgs args)
        {
        }

        #endregion Methods
    }
}

/*
 * Turns WPF preview key events into published control actions and shortcut command executions.
 * HandlePreviewKeyDown and HandlePreviewKeyUp replace Alt combinations with the real key and let
 * Alt+F4 and some Escape presses through. They route shortcut and modifier keys into
 * EvaluateAction and match other keys against registered any-key gestures. Under m_lock,
 * EvaluateAction keeps preparedKeys for held modifier keys and previewedControlActions for held
 * shortcut keys, with isDirty set while shortcuts are held. Presses publish actions with Value 1
 * and releases with Value 0, each carrying the held modifiers as flags.
 */
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Views;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using System.Windows.Input;

namespace BrilaDex.GUI.Core
{
    public partial class KeyboardManager : IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Publishes through OnControlActionDone according to whether k is a modifier and whether
        /// it went down or up. Example: Ctrl down adds Ctrl to preparedKeys but publishes nothing
        /// while no shortcut is held. S down then publishes S's action with Value 1 and Ctrl's
        /// flag. S up publishes Value 0 with Ctrl's flag and clears isDirty.
        /// </summary>
        private void EvaluateAction(Key k, bool modifier, bool pressed)
        {
            lock (m_lock)
            {
                ControlAction action = new ControlAction();
                bool changed = false;
                if (pressed)
                {
                    if (modifier)
                    {
                        if (!preparedKeys.Contains(k))
                        {
                            preparedKeys.Add(k);
                            changed = true;
                        }
                    }
                    else if (keyShortcuts.ContainsKey(k) && !previewedControlActions.Contains(k))
                    {
                        // A shortcut that is already held is not added again, so keyboard
                        // auto-repeat produces no extra publications.
                        previewedControlActions.Add(k);
                        isDirty = true;
                        changed = true;
                    }
                }
                else if (modifier)
                {
                    if (preparedKeys.Contains(k))
                    {
                        preparedKeys.Remove(k);
                        changed = true;
                    }
                }
                else
                {
                    // A release of a key never recorded as pressed is ignored, so no Value 0
                    // action goes out without a matching press.
                    if (!previewedControlActions.Contains(k))
                    {
                        return;
                    }
                    action.ActionID = keyShortcuts[k];
                    action.Value = 0d;
                    int i = 0;
                    while (i < preparedKeys.Count)
                    {
                        // Modifier flags are ORed together, so holding Ctrl and Shift gives both
                        // flags in one action.
                        action.ModifierKeys = action.ModifierKeys | specialKeysDictionary[preparedKeys[i]];
                        i++;
                    }
                    OnControlActionDone(action);
                    previewedControlActions.Remove(k);
                    if (previewedControlActions.Count == 0)
                    {
                        isDirty = false;
                    }
                    return;
                }
                // Only a change to the held keys while at least one shortcut is held causes a
                // republish. A modifier pressed or released mid-hold therefore re-sends every held
                // shortcut with the new modifier set.
                if (!changed || !isDirty)
                {
                    return;
                }
                int j = 0;
                while (j < previewedControlActions.Count)
                {
                    // The same action instance is reused on each iteration; ORing the unchanged
                    // preparedKeys again leaves its flags the same.
                    action.ActionID = keyShortcuts[previewedControlActions[j]];
                    action.Value = 1d;
                    int l = 0;
                    while (l < preparedKeys.Count)
                    {
                        action.ModifierKeys = action.ModifierKeys | specialKeysDictionary[preparedKeys[l]];
                        l++;
                    }
                    OnControlActionDone(action);
                    j++;
                }
            }
        }

        /// <summary>
        /// Checks held shortcuts before held modifiers and reports whether the key was tracked, so
        /// the caller marks the event handled only in that case.
        /// </summary>
        private bool EvaluateKeyUp(Key c)
        {
            bool result = false;
            if (previewedControlActions.Contains(c))
            {
                EvaluateAction(c, false, false);
                result = true;
            }
            else if (preparedKeys.Contains(c))
            {
                EvaluateAction(c, true, false);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Decides whether an Escape press is consumed. A default button or a Window leaves it
        /// unhandled for other handlers. Otherwise the nearest ContentControl ancestor is looked
        /// up, and focus moves to its default focused element if the attached property names one.
        /// Without that property the search repeats from that ContentControl, and with no
        /// ContentControl the key is swallowed.
        /// </summary>
        private void HandleGestures(object container, out bool handled)
        {
            Button obj = container as Button;
            if (obj != null && obj.IsDefault)
            {
                handled = false;
                return;
            }
            if (container is Window)
            {
                handled = false;
                return;
            }
            ContentControl cc = HelperMethods.FindVisualParent<ContentControl>(container as DependencyObject);
            if (cc == null)
            {
                handled = true;
                return;
            }
            FrameworkElement fe = cc.GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;
            if (fe == null)
            {
                HandleGestures(cc, out handled);
                return;
            }
            fe.Focus();
            handled = true;
        }

        private void HandlePreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key;
            // Keys pressed with Alt arrive as Key.System with the real key in SystemKey, so the
            // real key is used from here on.
            if (e.Key == Key.System)
            {
                key = e.SystemKey;
            }
            // Alt+F4 is left unhandled so the window's close gesture still works.
            if (key.Equals(Key.F4) && e.KeyboardDevice.Modifiers.Equals(ModifierKeys.Alt))
            {
                e.Handled = false;
                return;
            }
            if (key.Equals(Key.Escape))
            {
                // While a gesture is being edited, Escape passes through untouched.
                if (m_clientVisualState.IsEditingGesture)
                {
                    e.Handled = false;
                    return;
                }
                bool handled = true;
                HandleGestures(e.OriginalSource, out handled);
                e.Handled = handled;
                return;
            }
            // With hot keys unavailable the event is left unhandled for the focused control.
            if (!m_clientVisualState.HotKeysAvailable)
            {
                return;
            }
            bool processed = false;
            // Shortcut keys take precedence; processed keeps a key that is both a shortcut and a
            // modifier from being evaluated twice.
            if (keyShortcuts.ContainsKey(key))
            {
                MainWindow w = sender as MainWindow;
                if (w != null)
                {
                    // Moves keyboard focus to the main window's background element before the
                    // action is evaluated.
                    w.mainBackground.Focus();
                }
                EvaluateAction(key, false, true);
                processed = true;
                e.Handled = true;
            }
            if (!processed && specialKeysDictionary.ContainsKey(key))
            {
                MainWindow w = sender as MainWindow;
                if (w != null)
                {
                    w.mainBackground.Focus();
                }
                EvaluateAction(key, true, true);
                processed = true;
                e.Handled = true;
            }
            if (processed)
            {
                return;
            }
            foreach (AnyKeyGesture g in m_registeredAnyKeyGestures)
            {
                // Only an exact modifier match counts, and the loop stops at the first matching
                // gesture.
                if (g.Key.Equals(key) && g.Modifiers.Equals(e.KeyboardDevice.Modifiers))
                {
                    // Execute gestures ignore auto-repeat so one press runs the command once,
                    // while Hold gestures below run on every repeat as well.
                    if (g.Type == ShortcutActionType.Execute && !e.IsRepeat)
                    {
                        foreach (KeyValuePair<CompositeID, KeyboardShortcutInfo> pair in RegisteredShortcuts)
                        {
                            if (pair.Value.Gesture.Equals(g))
                            {
                                MainWindow w = sender as MainWindow;
                                if (w != null)
                                {
                                    w.mainBackground.Focus();
                                }
                                ICommand command;
                                if (m_registeredCommands.TryGetValue(pair.Key, out command))
                                {
                                    command.Execute(null);
                                }
                                break;
                            }
                        }
                    }
                    else if (g.Type == ShortcutActionType.Hold)
                    {
                        foreach (KeyValuePair<CompositeID, KeyboardShortcutInfo> pair2 in RegisteredShortcuts)
                        {
                            if (pair2.Value.Gesture.Equals(g))
                            {
                                m_registeredCommands[pair2.Key].Execute(null);
                                break;
                            }
                        }
                    }
                    break;
                }
            }
            // Every key reaching this point is marked handled, whether or not a gesture matched,
            // so it does not reach the focused control.
            e.Handled = true;
        }

        /// <summary>
        /// Applies the same Alt-key replacement as key-down and marks the release handled only when
        /// EvaluateKeyUp tracked the key.
        /// </summary>
        private void HandlePreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (!m_clientVisualState.HotKeysAvailable)
            {
                return;
            }
            Key key = e.Key;
            if (e.Key == Key.System)
            {
                key = e.SystemKey;
            }
            if (EvaluateKeyUp(key))
            {
                e.Handled = true;
            }
        }
    }
}

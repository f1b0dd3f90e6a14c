/*
 * Validates a proposed shortcut gesture name for a WPF binding against the shortcut being edited
 * and the existing shortcuts carried by Wrapper. The constructor reads the localized string
 * dictionary and the loaded module from the SimpleIoc default container, so both services must be
 * registered before the rule is created. Validate passes the value to IsValid, which returns a
 * flag and a localized message. Wrapper must be set before validation runs, because IsValid reads
 * it without a null check.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Validation
{
    /// <remarks>https://msdn.microsoft.com/en-us/library/system.windows.controls.validationrule(v=vs.110).aspx</remarks>
    public class ShortcutValidationRule : ValidationRule
    {
        /// <summary>
        /// Both fields are read once in the constructor and kept for the lifetime of this rule
        /// instance.
        /// </summary>
        private ResourceDictionary _currentDictionary;
        private ModuleType _currentModule;

        public ShortcutValidationParametersWrapper Wrapper { get; set; }

        public ShortcutValidationRule()
        {
            _currentDictionary = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default
                                             .GetInstance<Core.LocalizationManager>().CurrentDictionary;
            _currentModule = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<ViewModels.ClientVisualState>().LoadedModule;
            // Runs the rule after the binding has converted the value and before the source is
            // updated.
            ValidationStep = System.Windows.Controls.ValidationStep.ConvertedProposedValue;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // The bound value must be a string, or the cast throws.
            var clonedGestureName = (string)value;
            String tempResult;

            if (IsValid(clonedGestureName, out tempResult))
            {
                return new ValidationResult(true, null);
            }

            return new ValidationResult(false, tempResult);
        }

        private bool IsValid(string clonedGestureName, out string result)
        {
            var valid = true;
            var message = string.Empty;

            // A name that ends with the key separator is treated as an unknown gesture.
            if (clonedGestureName.EndsWith(PMConstants.KeySeparator))
            {
                // a combination must not end with the separator
                message = (_currentDictionary["gestureShortcutUnknown"]) as string;
                valid = false;
            }
            else if (null != Wrapper.Gesture && Wrapper.Gesture.Gesture.Type == ShortcutActionType.MultipleGesture)
            {
                // When the shortcut being edited is a combination, any supported modifier text
                // found in the name rejects it.
                foreach (var modifier in PMConstants.SupportedShortcutModifiers)
                {
                    if (clonedGestureName.Contains(modifier.Value))
                    {
                        valid = false;
                        message = (_currentDictionary["gestureShortcutDuplicateModifier"]) as string;
                        break;
                    }
                }
            }

            // Later failures overwrite the message, so the last failing check wins, and valid is
            // never set back to true.
            if (null != Wrapper.ExistingShortcuts)
            {
                foreach (var gesture in Wrapper.ExistingShortcuts)
                {
                    if (null != Wrapper.Gesture && Wrapper.Gesture.ID.Equals(gesture.ID))
                    {
                        // skip comparision if this is the same gesture we want to edit
                        continue;
                    }

                    // An existing shortcut is compared only if it or the edited shortcut needs
                    // Recognition, or if it belongs to the loaded module.
                    if ((null == Wrapper.Gesture || Wrapper.Gesture.ModuleRequired != ModuleType.Recognition) &&
                        gesture.ModuleRequired != ModuleType.Recognition &&
                        !gesture.ModuleRequired.Equals(_currentModule))
                    {
                        // only compare, if its the same module - so that shortcuts can be reused
                        continue;
                    }

                    if (string.IsNullOrEmpty(clonedGestureName) || string.IsNullOrEmpty(gesture.GestureToEdit))
                    {
                        continue;
                    }

                    // An exact text match reports a duplicate, naming the other shortcut and its
                    // module.
                    if (clonedGestureName.Equals(gesture.GestureToEdit))
                    {
                        valid = false;
                        message = string.Format((string)_currentDictionary["gestureShortcutDuplicate"],
                                                gesture.Name, GetString(gesture.ModuleRequired));
                    }

                    if (gesture.Gesture.Type != ShortcutActionType.MultipleGesture)
                    {
                        // skip comparision with non-combination shortcuts
                        continue;
                    }

                    // For example, a name split into parts A and B is rejected if an existing
                    // combination's Key prints as B.
                    var cloned = clonedGestureName.Split(new[] {PMConstants.KeySeparator}, StringSplitOptions.RemoveEmptyEntries);

                    for (var x = 0; x < cloned.Length; x++)
                    {
                        if (cloned[x].Equals(gesture.Gesture.Key.ToString()))
                        {
                            valid = false;
                            message = (_currentDictionary["gestureShortcutMixError"]) as string;
                        }
                    }
                }
            }

            result = message;
            return valid;
        }

        /// <summary>
        /// Modules other than Annotation and Rigging give an empty string.
        /// </summary>
        private string GetString(ModuleType module)
        {
            var result = string.Empty;

            if (module == ModuleType.Annotation)
            {
                result = (_currentDictionary["Annotations"]) as string;
            }
            else if (module == ModuleType.Rigging)
            {
                result = (_currentDictionary["Rigging"]) as string;
            }

            return result;
        }
    }
}

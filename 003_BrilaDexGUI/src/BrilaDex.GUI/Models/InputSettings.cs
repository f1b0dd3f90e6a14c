/*
 * Holds the hotkey map from CompositeID to KeyboardShortcutInfo, reports replacement of that map
 * through AreChanged and PropertyChanged, and makes independent copies with DeepClone. Only
 * assigning a different dictionary to Shortcuts counts as a change; adding, removing or editing
 * entries of the current dictionary neither sets the flag nor raises the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// Сериализируемый класс, который хранит настройки горячих клавиш
    /// </summary>
    public class InputSettings : IDeepClonable<InputSettings>, INotifyPropertyChanged
    {
        public bool AreChanged { get; set; }

        private Dictionary<CompositeID, KeyboardShortcutInfo> _shortcuts;
        /// <summary>
        /// Горячие клавиши команд
        /// </summary>
        public Dictionary<CompositeID, KeyboardShortcutInfo> Shortcuts
        {
            get
            {
                return _shortcuts;
            }
            set
            {
                // Reference comparison, so assigning the same dictionary instance again is ignored
                // and raises no notification.
                if (_shortcuts != value)
                {
                    this._shortcuts = value;
                    AreChanged = true;
                    this.NotifyPropertyChanged("Shortcuts");
                }
            }
        }

        public InputSettings()
        {
            this._shortcuts = new Dictionary<CompositeID, KeyboardShortcutInfo>();
        }
        private InputSettings(InputSettings obj)
        {
            // Copies the entries into a new dictionary, so adding or removing keys in the clone
            // leaves the source untouched; AreChanged and event subscribers are not carried over,
            // so the clone starts with the flag false.
            this._shortcuts = new Dictionary<CompositeID, KeyboardShortcutInfo>(obj._shortcuts);
        }
        public InputSettings DeepClone()
        {
            return new InputSettings(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}

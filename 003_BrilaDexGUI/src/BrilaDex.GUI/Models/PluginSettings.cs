/*
 * Keeps an on/off flag for each plugin, keyed by IPluginContext, and can copy itself with
 * DeepClone. Assigning PluginsActivity neither sets AreChanged nor raises PropertyChanged, so
 * AreChanged only changes when a caller sets it directly.
 */
using BrilaDex.GUI.Shared.Abstract;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// Сериализируемый класс, который хранит настройки плагинов
    /// </summary>
    public class PluginSettings : IDeepClonable<PluginSettings>, INotifyPropertyChanged
    {
        public bool AreChanged { get; set; }

        private Dictionary<IPluginContext, bool> p_pluginsActivity;

        public Dictionary<IPluginContext, bool> PluginsActivity
        {
            get
            {
                return p_pluginsActivity;
            }
            set
            {
                p_pluginsActivity = value;
            }
        }

        public PluginSettings()
        {
            this.PluginsActivity = new Dictionary<IPluginContext, bool>();
        }
        private PluginSettings(PluginSettings obj)
        {
            // Copies the entries into a new dictionary, so toggling a plugin in the clone leaves
            // the source untouched, while the IPluginContext keys themselves are shared;
            // AreChanged is not copied and starts false.
            this.PluginsActivity = new Dictionary<IPluginContext, bool>(obj.PluginsActivity);
        }
        public PluginSettings DeepClone()
        {
            return new PluginSettings(this);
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

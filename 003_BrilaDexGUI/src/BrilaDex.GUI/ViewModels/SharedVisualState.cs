using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The part of the GUI's visual state that is shared with the plug-ins (culture, font size, loaded module, host parameters).
    /// </summary>
    public partial class SharedVisualState : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private CultureInfo _currentCulture = CultureInfo.CurrentUICulture;
        private double _fontSize = 12d;
        private ModuleType _loadedModule;
        private HostParameter _currentHostParameter;
        private string _tableDevices;
        private string _tablePlugins;

        public CultureInfo CurrentCulture
        {
            get { return _currentCulture; }
            set { Set(ref _currentCulture, value); }
        }

        public double FontSize
        {
            get { return _fontSize; }
            set { Set(ref _fontSize, value); }
        }

        public ModuleType LoadedModule
        {
            get { return _loadedModule; }
            set { Set(ref _loadedModule, value); }
        }

        public HostParameter CurrentHostParameter
        {
            get { return _currentHostParameter; }
            set { Set(ref _currentHostParameter, value); }
        }

        public string TableDevices
        {
            get { return _tableDevices; }
            set { Set(ref _tableDevices, value); }
        }

        public string TablePlugins
        {
            get { return _tablePlugins; }
            set { Set(ref _tablePlugins, value); }
        }
    }
}

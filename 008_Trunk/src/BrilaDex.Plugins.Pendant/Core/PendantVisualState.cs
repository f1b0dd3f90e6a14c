using System;
using System.Windows;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers.OsInterop;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Models;
using GalaSoft.MvvmLight;

namespace BrilaDex.Plugins.Pendant.Core
{
    /// <summary>
    /// What the windows show besides the settings: the module the host has loaded, the device's connection, busy and
    /// child-window flags, and the main window's DPI scale and font size.
    /// </summary>
    public class PendantVisualState : ObservableObject
    {
        private ModuleType _loadedModule = ModuleType.None;
        private PendantConnectionState _deviceState = PendantConnectionState.Disconnected;
        private bool _isBusy;
        private bool _childWindowIsShown;
        private bool _dataGridIsUpdating;
        private double _dpiScaleX = 1.0;
        private double _dpiScaleY = 1.0;
        private double _fontSize = PluginConstants.DefaultFontSize;

        public ModuleType LoadedModule
        {
            get { return _loadedModule; }
            set { _loadedModule = value; RaisePropertyChanged("LoadedModule"); }
        }

        public PendantConnectionState DeviceState
        {
            get { return _deviceState; }
            set { _deviceState = value; RaisePropertyChanged("DeviceState"); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; RaisePropertyChanged("IsBusy"); }
        }

        public bool ChildWindowIsShown
        {
            get { return _childWindowIsShown; }
            set { _childWindowIsShown = value; RaisePropertyChanged("ChildWindowIsShown"); }
        }

        public bool DataGridIsUpdating
        {
            get { return _dataGridIsUpdating; }
            set { _dataGridIsUpdating = value; RaisePropertyChanged("DataGridIsUpdating"); }
        }

        public double DpiScaleX
        {
            get { return _dpiScaleX; }
            set { _dpiScaleX = value; RaisePropertyChanged("DpiScaleX"); }
        }

        public double DpiScaleY
        {
            get { return _dpiScaleY; }
            set { _dpiScaleY = value; RaisePropertyChanged("DpiScaleY"); }
        }

        public double FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; RaisePropertyChanged("FontSize"); }
        }

        /// <summary>
        /// Takes the host's visual state; the loaded module comes as the name of its ModuleType.
        /// </summary>
        public void UpdateVisualState(VisualStateParameter[] parameters)
        {
            foreach (var parameter in parameters)
            {
                if (parameter.ParameterKey == HostParameter.LoadedModule && Enum.TryParse(parameter.ParameterValue, out ModuleType module))
                    LoadedModule = module;
            }
        }

        /// <summary>
        /// The window's DPI scale, and the small font on windows smaller than MaxWindowHeight/WidthSmallFont.
        /// </summary>
        public void UpdateWindowVisualState(Window window)
        {
            var scale = DpiInterop.GetScale(window);
            DpiScaleX = scale.X;
            DpiScaleY = scale.Y;
            FontSize = window.ActualHeight < PluginConstants.MaxWindowHeightSmallFont || window.ActualWidth < PluginConstants.MaxWindowWidthSmallFont
                ? PluginConstants.DefaultFontSize : PluginConstants.LargeFontSize;
        }
    }
}

namespace BrilaDex.GUI.Shared.Helpers.OsInterop
{
    using System.Windows.Media;

    /// <summary>
    /// DIPs to device pixels of the screen a window is shown on.
    /// </summary>
    internal static class DpiInterop
    {
        public static Vector GetScale(Visual visual)
        {
            var matrix = PresentationSource.FromVisual(visual)?.CompositionTarget?.TransformToDevice ?? Matrix.Identity;
            return new Vector(matrix.M11, matrix.M22);
        }
    }
}

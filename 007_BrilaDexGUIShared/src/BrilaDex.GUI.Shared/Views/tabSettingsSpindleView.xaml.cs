using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime;
using System.Diagnostics;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for Spindle.xaml
    /// </summary>
	public class tabSettingsSpindleView : UserControl, System.Windows.Markup.IComponentConnector
	{
        internal System.Windows.Controls.Grid tabBackground;
        internal System.Windows.Controls.ComboBox cmbSpindleMode;
        internal System.Windows.Controls.ContentControl DarkeningControl;

        /// <summary>
        /// Settings View.
        /// </summary>
        public tabSettingsSpindleView()
        {
            InitializeComponent();
        }

        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BrilaDex.GUI.Shared;component/components/FlyoutControls/SettingsGeneralFl" +
                    "yout/tabSettingsSpindle.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.tabBackground = ((System.Windows.Controls.Grid)(target));
                    return;
                case 2:
                    this.cmbSpindleMode = ((System.Windows.Controls.ComboBox)(target));
                    return;
                case 3:
                    this.DarkeningControl = ((System.Windows.Controls.ContentControl)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.ViewModels;
using System.Diagnostics;
using System.Runtime;


namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for Pinouts.xaml
    /// </summary>
	public class tabSettingsPinoutsView : UserControl, System.Windows.Markup.IComponentConnector
	{
        internal System.Windows.Controls.Grid tabBackground;
        internal System.Windows.Controls.DataGrid inputPinoutsSettings;
        internal System.Windows.Controls.DataGridTemplateColumn inputColumn1;
        internal System.Windows.Controls.DataGridTemplateColumn inputColumn2;
        internal System.Windows.Controls.DataGridTemplateColumn inputColumn3;
        internal System.Windows.Controls.DataGridTemplateColumn inputColumn4;
        internal System.Windows.Controls.DataGrid outputPinoutsSettings;
        internal System.Windows.Controls.DataGridTemplateColumn outputColumn1;
        internal System.Windows.Controls.DataGridTemplateColumn outputColumn2;
        internal System.Windows.Controls.DataGridTemplateColumn outputColumn3;
        internal System.Windows.Controls.DataGridTemplateColumn outputColumn4;
        internal System.Windows.Controls.ContentControl DarkeningControl;

        /// <summary>
        /// Settings View.
        /// </summary>
        public tabSettingsPinoutsView()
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
                    "yout/tabSettingsPinouts.xaml", System.UriKind.Relative);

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
                    this.inputPinoutsSettings = ((System.Windows.Controls.DataGrid)(target));
                    return;
                case 3:
                    this.inputColumn1 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 4:
                    this.inputColumn2 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 5:
                    this.inputColumn3 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 6:
                    this.inputColumn4 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 7:
                    this.outputPinoutsSettings = ((System.Windows.Controls.DataGrid)(target));
                    return;
                case 8:
                    this.outputColumn1 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 9:
                    this.outputColumn2 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 10:
                    this.outputColumn3 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 11:
                    this.outputColumn4 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 12:
                    this.DarkeningControl = ((System.Windows.Controls.ContentControl)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}

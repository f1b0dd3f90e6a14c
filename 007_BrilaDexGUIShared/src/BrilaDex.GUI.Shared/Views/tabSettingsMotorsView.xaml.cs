using System;
using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.ViewModels;
using System.Diagnostics;
using System.Runtime;


namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for Motors.xaml
    /// </summary>
	public class tabSettingsMotorsView : UserControl, System.Windows.Markup.IComponentConnector
	{
        internal System.Windows.Controls.Grid TabBackground;
        internal System.Windows.Controls.DataGrid MotorSettings;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn1;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn2;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn3;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn4;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn5;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn6;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn7;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn8;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn9;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn10;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn11;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn12;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn13;
        internal System.Windows.Controls.DataGridTemplateColumn MotorColumn14;
        internal System.Windows.Controls.ContentControl DarkeningControl;

        /// <summary>
        /// Settings View.
        /// </summary>
        public tabSettingsMotorsView()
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
                    "yout/tabSettingsMotors.xaml", System.UriKind.Relative);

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
                    this.TabBackground = ((System.Windows.Controls.Grid)(target));
                    return;
                case 2:
                    this.MotorSettings = ((System.Windows.Controls.DataGrid)(target));
                    return;
                case 3:
                    this.MotorColumn1 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 4:
                    this.MotorColumn2 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 5:
                    this.MotorColumn3 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 6:
                    this.MotorColumn4 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 7:
                    this.MotorColumn5 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 8:
                    this.MotorColumn6 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 9:
                    this.MotorColumn7 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 10:
                    this.MotorColumn8 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 11:
                    this.MotorColumn9 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 12:
                    this.MotorColumn10 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 13:
                    this.MotorColumn11 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 14:
                    this.MotorColumn12 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 15:
                    this.MotorColumn13 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 16:
                    this.MotorColumn14 = ((System.Windows.Controls.DataGridTemplateColumn)(target));
                    return;
                case 17:
                    this.DarkeningControl = ((System.Windows.Controls.ContentControl)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}

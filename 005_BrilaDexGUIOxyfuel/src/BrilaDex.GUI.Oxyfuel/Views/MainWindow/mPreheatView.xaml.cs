namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;

    /// <summary>Interaction logic for mPreheatView.xaml</summary>
    public partial class mPreheatView : UserControl, IComponentConnector
    {
        internal Grid gdPreheatBackground;

        internal Grid gdIgnitionLEDs;

        internal ToggleButton btnLEDGas;

        internal ToggleButton btnLEDSpark;

        internal Grid gdPreheatSignalsStates;

        internal ToggleButton btnPreheatLEDGas;

        internal ToggleButton btnPreheatLEDOxy;

        internal GroupBox gbPreheatDelays;

        internal Grid gdPreheatDelays;

        internal Grid gdPreheatDelay;

        internal TextBlock lbPreheatDelay;

        internal TextBox tbPreheatDelay;

        internal Grid gdPreheatOffDelay;

        internal TextBlock lbPreheatOffDelay;

        internal TextBox tbPreheatOffDelay;

        internal Grid preheatTimeControl;

        internal ContentControl ccPreheatTimeControl;

        internal Grid gdIgnitionButtons;

        internal ToggleButton btnSetIgniter;

        internal Grid gdButtonKeepigniter;

        internal ToggleButton btnKeepIgnitor;

        internal Grid gdPreheatButtons;

        internal Grid gdButtonSetManualPreheatMode;

        internal ToggleButton btnSetManualPreheatMode;

        internal Grid gdButtonKeepPreheat;

        internal ToggleButton btnKeepPreheat;

        private bool _contentLoaded;

        /// <summary>mPreheatView</summary>
        public mPreheatView()
        {
        InitializeComponent();
        }

        /// <summary>InitializeComponent</summary>
        [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="This call sets up initialized components in the generated code.")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri((string)("/BrilaDex.GUI.Oxyfuel;component/views/mainwindow/mpreheatview.xaml"), System.UriKind.Relative);
#line 1 "..\..\..\..\Views\MainWindow\mPreheatView.xaml"
            Application.LoadComponent(this, resourceLocater);
#line default
#line hidden
        }

        [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.gdPreheatBackground = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.gdIgnitionLEDs = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.btnLEDGas = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 4:
            this.btnLEDSpark = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 5:
            this.gdPreheatSignalsStates = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.btnPreheatLEDGas = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 7:
            this.btnPreheatLEDOxy = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 8:
            this.gbPreheatDelays = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 9:
            this.gdPreheatDelays = ((System.Windows.Controls.Grid)(target));
            return;
            case 10:
            this.gdPreheatDelay = ((System.Windows.Controls.Grid)(target));
            return;
            case 11:
            this.lbPreheatDelay = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 12:
            this.tbPreheatDelay = ((System.Windows.Controls.TextBox)(target));
            return;
            case 13:
            this.gdPreheatOffDelay = ((System.Windows.Controls.Grid)(target));
            return;
            case 14:
            this.lbPreheatOffDelay = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.tbPreheatOffDelay = ((System.Windows.Controls.TextBox)(target));
            return;
            case 16:
            this.preheatTimeControl = ((System.Windows.Controls.Grid)(target));
            return;
            case 17:
            this.ccPreheatTimeControl = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 18:
            this.gdIgnitionButtons = ((System.Windows.Controls.Grid)(target));
            return;
            case 19:
            this.btnSetIgniter = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 20:
            this.gdButtonKeepigniter = ((System.Windows.Controls.Grid)(target));
            return;
            case 21:
            this.btnKeepIgnitor = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 22:
            this.gdPreheatButtons = ((System.Windows.Controls.Grid)(target));
            return;
            case 23:
            this.gdButtonSetManualPreheatMode = ((System.Windows.Controls.Grid)(target));
            return;
            case 24:
            this.btnSetManualPreheatMode = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 25:
            this.gdButtonKeepPreheat = ((System.Windows.Controls.Grid)(target));
            return;
            case 26:
            this.btnKeepPreheat = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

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

    /// <summary>Interaction logic for WorkTabView.xaml</summary>
    public partial class WorkTabView : UserControl, IComponentConnector
    {
        internal Grid gdBackground;

        internal Grid gdMainWorkflow;

        internal GroupBox gbPreheat;

        internal GroupBox gbCutControl;

        internal GroupBox gbAxis;

        internal GroupBox gbGСode;

        internal GroupBox gbPreview;

        internal Grid gdBottomPanel;

        internal GroupBox gdManualControl;

        internal GroupBox gbPresetSelection;

        internal Grid gdWorkTabPresetSelection;

        private bool _contentLoaded;
        /// <summary>WorkTabView</summary>
        public WorkTabView()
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
            System.Uri resourceLocater = new System.Uri((string)("/BrilaDex.GUI.Oxyfuel;component/views/mainwindow/worktabview.xaml"), System.UriKind.Relative);
#line 1 "..\..\..\..\Views\MainWindow\WorkTabView.xaml"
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
            this.gdBackground = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.gdMainWorkflow = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.gbPreheat = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 4:
            this.gbCutControl = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 5:
            this.gbAxis = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 6:
            this.gbGСode = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 7:
            this.gbPreview = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 8:
            this.gdBottomPanel = ((System.Windows.Controls.Grid)(target));
            return;
            case 9:
            this.gdManualControl = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 10:
            this.gbPresetSelection = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 11:
            this.gdWorkTabPresetSelection = ((System.Windows.Controls.Grid)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

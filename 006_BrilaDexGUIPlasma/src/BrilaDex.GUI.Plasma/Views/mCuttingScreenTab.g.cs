#pragma warning disable 1591

namespace BrilaDex.GUI.Plasma.Views {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    
    
    /// <summary>
    /// mCuttingScreenTab
    /// </summary>
    public partial class mCuttingScreenTab : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        internal System.Windows.Controls.Grid GdCuttingTab;
        
        internal System.Windows.Controls.GroupBox GbManualControl;
        
        internal System.Windows.Controls.GroupBox GbGСode;
        
        internal System.Windows.Controls.GroupBox GbAxis;
        
        internal System.Windows.Controls.GroupBox GbPreview;
        
        internal System.Windows.Controls.GroupBox GbWorkingProc;
        
        internal System.Windows.Controls.Grid GdManCtrlMode;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BrilaDex.GUI.Plasma;component/views/mcuttingscreentab.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Views\mCuttingScreenTab.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.GdCuttingTab = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.GbManualControl = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 3:
            this.GbGСode = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 4:
            this.GbAxis = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 5:
            this.GbPreview = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 6:
            this.GbWorkingProc = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 7:
            this.GdManCtrlMode = ((System.Windows.Controls.Grid)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591

using System;
using System.Windows.Controls;
using System.ComponentModel;

namespace BrilaDex.GUI.Views
{
    public class tabSettingsMiscView : UserControl, System.Windows.Markup.IComponentConnector
    {
        internal Grid TabBackground;
        internal GroupBox GbPreparationMoveSettings;
        internal GroupBox GbSafeZSettings;
        internal GroupBox GbOffsets;
        internal GroupBox GbUserMacrosParams;
        internal GroupBox GbCachingParams;
        internal GroupBox GbJogCycleStepSettings;
        internal GroupBox GbProbingParams;
        internal ContentControl DarkeningControl;
        private bool _contentLoaded;

        public tabSettingsMiscView()
        {
            this.InitializeComponent();
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.TargetPatchingOptOutAttribute("Performance critical to inline across NGen image boundaries")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BrilaDex.GUI;component/views/tabsettingsmiscview.xaml", System.UriKind.Relative);

            #line 1 "..\..\views\tabSettingsMiscView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.TargetPatchingOptOutAttribute("Performance critical to inline across NGen image boundaries")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.TabBackground = ((System.Windows.Controls.Grid)(target));
                    return;
                case 2:
                    this.GbPreparationMoveSettings = ((System.Windows.Controls.GroupBox)(target));
                    return;
                case 3:
                    this.GbSafeZSettings = ((System.Windows.Controls.GroupBox)(target));
                    return;
                case 4:
                    this.GbOffsets = ((System.Windows.Controls.GroupBox)(target));
                    return;
                case 5:
                    this.GbUserMacrosParams = ((System.Windows.Controls.GroupBox)(target));
                    return;
                case 6:
                    this.GbCachingParams = ((System.Windows.Controls.GroupBox)(target));
                    return;
                case 7:
                    this.GbJogCycleStepSettings = ((System.Windows.Controls.GroupBox)(target));
                    return;
                case 8:
                    this.GbProbingParams = ((System.Windows.Controls.GroupBox)(target));
                    return;
                case 9:
                    this.DarkeningControl = ((System.Windows.Controls.ContentControl)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}

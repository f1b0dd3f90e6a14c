using System;
using System.Windows.Controls;
using System.ComponentModel;

namespace BrilaDex.GUI.Views
{
    public class tabSettingsGeneralView : UserControl, System.Windows.Markup.IComponentConnector
    {
        internal Grid tabBackground;
        private bool _contentLoaded;

        public tabSettingsGeneralView()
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
            System.Uri resourceLocater = new System.Uri("/BrilaDex.GUI;component/views/tabsettingsgeneralview.xaml", System.UriKind.Relative);

            #line 1 "..\..\views\tabSettingsGeneralView.xaml"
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
                    this.tabBackground = ((System.Windows.Controls.Grid)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}

using System;
using System.Windows.Controls;
using System.ComponentModel;

namespace BrilaDex.GUI.Views
{
    public class tabSettingsGCodeView : UserControl, System.Windows.Markup.IComponentConnector
    {
        internal Grid GridSettingsGcodeViewBackground;
        internal GroupBox GboxInitParams;
        internal RadioButton G00;
        internal RadioButton G01;
        internal TextBox TextBoxFeedrateInit;
        internal RadioButton G80;
        internal RadioButton G17;
        internal RadioButton G18;
        internal RadioButton G19;
        internal RadioButton G20;
        internal RadioButton G21;
        internal RadioButton G40;
        internal RadioButton G41;
        internal RadioButton G42;
        internal RadioButton G54;
        internal RadioButton G55;
        internal RadioButton G56;
        internal RadioButton G57;
        internal RadioButton G58;
        internal RadioButton G59;
        internal RadioButton G61;
        internal RadioButton G611;
        internal RadioButton G64;
        internal TextBox TextBoxCvTolerance;
        internal RadioButton G90;
        internal RadioButton G91;
        internal RadioButton G911;
        internal RadioButton G901;
        internal CheckBox CheckBoxIgnoreUnknownCodes;
        internal CheckBox CheckBoxStopOnToolChange;
        internal TextBox TextBoxGCodeExt;
        internal ContentControl DarkeningControl;
        private bool _contentLoaded;

        public tabSettingsGCodeView()
        {
            InitializeComponent();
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
            System.Uri resourceLocater = new System.Uri("/BrilaDex.GUI;component/views/tabsettingsgcodeview.xaml", System.UriKind.Relative);

            #line 1 "..\..\views\tabSettingsGCodeView.xaml"
            
            #line default
            #line hidden
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.TargetPatchingOptOutAttribute("Performance critical to inline across NGen image boundaries")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.GridSettingsGcodeViewBackground = ((System.Windows.Controls.Grid)(target));
                    return;
                case 2:
                    this.GboxInitParams = ((System.Windows.Controls.GroupBox)(target));
                    return;
                case 4:
                    this.G01 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 5:
                    this.TextBoxFeedrateInit = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 7:
                    this.G17 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 8:
                    this.G18 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 9:
                    this.G19 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 10:
                    this.G20 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 11:
                    this.G21 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 12:
                    this.G40 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 13:
                    this.G41 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 14:
                    this.G42 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 15:
                    this.G54 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 17:
                    this.G56 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 18:
                    this.G57 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 19:
                    this.G58 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 20:
                    this.G59 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 21:
                    this.G61 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 22:
                    this.G611 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 23:
                    this.G64 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 24:
                    this.TextBoxCvTolerance = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 25:
                    this.G90 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 26:
                    this.G91 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 27:
                    this.G911 = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 30:
                    this.CheckBoxStopOnToolChange = ((System.Windows.Controls.CheckBox)(target));
                    return;
                case 31:
                    this.TextBoxGCodeExt = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 32:
                    this.DarkeningControl = ((System.Windows.Controls.ContentControl)(target));
                    return;
                case 28:
                    this.G901 = ((System.Windows.Controls.RadioButton)target);
                    return;
                case 29:
                    this.CheckBoxIgnoreUnknownCodes = ((System.Windows.Controls.CheckBox)target);
                    return;
                case 6:
                    this.G80 = ((System.Windows.Controls.RadioButton)target);
                    return;
                case 16:
                    this.G55 = ((System.Windows.Controls.RadioButton)target);
                    return;
                case 3:
                    this.G00 = ((System.Windows.Controls.RadioButton)target);
                    return;
            }
            this._contentLoaded = true;
        }
    }
}

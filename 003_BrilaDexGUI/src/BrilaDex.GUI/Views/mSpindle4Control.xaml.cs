#pragma warning disable 1591

namespace BrilaDex.GUI.Views {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// mSpindle4Control
    /// </summary>
    public class mSpindle4ControlView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 27 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Grid SpindleStandardButtons;
        
        #line default
        #line hidden
        
        #line 28 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton BtnSpCw;
        
        #line default
        #line hidden
        
        #line 29 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton BtnSpNormal;
        
        #line default
        #line hidden
        
        #line 30 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton BtnSpCcw;
        
        #line default
        #line hidden
        
        #line 37 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Grid SpindleOverrideControls;
        
        #line default
        #line hidden
        
        #line 38 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton BtnSpMinus;
        
        #line default
        #line hidden
        
        #line 39 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Slider SldSpindle;
        
        #line default
        #line hidden
        
        #line 40 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton BtnSpPlus;
        
        #line default
        #line hidden
        
        #line 41 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.ContentControl SpSmallPlus;
        
        #line default
        #line hidden
        
        #line 44 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Grid SpindleValues;
        
        #line default
        #line hidden
        
        #line 45 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.TextBox TbSpCurPercent;
        
        #line default
        #line hidden
        
        #line 47 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.TextBox TbSpCurMinute;
        
        #line default
        #line hidden
        
        #line 48 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.TextBox TbSpSpeedFromGcode;
        
        #line default
        #line hidden
        
        #line 52 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Grid SpindleToggleButtons;
        
        #line default
        #line hidden
        
        #line 53 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton BtnSpToggle;
        
        #line default
        #line hidden
        
        #line 54 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton BtnFloodToggle;
        
        #line default
        #line hidden
        
        #line 55 "..\..\..\..\Views\mSpindle4Control.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton BtnMistToggle;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// mSpindle4Control
        /// </summary>

        public mSpindle4ControlView() {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("DocumentationRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification="Generated Markup")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("DocumentationRules", "SA1401:FieldsMustBePrivate", Justification="Generated Markup")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BrilaDex.GUI;component/views/mspindle4control.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Views\mSpindle4Control.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("DocumentationRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification="Generated Markup")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("DocumentationRules", "SA1401:FieldsMustBePrivate", Justification="Generated Markup")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return ((System.Delegate)(System.Delegate.CreateDelegate(delegateType, this, handler)));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("DocumentationRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification="Generated Markup")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("DocumentationRules", "SA1401:FieldsMustBePrivate", Justification="Generated Markup")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.SpindleStandardButtons = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.BtnSpCw = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 3:
            this.BtnSpNormal = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 4:
            this.BtnSpCcw = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 5:
            this.SpindleOverrideControls = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.BtnSpMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 7:
            this.SldSpindle = ((System.Windows.Controls.Slider)(target));
            return;
            case 8:
            this.BtnSpPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 9:
            this.SpSmallPlus = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 10:
            this.SpindleValues = ((System.Windows.Controls.Grid)(target));
            return;
            case 11:
            this.TbSpCurPercent = ((System.Windows.Controls.TextBox)(target));
            return;
            case 12:
            this.TbSpCurMinute = ((System.Windows.Controls.TextBox)(target));
            return;
            case 13:
            this.TbSpSpeedFromGcode = ((System.Windows.Controls.TextBox)(target));
            return;
            case 14:
            this.SpindleToggleButtons = ((System.Windows.Controls.Grid)(target));
            return;
            case 15:
            this.BtnSpToggle = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 16:
            this.BtnFloodToggle = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 17:
            this.BtnMistToggle = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591

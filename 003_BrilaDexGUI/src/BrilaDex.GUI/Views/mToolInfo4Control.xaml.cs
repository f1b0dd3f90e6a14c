#pragma warning disable 1591

namespace BrilaDex.GUI.Views {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// mToolInfo4Control
    /// </summary>
    public class mToolInfo4ControlView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 29 "..\..\..\..\Views\mToolInfo4Control.xaml"
        internal System.Windows.Controls.TextBox tbToolNumber;
        
        #line default
        #line hidden
        
        #line 105 "..\..\..\..\Views\mToolInfo4Control.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton tbToolChange;
        
        #line default
        #line hidden
        
        #line 118 "..\..\..\..\Views\mToolInfo4Control.xaml"
        internal System.Windows.Controls.TextBox tbToolHeight;
        
        #line default
        #line hidden
        
        #line 131 "..\..\..\..\Views\mToolInfo4Control.xaml"
        internal System.Windows.Controls.TextBox tbToolDiam;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// mToolInfo4Control
        /// </summary>

        public mToolInfo4ControlView() {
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
            System.Uri resourceLocater = new System.Uri("/BrilaDex.GUI;component/views/mtoolinfo4control.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Views\mToolInfo4Control.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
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
            this.tbToolNumber = ((System.Windows.Controls.TextBox)(target));
            return;
            case 2:
            this.tbToolChange = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 3:
            this.tbToolHeight = ((System.Windows.Controls.TextBox)(target));
            return;
            case 4:
            this.tbToolDiam = ((System.Windows.Controls.TextBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591

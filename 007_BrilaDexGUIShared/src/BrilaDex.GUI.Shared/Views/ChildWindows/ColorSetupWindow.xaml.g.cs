#pragma warning disable 1591

namespace BrilaDex.GUI.Views.ChildWindows {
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
    /// ColorSetupWindow
    /// </summary>
    public partial class ColorSetupWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 12 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.Grid GridWindowBackground;
        
        #line default
        #line hidden
        
        
        #line 33 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxFontColor;
        
        #line default
        #line hidden
        
        
        #line 34 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxDisabledFontColor;
        
        #line default
        #line hidden
        
        
        #line 35 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxAxisFontColor;
        
        #line default
        #line hidden
        
        
        #line 36 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxAxisDisabledFontColor;
        
        #line default
        #line hidden
        
        
        #line 37 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxAxisReadonlyFontColor;
        
        #line default
        #line hidden
        
        
        #line 38 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxPrimaryBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 39 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxSecondaryBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 40 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxDisabledPrimaryBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 41 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxDisabledSecondaryBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 42 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxTertiaryBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 43 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxScrollBarThumbBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 44 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxGlowEffectColor;
        
        #line default
        #line hidden
        
        
        #line 45 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxHighlightColor;
        
        #line default
        #line hidden
        
        
        #line 46 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxButtonBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 47 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxDisabledButtonBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 48 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxButtonDownBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 49 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxButtonDownBorderColor;
        
        #line default
        #line hidden
        
        
        #line 50 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxButtonDownMouseOverBorderColor;
        
        #line default
        #line hidden
        
        
        #line 51 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxButtonDownDisabledBorderColor;
        
        #line default
        #line hidden
        
        
        #line 52 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxButtonDisabledLedTriggerColor;
        
        #line default
        #line hidden
        
        
        #line 53 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxGroupBoxBorderColor;
        
        #line default
        #line hidden
        
        
        #line 54 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxTabControlHeaderColor;
        
        #line default
        #line hidden
        
        
        #line 55 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxTabControlHeaderMouseOverColor;
        
        #line default
        #line hidden
        
        
        #line 56 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxAlternateBorderColor;
        
        #line default
        #line hidden
        
        
        #line 57 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxAlternateLightBorderColor;
        
        #line default
        #line hidden
        
        
        #line 58 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxGroupBodyBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 59 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxErrorColor;
        
        #line default
        #line hidden
        
        
        #line 60 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxWarningIconColor;
        
        #line default
        #line hidden
        
        
        #line 61 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLedGreenColor;
        
        #line default
        #line hidden
        
        
        #line 62 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLedGreenBorderColor;
        
        #line default
        #line hidden
        
        
        #line 63 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLedGreenOffColor;
        
        #line default
        #line hidden
        
        
        #line 64 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxGreenGlowEffectColor;
        
        #line default
        #line hidden
        
        
        #line 65 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLedYellowColor;
        
        #line default
        #line hidden
        
        
        #line 66 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLedYellowOffColor;
        
        #line default
        #line hidden
        
        
        #line 67 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLedYellowBorderColor;
        
        #line default
        #line hidden
        
        
        #line 68 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxYellowGlowEffectColor;
        
        #line default
        #line hidden
        
        
        #line 69 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLedRedColor;
        
        #line default
        #line hidden
        
        
        #line 70 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLedRedBorderColor;
        
        #line default
        #line hidden
        
        
        #line 71 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLedRedOffColor;
        
        #line default
        #line hidden
        
        
        #line 72 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxRedGlowEffectColor;
        
        #line default
        #line hidden
        
        
        #line 73 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffPressedBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 74 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffPressedMouseOverBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 75 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffPressedBorderColor;
        
        #line default
        #line hidden
        
        
        #line 76 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffReleasedBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 77 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffReleasedMouseOverBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 78 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffReleasedBorderColor;
        
        #line default
        #line hidden
        
        
        #line 79 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffPressedDisabledBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 80 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffPressedDisabledBorderColor;
        
        #line default
        #line hidden
        
        
        #line 81 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffReleasedDisabledBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 82 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffReleasedDisabledBorderColor;
        
        #line default
        #line hidden
        
        
        #line 83 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffIconOffColor;
        
        #line default
        #line hidden
        
        
        #line 84 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnOnOffIconOnColor;
        
        #line default
        #line hidden
        
        
        #line 85 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStopPressedBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 86 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStopPressedMouseOverBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 87 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStopPressedBorderColor;
        
        #line default
        #line hidden
        
        
        #line 88 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStopReleasedBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 89 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStopReleasedMouseOverBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 90 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStopReleasedBorderColor;
        
        #line default
        #line hidden
        
        
        #line 91 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStopPressedDisabledBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 92 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStopPressedDisabledBorderColor;
        
        #line default
        #line hidden
        
        
        #line 93 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStopReleasedDisabledBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 94 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStopReleasedDisabledBorderColor;
        
        #line default
        #line hidden
        
        
        #line 95 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStartPressedBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 96 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStartPressedMouseOverBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 97 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStartPressedBorderColor;
        
        #line default
        #line hidden
        
        
        #line 98 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStartReleasedBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 99 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStartReleasedMouseOverBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 100 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStartReleasedBorderColor;
        
        #line default
        #line hidden
        
        
        #line 101 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStartPressedDisabledBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 102 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStartPressedDisabledBorderColor;
        
        #line default
        #line hidden
        
        
        #line 103 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStartReleasedDisabledBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 104 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxBtnStartReleasedDisabledBorderColor;
        
        #line default
        #line hidden
        
        
        #line 105 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLogoBackgroundColor;
        
        #line default
        #line hidden
        
        
        #line 106 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLogoFontColor;
        
        #line default
        #line hidden
        
        
        #line 107 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
        internal System.Windows.Controls.TextBox TextBoxLogoPolylineColor;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BrilaDex.GUI.Shared;component/views/childwindows/colorsetupwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Source\Views\ChildWindows\ColorSetupWindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.GridWindowBackground = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.TextBoxFontColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 3:
            this.TextBoxDisabledFontColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 4:
            this.TextBoxAxisFontColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 5:
            this.TextBoxAxisDisabledFontColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 6:
            this.TextBoxAxisReadonlyFontColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 7:
            this.TextBoxPrimaryBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 8:
            this.TextBoxSecondaryBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 9:
            this.TextBoxDisabledPrimaryBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 10:
            this.TextBoxDisabledSecondaryBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 11:
            this.TextBoxTertiaryBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 12:
            this.TextBoxScrollBarThumbBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 13:
            this.TextBoxGlowEffectColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 14:
            this.TextBoxHighlightColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 15:
            this.TextBoxButtonBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 16:
            this.TextBoxDisabledButtonBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 17:
            this.TextBoxButtonDownBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 18:
            this.TextBoxButtonDownBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 19:
            this.TextBoxButtonDownMouseOverBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 20:
            this.TextBoxButtonDownDisabledBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 21:
            this.TextBoxButtonDisabledLedTriggerColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 22:
            this.TextBoxGroupBoxBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 23:
            this.TextBoxTabControlHeaderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 24:
            this.TextBoxTabControlHeaderMouseOverColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 25:
            this.TextBoxAlternateBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 26:
            this.TextBoxAlternateLightBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 27:
            this.TextBoxGroupBodyBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 28:
            this.TextBoxErrorColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 29:
            this.TextBoxWarningIconColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 30:
            this.TextBoxLedGreenColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 31:
            this.TextBoxLedGreenBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 32:
            this.TextBoxLedGreenOffColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 33:
            this.TextBoxGreenGlowEffectColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 34:
            this.TextBoxLedYellowColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 35:
            this.TextBoxLedYellowOffColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 36:
            this.TextBoxLedYellowBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 37:
            this.TextBoxYellowGlowEffectColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 38:
            this.TextBoxLedRedColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 39:
            this.TextBoxLedRedBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 40:
            this.TextBoxLedRedOffColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 41:
            this.TextBoxRedGlowEffectColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 42:
            this.TextBoxBtnOnOffPressedBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 43:
            this.TextBoxBtnOnOffPressedMouseOverBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 44:
            this.TextBoxBtnOnOffPressedBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 45:
            this.TextBoxBtnOnOffReleasedBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 46:
            this.TextBoxBtnOnOffReleasedMouseOverBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 47:
            this.TextBoxBtnOnOffReleasedBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 48:
            this.TextBoxBtnOnOffPressedDisabledBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 49:
            this.TextBoxBtnOnOffPressedDisabledBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 50:
            this.TextBoxBtnOnOffReleasedDisabledBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 51:
            this.TextBoxBtnOnOffReleasedDisabledBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 52:
            this.TextBoxBtnOnOffIconOffColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 53:
            this.TextBoxBtnOnOffIconOnColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 54:
            this.TextBoxBtnStopPressedBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 55:
            this.TextBoxBtnStopPressedMouseOverBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 56:
            this.TextBoxBtnStopPressedBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 57:
            this.TextBoxBtnStopReleasedBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 58:
            this.TextBoxBtnStopReleasedMouseOverBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 59:
            this.TextBoxBtnStopReleasedBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 60:
            this.TextBoxBtnStopPressedDisabledBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 61:
            this.TextBoxBtnStopPressedDisabledBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 62:
            this.TextBoxBtnStopReleasedDisabledBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 63:
            this.TextBoxBtnStopReleasedDisabledBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 64:
            this.TextBoxBtnStartPressedBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 65:
            this.TextBoxBtnStartPressedMouseOverBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 66:
            this.TextBoxBtnStartPressedBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 67:
            this.TextBoxBtnStartReleasedBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 68:
            this.TextBoxBtnStartReleasedMouseOverBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 69:
            this.TextBoxBtnStartReleasedBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 70:
            this.TextBoxBtnStartPressedDisabledBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 71:
            this.TextBoxBtnStartPressedDisabledBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 72:
            this.TextBoxBtnStartReleasedDisabledBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 73:
            this.TextBoxBtnStartReleasedDisabledBorderColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 74:
            this.TextBoxLogoBackgroundColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 75:
            this.TextBoxLogoFontColor = ((System.Windows.Controls.TextBox)(target));
            return;
            case 76:
            this.TextBoxLogoPolylineColor = ((System.Windows.Controls.TextBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591

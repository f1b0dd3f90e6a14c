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
    /// mRegParamsView
    /// </summary>
    public partial class mRegParamsView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        internal System.Windows.Controls.Grid GdRegParamRoot;
        
        internal System.Windows.Controls.ColumnDefinition ColumnDefParamLabel;
        
        internal System.Windows.Controls.ColumnDefinition ColumnDefTextBox;
        
        internal System.Windows.Controls.ColumnDefinition ColumnDefRightSpacer;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnVoltageDesiredMinus;
        
        internal System.Windows.Controls.TextBox TbVoltageDesired;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnVoltageDesiredPlus;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnVoltageExcessMinus;
        
        internal System.Windows.Controls.TextBox TbVoltageExcess;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnVoltageExcessPlus;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnVoltageDividerMinus;
        
        internal System.Windows.Controls.TextBox TbVoltageDivider;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnVoltageDividerPlus;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnRegulationDelayMinus;
        
        internal System.Windows.Controls.TextBox TbRegulationDelay;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnRegulationDelayPlus;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnRegulationSpeedMinus;
        
        internal System.Windows.Controls.TextBox TbRegulationSpeed;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnRegulationSpeedPlus;
        
        internal System.Windows.Controls.ContentControl SmallPlus;
        
        internal System.Windows.Controls.Grid GdProParameters;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnTubeDiameterMinus;
        
        internal System.Windows.Controls.TextBox TbTubeDiameter;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnTubeDiameterPlus;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnSmartBurnHeightMinus;
        
        internal System.Windows.Controls.TextBox TbSmartBurnHeight;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnSmartBurnHeightPlus;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnRegulationSpeedMinMinus;
        
        internal System.Windows.Controls.TextBox TbRegulationSpeedMin;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnRegulationSpeedMinPlus;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnArcSlowndownRadiusMinus;
        
        internal System.Windows.Controls.TextBox TbArcSlowdownRadius;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnArcSlowdownRadiusPlus;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnArcSlowdownPercentMinus;
        
        internal System.Windows.Controls.TextBox TbArcSlowdownPercent;
        
        internal System.Windows.Controls.Primitives.ToggleButton BtnArcSlowdownPercentPlus;
        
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
            System.Uri resourceLocater = new System.Uri("/BrilaDex.GUI.Plasma;component/views/mregparamsview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Views\mRegParamsView.xaml"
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
            this.GdRegParamRoot = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.ColumnDefParamLabel = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 3:
            this.ColumnDefTextBox = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 4:
            this.ColumnDefRightSpacer = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 5:
            this.BtnVoltageDesiredMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 6:
            this.TbVoltageDesired = ((System.Windows.Controls.TextBox)(target));
            return;
            case 7:
            this.BtnVoltageDesiredPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 8:
            this.BtnVoltageExcessMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 9:
            this.TbVoltageExcess = ((System.Windows.Controls.TextBox)(target));
            return;
            case 10:
            this.BtnVoltageExcessPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 11:
            this.BtnVoltageDividerMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 12:
            this.TbVoltageDivider = ((System.Windows.Controls.TextBox)(target));
            return;
            case 13:
            this.BtnVoltageDividerPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 14:
            this.BtnRegulationDelayMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 15:
            this.TbRegulationDelay = ((System.Windows.Controls.TextBox)(target));
            return;
            case 16:
            this.BtnRegulationDelayPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 17:
            this.BtnRegulationSpeedMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 18:
            this.TbRegulationSpeed = ((System.Windows.Controls.TextBox)(target));
            return;
            case 19:
            this.BtnRegulationSpeedPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 20:
            this.SmallPlus = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 21:
            this.GdProParameters = ((System.Windows.Controls.Grid)(target));
            return;
            case 22:
            this.BtnTubeDiameterMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 23:
            this.TbTubeDiameter = ((System.Windows.Controls.TextBox)(target));
            return;
            case 24:
            this.BtnTubeDiameterPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 25:
            this.BtnSmartBurnHeightMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 26:
            this.TbSmartBurnHeight = ((System.Windows.Controls.TextBox)(target));
            return;
            case 27:
            this.BtnSmartBurnHeightPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 28:
            this.BtnRegulationSpeedMinMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 29:
            this.TbRegulationSpeedMin = ((System.Windows.Controls.TextBox)(target));
            return;
            case 30:
            this.BtnRegulationSpeedMinPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 31:
            this.BtnArcSlowndownRadiusMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 32:
            this.TbArcSlowdownRadius = ((System.Windows.Controls.TextBox)(target));
            return;
            case 33:
            this.BtnArcSlowdownRadiusPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 34:
            this.BtnArcSlowdownPercentMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 35:
            this.TbArcSlowdownPercent = ((System.Windows.Controls.TextBox)(target));
            return;
            case 36:
            this.BtnArcSlowdownPercentPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591

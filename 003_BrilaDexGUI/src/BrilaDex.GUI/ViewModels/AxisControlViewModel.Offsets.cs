using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Properties;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using CompositeID = BrilaDex.GUI.Shared.Models.CompositeID;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// Provides all elements required to display the Axis Control View
    /// </summary>
    public partial class AxisControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Initializes the view model
        /// </summary>
        private void InitializeViewModel()
        {
            // Get all singletons
            _pmControlsService = SimpleIoc.Default.GetInstance<PmControls>();
            _visualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _keyboardService = SimpleIoc.Default.GetInstance<KeyboardManager>();

            ControlsUpdatedEventHandler = PositionsUpdated;

            RegisterCommands();
        }

        /// <summary>
        /// Register all commands here.
        /// </summary>
        private void RegisterCommands()
        {
            var dictionary = new Dictionary<CompositeID, ICommand>
           {
               {KnownParameters.Axis_X_ZERO, ZeroAxisXCommand},
               {KnownParameters.Axis_Y_ZERO, ZeroAxisYCommand},
               {KnownParameters.Axis_Z_ZERO, ZeroAxisZCommand},
               {KnownParameters.Axis_A_ZERO, ZeroAxisACommand},
               {KnownParameters.Axis_B_ZERO, ZeroAxisBCommand},
               {KnownParameters.Axis_C_ZERO, ZeroAxisCCommand},
               {KnownParameters.Axis_U_ZERO, ZeroAxisUCommand},
               {KnownParameters.Axis_V_ZERO, ZeroAxisVCommand},
               {KnownParameters.Axis_W_ZERO, ZeroAxisWCommand},
               {KnownParameters.Axis_ALL_ZERO, ZeroAllAxisCommand},
               {KnownParameters.Axis_ALL_HomeAndZero, HomingAndZeroCommand},
               {KnownParameters.Axis_X_Homing, HomeXCommand},
               {KnownParameters.Axis_Y_Homing, HomeYCommand},
               {KnownParameters.Axis_Z_Homing, HomeZCommand},
               {KnownParameters.Axis_A_Homing, HomeACommand},
               {KnownParameters.Axis_B_Homing, HomeBCommand},
               {KnownParameters.Axis_C_Homing, HomeCCommand},
               {KnownParameters.Axis_U_Homing, HomeUCommand},
               {KnownParameters.Axis_V_Homing, HomeVCommand},
               {KnownParameters.Axis_W_Homing, HomeWCommand},
               {KnownParameters.Axis_ALL_Homing, HomingCommand},
               {KnownParameters.Axis_ALL_ToMachineCoord, ToggleMachineCoordCommand},
               {KnownParameters.Axis_ALL_EnableDisableSoftLimits, ToggleSoftLimitsCommand},
               {KnownParameters.Axis_Z_SafeZ, GoToSafeZCommand},
               {KnownParameters.Axis_X_HALF, HalfXCommand},
               {KnownParameters.Axis_Y_HALF, HalfYCommand},
               {KnownParameters.Axis_Z_HALF, HalfZCommand},
               {KnownParameters.Axis_A_HALF, HalfACommand},
               {KnownParameters.Axis_B_HALF, HalfBCommand},
               {KnownParameters.Axis_C_HALF, HalfCCommand},
               {KnownParameters.Axis_U_HALF, HalfUCommand},
               {KnownParameters.Axis_V_HALF, HalfVCommand},
               {KnownParameters.Axis_W_HALF, HalfWCommand}
           };

            _keyboardService.RegisterAllCommands(dictionary);
        }

        #region Axes Distance Properties

        /// <summary>
        /// WorkOffset Property for Axis B, which is used to display B-Coordinate
        /// </summary>
        public double AxisBWorkOffset
        {
            get { return _pmControlsService.GetValue(KnownParameters.Axis_B_WorkDistance);}
        }

        /// <summary>
        /// WorkOffset Property for Axis C, which is used to display C-Coordinate
        /// </summary>
        public double AxisCWorkOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_C_WorkDistance); } }

        /// <summary>
        /// WorkOffset Property for Axis U, which is used to display U-Coordinate
        /// </summary>
        public double AxisUWorkOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_U_WorkDistance); } }

        /// <summary>
        /// WorkOffset Property for Axis V, which is used to display V-Coordinate
        /// </summary>
        public double AxisVWorkOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_V_WorkDistance); } }

        /// <summary>
        /// WorkOffset Property for Axis W, which is used to display W-Coordinate
        /// </summary>
        public double AxisWWorkOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_W_WorkDistance); } }

        /// <summary>
        /// Property g92MachineOffset for Axis X, which is used to display X-Coordinate
        /// </summary>
        public double AxisXg92Offset
        {
            get { return _pmControlsService.GetValue(KnownParameters.Axis_X_g92);}
        }

        /// <summary>
        /// Property g92MachineOffset for Axis Y, which is used to display Y-Coordinate
        /// </summary>
        public double AxisYg92Offset
        {
            get { return _pmControlsService.GetValue(KnownParameters.Axis_Y_g92);}
        }

        /// <summary>
        /// Property g92MachineOffset for Axis Z, which is used to display Z-Coordinate
        /// </summary>
        public double AxisZg92Offset { get { return _pmControlsService.GetValue(KnownParameters.Axis_Z_g92); } }

        /// <summary>
        /// Property g92MachineOffset for Axis A, which is used to display A-Coordinate
        /// </summary>
        public double AxisAg92Offset { get { return _pmControlsService.GetValue(KnownParameters.Axis_A_g92); } }

        /// <summary>
        /// Property g92MachineOffset for Axis B, which is used to display B-Coordinate
        /// </summary>
        public double AxisBg92Offset { get { return _pmControlsService.GetValue(KnownParameters.Axis_B_g92); } }

        /// <summary>
        /// Property g92MachineOffset for Axis C, which is used to display C-Coordinate
        /// </summary>
        public double AxisCg92Offset { get { return _pmControlsService.GetValue(KnownParameters.Axis_C_g92); } }

        /// <summary>
        /// Property g92MachineOffset for Axis U, which is used to display U-Coordinate
        /// </summary>
        public double AxisUg92Offset { get { return _pmControlsService.GetValue(KnownParameters.Axis_U_g92); } }

        /// <summary>
        /// Property g92MachineOffset for Axis V, which is used to display V-Coordinate
        /// </summary>
        public double AxisVg92Offset { get { return _pmControlsService.GetValue(KnownParameters.Axis_V_g92); } }

        /// <summary>
        /// Property g92MachineOffset for Axis W, which is used to display W-Coordinate
        /// </summary>
        public double AxisWg92Offset { get { return _pmControlsService.GetValue(KnownParameters.Axis_W_g92); } }


        /// <summary>
        /// Property for Axis X to display tool offset from Tool Meassurement Cycle
        /// </summary>
        public double AxisXToolOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_X_ToolOffset); } }

        /// <summary>
        /// Property for Axis Y to display tool offset from Tool Meassurement Cycle
        /// </summary>
        public double AxisYToolOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_Y_ToolOffset); } }

        /// <summary>
        /// Property for Axis Z to display tool offset from Tool Meassurement Cycle
        /// </summary>
        public double AxisZToolOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_Z_ToolOffset); } }

        /// <summary>
        /// Property for Axis A to display tool offset from Tool Meassurement Cycle
        /// </summary>
        public double AxisAToolOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_A_ToolOffset); } }

        /// <summary>
        /// Property for Axis B to display tool offset from Tool Meassurement Cycle
        /// </summary>
        public double AxisBToolOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_B_ToolOffset); } }

        /// <summary>
        /// Property for Axis C to display tool offset from Tool Meassurement Cycle
        /// </summary>
        public double AxisCToolOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_C_ToolOffset); } }

        /// <summary>
        /// Property for Axis U to display tool offset from Tool Meassurement Cycle
        /// </summary>
        public double AxisUToolOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_U_ToolOffset); } }

        /// <summary>
        /// Property for Axis V to display tool offset from Tool Meassurement Cycle
        /// </summary>
        public double AxisVToolOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_V_ToolOffset); } }
        
        /// <summary>
        /// Property for Axis W to display tool offset from Tool Meassurement Cycle
        /// </summary>
        public double AxisWToolOffset { get { return _pmControlsService.GetValue(KnownParameters.Axis_W_ToolOffset); } }

        /// <summary>
        /// Property indicating whether a Z start position correction is used
        /// </summary>
        public bool ZAxisCorrectionUsed
        {
            get { return _visualState.LoadedModule.HasFlag(ModuleType.Plane) || _visualState.LoadedModule.HasFlag(ModuleType.BowlFeeder); }
        }

        /// <summary>
        /// Property for Axis Z which is dependend on the Z Correction which is used.  
        /// </summary>
        public double ZAxisCorrectionValue
        {
            get
            {
                switch (_visualState.LoadedModule)
                {
                    case ModuleType.Plane:
                        return _pmControlsService.GetValue(KnownParameters.Axis_Z_startPointPlane);
                    case ModuleType.BowlFeeder:
                        return _pmControlsService.GetValue(KnownParameters.Axis_Z_startPointFeeder);
                    default:
                        return PMConstants.DoubleDefaultValue;
                }
            }
        }

        #endregion Axes Distance Properties

        /// <summary>
        /// Indicates whether the coordinate system is rotated
        /// </summary>
        public bool CoordinateSystemIsRotated
        {
            get
            {
                var coordSourceID = KnownParameters.Axis_CoordinateSource;
                return (int) _pmControlsService.GetValue(coordSourceID) > 0;
            }
            set
            {
                RaisePropertyChanged(KnownParameters.Axis_CoordinateSource);
            }
        }
    }
}

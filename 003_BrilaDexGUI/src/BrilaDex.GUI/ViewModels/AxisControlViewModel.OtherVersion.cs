/*
 * Exposes per-axis coordinates and zero-button states to the view by reading them on demand from
 * _pmControlsService, keyed by the integer value of a Controls member, instead of keeping copies
 * in fields. Each coordinate getter picks one of two controls per axis depending on
 * MCoordSelected. Setters never write to the service: an edit of the plain coordinate becomes a
 * ControlAction published through ControlActionDone, and an edit while MCoordSelected is true
 * throws. The button-state setters ignore their value and only raise PropertyChanged, so assigning
 * them makes bindings re-read the service.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.ViewModels
{
    public partial class AxisControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Properties

        /// <summary>
        /// X axis coordinate
        /// </summary>
        public double AxisXCoord
        {
            // Returns the AXIS_M_X_COORD value when MCoordSelected is true and AXIS_X_COORD
            // otherwise, fetched from the service on every read.
            get { return MCoordSelected ? _pmControlsService.GetValue((int)Controls.AXIS_M_X_COORD) : _pmControlsService.GetValue((int)Controls.AXIS_X_COORD); }
            // Does not change what the getter returns: the new value is only published as a
            // request, and the getter reflects it once the service's own value changes.
            set 
            {
                // Refusing edits while MCoordSelected is true also keeps the comparison below,
                // made against AXIS_X_COORD, on the same control the getter is reading.
                if (MCoordSelected)
                {
                    throw new InvalidOperationException(StringResources.EMPTYORNEGATIVECOORDINATE);
                }

                // Skips publishing when the new value is within Constants.DOUBLEDIFFERENCE of the
                // current one, so rebinding the same number raises no action. With the service
                // holding 10.0, writing 10.0 gives a difference of 0 and returns; writing 12.5
                // gives 2.5 and is published unless the tolerance is larger than that.
                if (Math.Abs(_pmControlsService.GetValue((int)Controls.AXIS_X_COORD) - value) < Constants.DOUBLEDIFFERENCE)
                    return;
                // Publishes the control id, the requested value and an empty string; nothing here
                // raises PropertyChanged, so the view updates only when that is raised for this
                // name.
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction((int)Controls.AXIS_X_COORD, value, "")));
            }
        }

        /// <summary>
        /// Y axis coordinate
        /// </summary>
        public double AxisYCoord
        {
            // Same pattern as AxisXCoord with the Y control ids: AXIS_M_Y_COORD when
            // MCoordSelected is true, AXIS_Y_COORD otherwise.
            get { return this.MCoordSelected ? _pmControlsService.GetValue((int)Controls.AXIS_M_Y_COORD) : _pmControlsService.GetValue((int)Controls.AXIS_Y_COORD); }
            set
            {
                if (this.MCoordSelected)
                {
                    throw new InvalidOperationException(StringResources.EMPTYORNEGATIVECOORDINATE);
                }

                // The comparison must use the same control id that is published below; mismatched
                // ids would compare one axis and send another.
                if (Math.Abs(_pmControlsService.GetValue((int)Controls.AXIS_Y_COORD) - value) < Constants.DOUBLEDIFFERENCE)
                    return;
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction((int)Controls.AXIS_Y_COORD, value, "")));
            }
        }

        /// <summary>
        /// Z axis coordinate
        /// </summary>
        public double AxisZCoord
        {
            // Z follows the X pattern, switching between AXIS_M_Z_COORD and AXIS_Z_COORD on
            // MCoordSelected.
            get { return this.MCoordSelected ? _pmControlsService.GetValue((int)Controls.AXIS_M_Z_COORD) : _pmControlsService.GetValue((int)Controls.AXIS_Z_COORD); }
            set
            {
                if (this.MCoordSelected)
                {
                    throw new InvalidOperationException(StringResources.EMPTYORNEGATIVECOORDINATE);
                }

                if (Math.Abs(_pmControlsService.GetValue((int)Controls.AXIS_Z_COORD) - value) < Constants.DOUBLEDIFFERENCE)
                    return;
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction((int)Controls.AXIS_Z_COORD, value, "")));
            }
        }

        /// <summary>
        /// A axis coordinate
        /// </summary>
        public double AxisACoord
        {
            // A follows the X pattern with AXIS_M_A_COORD and AXIS_A_COORD.
            get { return this.MCoordSelected ? _pmControlsService.GetValue((int)Controls.AXIS_M_A_COORD) : _pmControlsService.GetValue((int)Controls.AXIS_A_COORD); }
            set
            {
                if (this.MCoordSelected)
                {
                    throw new InvalidOperationException(StringResources.EMPTYORNEGATIVECOORDINATE);
                }

                if (Math.Abs(_pmControlsService.GetValue((int)Controls.AXIS_A_COORD) - value) < Constants.DOUBLEDIFFERENCE)
                    return;
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction((int)Controls.AXIS_A_COORD, value, "")));
            }
        }

        /// <summary>
        /// B axis coordinate
        /// </summary>
        public double AxisBCoord
        {
            // B follows the X pattern with AXIS_M_B_COORD and AXIS_B_COORD.
            get { return this.MCoordSelected ? _pmControlsService.GetValue((int)Controls.AXIS_M_B_COORD) : _pmControlsService.GetValue((int)Controls.AXIS_B_COORD); }
            set
            {
                if (this.MCoordSelected)
                {
                    throw new InvalidOperationException(StringResources.EMPTYORNEGATIVECOORDINATE);
                }

                if (Math.Abs(_pmControlsService.GetValue((int)Controls.AXIS_B_COORD) - value) < Constants.DOUBLEDIFFERENCE)
                    return;
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction((int)Controls.AXIS_B_COORD, value, "")));
            }
        }

        /// <summary>
        /// C axis coordinate
        /// </summary>
        public double AxisCCoord
        {
            // C follows the X pattern with AXIS_M_C_COORD and AXIS_C_COORD.
            get { return this.MCoordSelected ? _pmControlsService.GetValue((int)Controls.AXIS_M_C_COORD) : _pmControlsService.GetValue((int)Controls.AXIS_C_COORD); }
            set
            {
                if (this.MCoordSelected)
                {
                    throw new InvalidOperationException(StringResources.EMPTYORNEGATIVECOORDINATE);
                }

                if (Math.Abs(_pmControlsService.GetValue((int)Controls.AXIS_C_COORD) - value) < Constants.DOUBLEDIFFERENCE)
                    return;
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction((int)Controls.AXIS_C_COORD, value, "")));
            }
        }

        /// <summary>
        /// U axis coordinate
        /// </summary>
        public double AxisUCoord
        {
            // U follows the X pattern with AXIS_M_U_COORD and AXIS_U_COORD.
            get { return this.MCoordSelected ? _pmControlsService.GetValue((int)Controls.AXIS_M_U_COORD) : _pmControlsService.GetValue((int)Controls.AXIS_U_COORD); }
            set
            {
                if (this.MCoordSelected)
                {
                    throw new InvalidOperationException(StringResources.EMPTYORNEGATIVECOORDINATE);
                }

                if (Math.Abs(_pmControlsService.GetValue((int)Controls.AXIS_U_COORD) - value) < Constants.DOUBLEDIFFERENCE)
                    return;
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction((int)Controls.AXIS_U_COORD, value, "")));
            }
        }

        /// <summary>
        /// V axis coordinate
        /// </summary>
        public double AxisVCoord
        {
            // V follows the X pattern with AXIS_M_V_COORD and AXIS_V_COORD.
            get { return this.MCoordSelected ? _pmControlsService.GetValue((int)Controls.AXIS_M_V_COORD) : _pmControlsService.GetValue((int)Controls.AXIS_V_COORD); }
            set
            {
                if (this.MCoordSelected)
                {
                    throw new InvalidOperationException(StringResources.EMPTYORNEGATIVECOORDINATE);
                }

                if (Math.Abs(_pmControlsService.GetValue((int)Controls.AXIS_V_COORD) - value) < Constants.DOUBLEDIFFERENCE)
                    return;
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction((int)Controls.AXIS_V_COORD, value, "")));
            }
        }

        /// <summary>
        /// W axis coordinate
        /// </summary>
        public double AxisWCoord
        {
            // W follows the X pattern with AXIS_M_W_COORD and AXIS_W_COORD.
            get { return this.MCoordSelected ? _pmControlsService.GetValue((int)Controls.AXIS_M_W_COORD) : _pmControlsService.GetValue((int)Controls.AXIS_W_COORD); }
            set
            {
                if (this.MCoordSelected)
                {
                    throw new InvalidOperationException(StringResources.EMPTYORNEGATIVECOORDINATE);
                }

                // As for every axis here, a write within the tolerance of the plain W value is
                // dropped silently, without an event or an exception.
                if (Math.Abs(_pmControlsService.GetValue((int)Controls.AXIS_W_COORD) - value) < Constants.DOUBLEDIFFERENCE)
                    return;
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction((int)Controls.AXIS_W_COORD, value, "")));
            }
        }

        /// <summary>
        /// Reports whether the service marks AXIS_X_ZEROX as active; the state lives in the
        /// service, not in this view model.
        /// </summary>
        public bool BtnZeroXState
        {
            get { return _pmControlsService.IsActive((int)Controls.AXIS_X_ZEROX); }
            // The assigned value is discarded; assigning true or false alike only raises
            // PropertyChanged, so bindings call the getter again and pick up the service's current
            // state.
            set { RaisePropertyChanged("BtnZeroXState"); }
        }

        /// <summary>
        /// Read-only, with no notification of its own, so the view sees a new enabled state only
        /// when PropertyChanged is raised for this name.
        /// </summary>
        public bool BtnZeroXEnabled
        {
            get
            {
                return _pmControlsService.IsEnabled((int)Controls.AXIS_X_ZEROX);
            }
        }

        /// <summary>
        /// The Y button follows the X pattern: the State getter reads IsActive, its setter only
        /// notifies, and the Enabled getter reads IsEnabled for the same control id.
        /// </summary>
        public bool BtnZeroYState
        {
            get { return _pmControlsService.IsActive((int)Controls.AXIS_Y_ZEROY); }
            set { RaisePropertyChanged("BtnZeroYState"); }
        }

        public bool BtnZeroYEnabled
        {
            get
            {
                return _pmControlsService.IsEnabled((int)Controls.AXIS_Y_ZEROY);
            }
        }

        /// <summary>
        /// Z uses AXIS_Z_ZEROZ for both its active and enabled lookups.
        /// </summary>
        public bool BtnZeroZState
        {
            get { return _pmControlsService.IsActive((int)Controls.AXIS_Z_ZEROZ); }
            set { RaisePropertyChanged("BtnZeroZState"); }
        }

        public bool BtnZeroZEnabled
        {
            get
            {
                return _pmControlsService.IsEnabled((int)Controls.AXIS_Z_ZEROZ);
            }
        }

        /// <summary>
        /// A uses AXIS_A_ZEROA for both its active and enabled lookups.
        /// </summary>
        public bool BtnZeroAState
        {
            get { return _pmControlsService.IsActive((int)Controls.AXIS_A_ZEROA); }
            set { RaisePropertyChanged("BtnZeroAState"); }
        }

        public bool BtnZeroAEnabled
        {
            get
            {
                return _pmControlsService.IsEnabled((int)Controls.AXIS_A_ZEROA);
            }
        }

        /// <summary>
        /// B uses AXIS_B_ZEROB for both its active and enabled lookups.
        /// </summary>
        public bool BtnZeroBState
        {
            get { return _pmControlsService.IsActive((int)Controls.AXIS_B_ZEROB); }
            set { RaisePropertyChanged("BtnZeroBState"); }
        }

        public bool BtnZeroBEnabled
        {
            get
            {
                return _pmControlsService.IsEnabled((int)Controls.AXIS_B_ZEROB);
            }
        }

        /// <summary>
        /// C uses AXIS_C_ZEROC for both its active and enabled lookups.
        /// </summary>
        public bool BtnZeroCState
        {
            get { return _pmControlsService.IsActive((int)Controls.AXIS_C_ZEROC); }
            set { RaisePropertyChanged("BtnZeroCState"); }
        }

        public bool BtnZeroCEnabled
        {
            get
            {
                return _pmControlsService.IsEnabled((int)Controls.AXIS_C_ZEROC);
            }
        }

        /// <summary>
        /// U uses AXIS_U_ZEROU for both its active and enabled lookups.
        /// </summary>
        public bool BtnZeroUState
        {
            get { return _pmControlsService.IsActive((int)Controls.AXIS_U_ZEROU); }
            set { RaisePropertyChanged("BtnZeroUState"); }
        }

        public bool BtnZeroUEnabled
        {
            get
            {
                // Like the other Enabled getters, this reads the service on every call, so the
                // result can differ between two reads if the service changes in between.
                return _pmControlsService.IsEnabled((int)Controls.AXIS_U_ZEROU);
            }
        }
        #endregion
    }
}

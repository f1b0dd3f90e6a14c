/*
 * Turns per-axis button presses into control actions. Each method checks whether its button is
 * usable, writes 1 for that button's id into _pmControlsService, and then raises ControlActionDone
 * with a ControlAction holding the same id and value, an empty string and CMDModifiers.None. The
 * Half methods ask the service whether the id is enabled. The Zero methods read a
 * BtnZero...Enabled property of this view model instead, and they also raise a PropertyChanged
 * notification for all properties between writing the value and publishing the event. When the
 * check fails, nothing is written and no event is raised.
 */
using System;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Shared.Helpers;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Shared;
using System.Windows;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
namespace BrilaDex.GUI.ViewModels
{
    public partial class AxisControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// The gate is the service's enabled state for BtnHalfXId, so pressing a disabled button
        /// does nothing at all; HalfY through HalfC repeat this pattern with their own ids.
        /// </summary>
        private void HalfX()
        {
            if ( _pmControlsService.IsEnabled ( PMID.BtnHalfXId ) )
            {
                // The value is stored before the event is raised, so a ControlActionDone
                // subscriber that reads the service back sees 1 for this id.
                _pmControlsService.SetValue ( PMID.BtnHalfXId, 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHalfXId, 1, "", CMDModifiers.None)));
            }
        }
        private void HalfY()
        {
            if ( _pmControlsService.IsEnabled ( PMID.BtnHalfYId ) )
            {
                _pmControlsService.SetValue ( PMID.BtnHalfYId, 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHalfYId, 1, "", CMDModifiers.None)));
            }
        }
        private void HalfZ()
        {
            if ( _pmControlsService.IsEnabled ( PMID.BtnHalfZId ) )
            {
                _pmControlsService.SetValue ( PMID.BtnHalfZId, 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHalfZId, 1, "", CMDModifiers.None)));
            }
        }
        private void HalfA()
        {
            if ( _pmControlsService.IsEnabled ( PMID.BtnHalfAId ) )
            {
                _pmControlsService.SetValue ( PMID.BtnHalfAId, 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHalfAId, 1, "", CMDModifiers.None)));
            }
        }
        private void HalfB()
        {
            if ( _pmControlsService.IsEnabled ( PMID.BtnHalfBId ) )
            {
                _pmControlsService.SetValue ( PMID.BtnHalfBId, 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHalfBId, 1, "", CMDModifiers.None)));
            }
        }
        /// <summary>
        /// As in HalfX, the service is checked, written and only then announced, here for
        /// BtnHalfCId.
        /// </summary>
        private void HalfC()
        {
            if ( _pmControlsService.IsEnabled ( PMID.BtnHalfCId ) )
            {
                _pmControlsService.SetValue ( PMID.BtnHalfCId, 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHalfCId, 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_X()
        {
            // Unlike the Half methods, the gate is this view model's own BtnZeroXEnabled property
            // rather than a direct IsEnabled query on the service.
            if ( BtnZeroXEnabled )
            {
                _pmControlsService.SetValue ( PMID.BtnZeroXID, 1 );
                // An empty property name tells bindings that every property of the view model may
                // have changed, so all bound values, the enabled flags included, are re-read after
                // the write.
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnZeroXID, 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_Y()
        {
            if ( BtnZeroYEnabled )
            {
                _pmControlsService.SetValue ( PMID.BtnZeroYID, 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnZeroYID, 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_Z()
        {
            if ( BtnZeroZEnabled )
            {
                _pmControlsService.SetValue ( PMID.BtnZeroZID, 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnZeroZID, 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_A()
        {
            if ( BtnZeroAEnabled )
            {
                _pmControlsService.SetValue ( PMID.BtnZeroAID, 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnZeroAID, 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_B()
        {
            if ( BtnZeroBEnabled )
            {
                _pmControlsService.SetValue ( PMID.BtnZeroBID, 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnZeroBID, 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_C()
        {
            if ( BtnZeroCEnabled )
            {
                _pmControlsService.SetValue ( PMID.BtnZeroCID, 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnZeroCID, 1, "", CMDModifiers.None)));
            }
        }
        /// <summary>
        /// U and V take the same steps as X through C; only the property checked and the id written
        /// differ.
        /// </summary>
        private void ZeroAction_U()
        {
            if ( BtnZeroUEnabled )
            {
                _pmControlsService.SetValue ( PMID.BtnZeroUID, 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnZeroUID, 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_V()
        {
            if ( BtnZeroVEnabled )
            {
                _pmControlsService.SetValue ( PMID.BtnZeroVID, 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnZeroVID, 1, "", CMDModifiers.None)));
            }
        }
    }
}

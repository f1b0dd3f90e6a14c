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
        private void AxisAction_1()
        {
            if ( _pmControlsService.IsEnabled ( AxisActionId1 ( ) ) )
            {
                _pmControlsService.SetValue ( AxisActionId1 ( ), 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId1(), 1, "", CMDModifiers.None)));
            }
        }
        private void AxisAction_2()
        {
            if ( _pmControlsService.IsEnabled ( AxisActionId2 ( ) ) )
            {
                _pmControlsService.SetValue ( AxisActionId2 ( ), 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId2(), 1, "", CMDModifiers.None)));
            }
        }
        private void AxisAction_3()
        {
            if ( _pmControlsService.IsEnabled ( AxisActionId3 ( ) ) )
            {
                _pmControlsService.SetValue ( AxisActionId3 ( ), 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId3(), 1, "", CMDModifiers.None)));
            }
        }
        private void AxisAction_4()
        {
            if ( _pmControlsService.IsEnabled ( AxisActionId4 ( ) ) )
            {
                _pmControlsService.SetValue ( AxisActionId4 ( ), 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId4(), 1, "", CMDModifiers.None)));
            }
        }
        private void AxisAction_5()
        {
            if ( _pmControlsService.IsEnabled ( AxisActionId5 ( ) ) )
            {
                _pmControlsService.SetValue ( AxisActionId5 ( ), 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId5(), 1, "", CMDModifiers.None)));
            }
        }
        private void AxisAction_6()
        {
            if ( _pmControlsService.IsEnabled ( AxisActionId6 ( ) ) )
            {
                _pmControlsService.SetValue ( AxisActionId6 ( ), 1 );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId6(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_X()
        {
            if ( BtnZeroXEnabled )
            {
                _pmControlsService.SetValue ( ZeroXId ( ), 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroXId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_Y()
        {
            if ( BtnZeroYEnabled )
            {
                _pmControlsService.SetValue ( ZeroYId ( ), 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroYId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_Z()
        {
            if ( BtnZeroZEnabled )
            {
                _pmControlsService.SetValue ( ZeroZId ( ), 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroZId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_A()
        {
            if ( BtnZeroAEnabled )
            {
                _pmControlsService.SetValue ( ZeroAId ( ), 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroAId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_B()
        {
            if ( BtnZeroBEnabled )
            {
                _pmControlsService.SetValue ( ZeroBId ( ), 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroBId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_C()
        {
            if ( BtnZeroCEnabled )
            {
                _pmControlsService.SetValue ( ZeroCId ( ), 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroCId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_U()
        {
            if ( BtnZeroUEnabled )
            {
                _pmControlsService.SetValue ( ZeroUId ( ), 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroUId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_V()
        {
            if ( BtnZeroVEnabled )
            {
                _pmControlsService.SetValue ( ZeroVId ( ), 1 );
                RaisePropertyChanged ( "" );
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroVId(), 1, "", CMDModifiers.None)));
            }
        }
    }
}

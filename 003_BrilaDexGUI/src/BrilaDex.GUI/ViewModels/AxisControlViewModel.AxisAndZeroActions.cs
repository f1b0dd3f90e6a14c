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
            if ( BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled ( AxisActionId1 ( ) ) )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( AxisActionId1 ( ), 1 );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId1(), 1, "", CMDModifiers.None)));
            }
        }
        private void AxisAction_2()
        {
            if ( BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled ( AxisActionId2 ( ) ) )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( AxisActionId2 ( ), 1 );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId2(), 1, "", CMDModifiers.None)));
            }
        }
        private void AxisAction_3()
        {
            if ( BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled ( AxisActionId3 ( ) ) )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( AxisActionId3 ( ), 1 );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId3(), 1, "", CMDModifiers.None)));
            }
        }
        private void AxisAction_4()
        {
            if ( BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled ( AxisActionId4 ( ) ) )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( AxisActionId4 ( ), 1 );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId4(), 1, "", CMDModifiers.None)));
            }
        }
        private void AxisAction_5()
        {
            if ( BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled ( AxisActionId5 ( ) ) )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( AxisActionId5 ( ), 1 );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId5(), 1, "", CMDModifiers.None)));
            }
        }
        private void AxisAction_6()
        {
            if ( BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled ( AxisActionId6 ( ) ) )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( AxisActionId6 ( ), 1 );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(AxisActionId6(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_X()
        {
            if ( BtnZeroXEnabled )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( ZeroXId ( ), 1 );
                RaisePropertyChanged ( "" );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroXId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_Y()
        {
            if ( BtnZeroYEnabled )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( ZeroYId ( ), 1 );
                RaisePropertyChanged ( "" );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroYId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_Z()
        {
            if ( BtnZeroZEnabled )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( ZeroZId ( ), 1 );
                RaisePropertyChanged ( "" );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroZId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_A()
        {
            if ( BtnZeroAEnabled )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( ZeroAId ( ), 1 );
                RaisePropertyChanged ( "" );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroAId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_B()
        {
            if ( BtnZeroBEnabled )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( ZeroBId ( ), 1 );
                RaisePropertyChanged ( "" );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroBId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_C()
        {
            if ( BtnZeroCEnabled )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( ZeroCId ( ), 1 );
                RaisePropertyChanged ( "" );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroCId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_U()
        {
            if ( BtnZeroUEnabled )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( ZeroUId ( ), 1 );
                RaisePropertyChanged ( "" );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroUId(), 1, "", CMDModifiers.None)));
            }
        }
        private void ZeroAction_V()
        {
            if ( BtnZeroVEnabled )
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue ( ZeroVId ( ), 1 );
                RaisePropertyChanged ( "" );
                LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(ZeroVId(), 1, "", CMDModifiers.None)));
            }
        }
    }
}

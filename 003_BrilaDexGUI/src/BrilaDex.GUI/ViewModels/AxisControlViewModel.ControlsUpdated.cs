/*
 * Turns control-update events into property-change notifications and builds one sheet alignment
 * window tied to a target control. On_ControlsUpdated walks the updated IDs and raises
 * PropertyChanged for each property name the propertiesByControl map lists for that ID. The window
 * is created once and kept in alignmentWindow.
 */
#pragma warning disable CS1591

using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using System.Runtime.CompilerServices;

#region Namespaces

using BrilaDex.GUI.Shared.Constants;
using ID = BrilaDex.GUI.Shared.Models.PMID;

#endregion

namespace BrilaDex.GUI.ViewModels {
    public partial class AxisControlViewModel : ViewModelBase, IControlActionEventPublisher,
                                        IControlsUpdatedEventSubscriber {
#region Methods

[MethodImpl(MethodImplOptions.NoInlining)]
private void ShowSheetAlignmentModal(FrameworkElement targetControl)
        {
            // A window already held in the field ends the call, so a later call neither replaces
            // it nor re-targets its behaviors.
            if (alignmentWindow != null)
                return;

            alignmentWindow = new SheetAlignmentWindow
            {
                Owner = Application.Current.MainWindow
            };

            // With no target the window is still created and stored, but its behaviors are left
            // untargeted.
            if (targetControl == null)
                return;

            // FirstOrDefault gives null when no behavior of that type is attached, hence the
            // guarded assignments below.
            var autoRepositionBehavior =
                Interaction.GetBehaviors(alignmentWindow).OfType<AutoRepositionWindowBehavior>().FirstOrDefault();
            var closeWindowBehavior =
                Interaction.GetBehaviors(alignmentWindow).OfType<CloseWindowWhenClickOutsideRenderingBehavior>()
                    .FirstOrDefault();

            if (autoRepositionBehavior != null)
            {
                autoRepositionBehavior.TargetElement = targetControl;
            }
            if (closeWindowBehavior != null)
            {
                closeWindowBehavior.TargetElement = targetControl;
            }
            
        }


#endregion

#region Event Handlers

#region IControlsUpdatedEventSubscriber Members

[MethodImpl(MethodImplOptions.NoInlining)]
private void On_ControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e) {
            foreach (var controlID in e.Data)
            {
                RaisePropertyChangedForControls(controlID);
            }
        }

[MethodImpl(MethodImplOptions.NoInlining)]
private void RaisePropertyChangedForControls(CompositeID controlID) {
            // IDs with no entry in the map raise nothing.
            if (!propertiesByControl.ContainsKey(controlID))
                return;

            // Example: an ID mapped to two property names raises two notifications, in array
            // order.
            for (var i = 0; i < propertiesByControl[controlID].Length; i++)
            {
                RaisePropertyChanged(propertiesByControl[controlID][i]);
            }
        }

#endregion

#endregion
    }
}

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
            if (CFOPDAHGLJBNBLINFMNHMAHEDPBBJPODGPJH != null)
                return;

            CFOPDAHGLJBNBLINFMNHMAHEDPBBJPODGPJH = new SheetAlignmentWindow
            {
                Owner = Application.Current.MainWindow
            };

            if (targetControl == null)
                return;

            var autoRepositionBehavior =
                Interaction.GetBehaviors(CFOPDAHGLJBNBLINFMNHMAHEDPBBJPODGPJH).OfType<AutoRepositionWindowBehavior>().FirstOrDefault();
            var closeWindowBehavior =
                Interaction.GetBehaviors(CFOPDAHGLJBNBLINFMNHMAHEDPBBJPODGPJH).OfType<CloseWindowWhenClickOutsideRenderingBehavior>()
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
            if (!OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL.ContainsKey(controlID))
                return;

            for (var i = 0; i < OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[controlID].Length; i++)
            {
                RaisePropertyChanged(OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[controlID][i]);
            }
        }

#endregion

#endregion
    }
}

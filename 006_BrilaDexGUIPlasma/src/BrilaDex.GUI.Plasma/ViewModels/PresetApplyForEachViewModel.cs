/*
 * A dialog view model that lets the user tick which of twenty cutting parameters should be
 * replaced, then hands the ticked set to a listener. Each tick is a plain bool property. Replace
 * gathers the ticked ones into a list in a fixed order, raises OnReplaceParameters with it, clears
 * every tick and sets CloseTrigger. Cancel clears the ticks and sets CloseTrigger without raising
 * the event, so listeners only hear about a confirmed choice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Plasma.Enumerations;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    public partial class PresetApplyForEachViewModel : ViewModelBase
    {
        /// <summary>
        /// Raised only from Replace, with a freshly built list of the ticked parameter types. The
        /// list can be empty if Replace runs with nothing ticked, so handlers must accept zero
        /// items.
        /// </summary>
        public event EventHandler<EventArgs<List<CuttingParameterType>>> OnReplaceParameters;

        /// <summary>
        /// Starts false and is only ever set to true in this class. Because the setter ignores
        /// writes of the same value, a second Replace or Cancel on the same instance raises no
        /// further change notification.
        /// </summary>
        private bool _closeTrigger;
        /// <summary>
        /// Both command fields are filled on first access of their properties and reused
        /// afterwards, so bindings always get the same command instance.
        /// </summary>
        private ICommand _replaceCommand;
        private ICommand _cancelCommand;

        #region IsChecked

        /// <summary>
        /// First of twenty selection flags. Each setter stores the value and raises no
        /// PropertyChanged, so the ticks only matter when Replace reads them.
        /// </summary>
        private bool _cuttingFeedIsChecked;
        public bool CuttingFeedIsChecked
        {
            get { return _cuttingFeedIsChecked; }
            set { _cuttingFeedIsChecked = value; }
        }

        private bool _probeStartHeightIsChecked;
        public bool ProbeStartHeightIsChecked
        {
            get { return _probeStartHeightIsChecked; }
            set { _probeStartHeightIsChecked = value; }
        }

        private bool _probeFeedIsChecked;
        public bool ProbeFeedIsChecked
        {
            get { return _probeFeedIsChecked; }
            set { _probeFeedIsChecked = value; }
        }

        private bool _pierceHeightIsChecked;
        public bool PierceHeightIsChecked
        {
            get { return _pierceHeightIsChecked; }
            set { _pierceHeightIsChecked = value; }
        }

        private bool _pierceDelayIsChecked;
        public bool PierceDelayIsChecked
        {
            get { return _pierceDelayIsChecked; }
            set { _pierceDelayIsChecked = value; }
        }

        private bool _cuttingHeightIsChecked;
        public bool CuttingHeightIsChecked
        {
            get { return _cuttingHeightIsChecked; }
            set { _cuttingHeightIsChecked = value; }
        }

        private bool _durationArcTransferIsChecked;
        public bool DurationArcTransferIsChecked
        {
            get { return _durationArcTransferIsChecked; }
            set { _durationArcTransferIsChecked = value; }
        }

        private bool _rapidHeightIsChecked;
        public bool RapidHeightIsChecked
        {
            get { return _rapidHeightIsChecked; }
            set { _rapidHeightIsChecked = value; }
        }

        private bool _probeRadiusIsChecked;
        public bool ProbeRadiusIsChecked
        {
            get { return _probeRadiusIsChecked; }
            set { _probeRadiusIsChecked = value; }
        }

        private bool _nozzleHeightIsChecked;
        public bool NozzleHeightIsChecked
        {
            get { return _nozzleHeightIsChecked; }
            set { _nozzleHeightIsChecked = value; }
        }

        private bool _voltageDesiredIsChecked;
        public bool VoltageDesiredIsChecked
        {
            get { return _voltageDesiredIsChecked; }
            set { _voltageDesiredIsChecked = value; }
        }

        private bool _voltageExcessIsChecked;
        public bool VoltageExcessIsChecked
        {
            get { return _voltageExcessIsChecked; }
            set { _voltageExcessIsChecked = value; }
        }

        private bool _voltageDividerIsChecked;
        public bool VoltageDividerIsChecked
        {
            get { return _voltageDividerIsChecked; }
            set { _voltageDividerIsChecked = value; }
        }

        private bool _regulationDelayIsChecked;
        public bool RegulationDelayIsChecked
        {
            get { return _regulationDelayIsChecked; }
            set { _regulationDelayIsChecked = value; }
        }

        private bool _smartBurnHeightIsChecked;
        public bool SmartBurnHeightIsChecked
        {
            get { return _smartBurnHeightIsChecked; }
            set { _smartBurnHeightIsChecked = value; }
        }

        private bool _regulationSpeedIsChecked;
        public bool RegulationSpeedIsChecked
        {
            get { return _regulationSpeedIsChecked; }
            set { _regulationSpeedIsChecked = value; }
        }

        private bool _regulationSpeedMinIsChecked;
        public bool RegulationSpeedMinIsChecked
        {
            get { return _regulationSpeedMinIsChecked; }
            set { _regulationSpeedMinIsChecked = value; }
        }

        private bool _tubeDiameterIsChecked;
        public bool TubeDiameterIsChecked
        {
            get { return _tubeDiameterIsChecked; }
            set { _tubeDiameterIsChecked = value; }
        }

        private bool _arcSlowdownRadiusIsChecked;
        public bool ArcSlowdownRadiusIsChecked
        {
            get { return _arcSlowdownRadiusIsChecked; }
            set { _arcSlowdownRadiusIsChecked = value; }
        }

        private bool _arcSlowdownPercentIsChecked;
        public bool ArcSlowdownPercentIsChecked
        {
            get { return _arcSlowdownPercentIsChecked; }
            set { _arcSlowdownPercentIsChecked = value; }
        }

        #endregion

        /// <summary>
        /// The view can watch this property to close the dialog. The equality check means
        /// PropertyChanged fires only on an actual change from false to true.
        /// </summary>
        public bool CloseTrigger
        {
            get { return _closeTrigger; }
            set
            {
                if (_closeTrigger == value) return;
                _closeTrigger = value;
                RaisePropertyChanged(() => CloseTrigger);
            }
        }

        public ICommand ReplaceCommand
        {
            // The RelayCommand has no can-execute predicate, so Replace is always enabled, even
            // with no ticks set.
            get { return _replaceCommand ?? (_replaceCommand = new GalaSoft.MvvmLight.Command.RelayCommand(Replace)); }
        }

        private void Replace()
        {
            List<CuttingParameterType> parameters;

            // A new list is built on each call, so the list a handler receives is not changed by
            // later Replace calls.
            parameters = new List<CuttingParameterType>();

            // The order of these checks, not the order the user ticked them, sets the list order.
            // For example, ticking TubeDiameter and then CuttingFeed yields [CuttingFeed,
            // TubeDiameter].
            if (CuttingFeedIsChecked)
            {
                parameters.Add(CuttingParameterType.CuttingFeed);
            }
            if (ProbeStartHeightIsChecked)
            {
                parameters.Add(CuttingParameterType.ProbeStartHeight);
            }
            if (ProbeFeedIsChecked)
            {
                parameters.Add(CuttingParameterType.ProbeFeed);
            }
            if (PierceHeightIsChecked)
            {
                parameters.Add(CuttingParameterType.PierceHeight);
            }
            if (PierceDelayIsChecked)
            {
                parameters.Add(CuttingParameterType.PierceDelay);
            }
            if (CuttingHeightIsChecked)
            {
                parameters.Add(CuttingParameterType.CuttingHeight);
            }
            if (DurationArcTransferIsChecked)
            {
                parameters.Add(CuttingParameterType.DurationArcTransfer);
            }
            if (RapidHeightIsChecked)
            {
                parameters.Add(CuttingParameterType.RapidHeight);
            }
            if (ProbeRadiusIsChecked)
            {
                parameters.Add(CuttingParameterType.ProbeRadius);
            }
            if (NozzleHeightIsChecked)
            {
                parameters.Add(CuttingParameterType.NozzleHeight);
            }
            if (VoltageDesiredIsChecked)
            {
                parameters.Add(CuttingParameterType.VoltageDesired);
            }
            if (VoltageExcessIsChecked)
            {
                parameters.Add(CuttingParameterType.VoltageExcess);
            }
            // Each flag maps to the enum member of the same name. A new parameter needs its own
            // flag, a check here and a reset line in ResetChecks.
            if(VoltageDividerIsChecked)
            {
                parameters.Add(CuttingParameterType.VoltageDivider);
            }
            if (RegulationDelayIsChecked)
            {
                parameters.Add(CuttingParameterType.RegulationDelay);
            }
            if (SmartBurnHeightIsChecked)
            {
                parameters.Add(CuttingParameterType.SmartBurnHeight);
            }
            if (RegulationSpeedIsChecked)
            {
                parameters.Add(CuttingParameterType.RegulationSpeed);
            }
            if (RegulationSpeedMinIsChecked)
            {
                parameters.Add(CuttingParameterType.RegulationSpeedMin);
            }
            if (TubeDiameterIsChecked)
            {
                parameters.Add(CuttingParameterType.TubeDiameter);
            }
            if (ArcSlowdownRadiusIsChecked)
            {
                parameters.Add(CuttingParameterType.ArcSlowdownRadius);
            }
            if (ArcSlowdownPercentIsChecked)
            {
                parameters.Add(CuttingParameterType.ArcSlowdownPercent);
            }

            // The event is raised before ResetChecks runs. Handlers that read the IsChecked
            // properties during the call therefore still see the user's ticks, and the list they
            // were given keeps its contents after the reset.
            RaiseReplaceParameters(parameters);

            // Clearing here means that if the same instance is shown again, it starts with nothing
            // ticked rather than the previous selection.
            ResetChecks();

            // Set last, so every handler has run before the close signal is raised.
            CloseTrigger = true;
        }

        public ICommand CancelCommand
        {
            // Built lazily like ReplaceCommand, with no can-execute predicate.
            get { return _cancelCommand ?? (_cancelCommand = new GalaSoft.MvvmLight.Command.RelayCommand(Cancel)); }
        }

        private void Cancel()
        {
            // Cancel discards the selection without telling any listener. Clearing the ticks keeps
            // a reused instance from carrying them into the next Replace.
            ResetChecks();

            CloseTrigger = true;
        }

        /// <summary>
        /// Sets all twenty flags to false. The order does not matter because the setters have no
        /// side effects. It writes the fields through their properties, so no change notification
        /// reaches the view.
        /// </summary>
        private void ResetChecks()
        {
            TubeDiameterIsChecked = false;
            VoltageDesiredIsChecked = false;
            CuttingFeedIsChecked = false;
            RegulationSpeedMinIsChecked = false;
            RegulationDelayIsChecked = false;
            ArcSlowdownPercentIsChecked = false;
            ArcSlowdownRadiusIsChecked = false;
            VoltageDividerIsChecked = false;
            RegulationSpeedIsChecked = false;
            ProbeStartHeightIsChecked = false;
            SmartBurnHeightIsChecked = false;
            CuttingHeightIsChecked = false;
            NozzleHeightIsChecked = false;
            ProbeFeedIsChecked = false;
            DurationArcTransferIsChecked = false;
            PierceDelayIsChecked = false;
            PierceHeightIsChecked = false;
            VoltageExcessIsChecked = false;
            ProbeRadiusIsChecked = false;
            RapidHeightIsChecked = false;
        }

        private void RaiseReplaceParameters(List<CuttingParameterType> parameters)
        {
            // The delegate is copied to a local first, so a handler that unsubscribes on another
            // thread between the null check and the call cannot cause a null invocation.
            var handler = OnReplaceParameters;
            if (handler != null)
            {
                // The list is wrapped in the generic EventArgs from the shared models namespace,
                // with this view model as the sender.
                handler(this, new EventArgs<List<CuttingParameterType>>(parameters));
            }
        }
    }
}

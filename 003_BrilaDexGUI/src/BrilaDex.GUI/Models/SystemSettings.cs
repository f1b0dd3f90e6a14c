using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace BrilaDex.GUI.Models
{
    public partial class SystemSettings : INotifyPropertyChanged, IDeepClonable<SystemSettings>
    {
        #region Members

        private CultureInfo language;

        private bool autoStartOn;

        private bool isDefaultModuleIASet;

        private string defaultModuleName;

        private int defaultExitOption;

        private bool autoUpdateOff;

        private string supportEmailAddress;

        private JogStep lastSelectedJogStep;

        private List<JogStep> jogSteps;

        private DistanceUnits distanceUnits;

        #endregion

        #region Properties

        /// <summary>
        /// changed if something was changed
        /// </summary>
        public bool AreChanged { get; set; }

        /// <summary>
        /// Units to use in the application
        /// </summary>
        public DistanceUnits DistanceUnits
        {
            get
            {
                return distanceUnits;
            }
            // There is no equality check, so assigning the current unit again still sets
            // AreChanged and raises PropertyChanged.
            set
            {
                distanceUnits = value;
                AreChanged = true;
                PropertyChanged.Raise(this, PMPropertyNames.DistanceUnits);
            }
        }

        /// <summary>
        /// Jog step that was selected during previous set of jog moves/actions.
        /// </summary>
        public JogStep LastSelectedJogStep
        {
            get
            {
                return lastSelectedJogStep;
            }
            // Unlike the other setters, this one never sets AreChanged, so changing the jog step
            // alone does not mark the settings as changed. It raises PropertyChanged even when the
            // value is the same.
            set
            {
                lastSelectedJogStep = value;
                PropertyChanged.Raise(this, PMPropertyNames.LastSelectedJogStep);
            }
        }

        /// <summary>
        /// Jog steps that are being used in the application related to jogging
        /// </summary>
        public List<JogStep> JogSteps
        {
            get
            {
                return jogSteps;
            }
            // The list is stored by reference. Adding, removing or editing steps on it afterwards
            // raises nothing and leaves AreChanged as it was; only assigning a whole list counts
            // as a change.
            set
            {
                jogSteps = value;
                AreChanged = true;
                PropertyChanged.Raise(this, PMPropertyNames.JogSteps);
            }
        }

        /// <summary>
        /// Default email address of the system when submitting an request for technical support
        /// </summary>
        public string SupportEmailAddress
        {
            get
            {
                return supportEmailAddress;
            }
            set
            {
                if (supportEmailAddress == value)
                    return;
                supportEmailAddress = value;
                AreChanged = true;
                PropertyChanged.Raise(this, PMPropertyNames.SupportEmailAddress);
            }
        }

        /// <summary>
        /// Indicator if automatically running update when application is starting off is allowed.
        /// true: no automatic update
        /// false: yes for automatic update
        /// </summary>
        public bool AutoUpdateOff
        {
            get
            {
                return autoUpdateOff;
            }
            set
            {
                if (AutoUpdateOff == value)
                    return;

                autoUpdateOff = value;
                AreChanged = true;
                PropertyChanged.Raise(this, PMPropertyNames.AutoUpdateOff);
            }
        }

        /// <summary>
        /// Exit Handling Options have the following meanings:
        /// 
        /// Drop Air (-1): Halt all trajectories.  Clear errors.  Executed without return, so still operates on cancel.
        /// Start Position (0) :Move back to starting position.  Executed without return, so still operates on cancel.
        /// No Action (1):  Go directly to exit.  Executed without return, so still operates on cancel.
        /// 
        /// Prompt (2) : Present prompt to user for selection, with “Start Position” as default.  Return false if Cancel, exit if Affirmative selection.
        /// </summary>
        public int DefaultExitOption
        {
            get
            {
                return defaultExitOption;
            }
            set
            {
                // Any value of -1 or below is dropped and the previous option is kept, with no
                // change flagged. Equal values also return early below.
                if (value <= -1)
                    return;

                if (defaultExitOption == value)
                    return;

                defaultExitOption = value;
                AreChanged = true;
                PropertyChanged.Raise(this, PMPropertyNames.DefaultExitOption);
            }
        }

        /// <summary>
        /// Sets or gets the default module name. When set, all new loads will default to this module.
        /// </summary>
        public string DefaultModuleName
        {
            get
            {
                return defaultModuleName;
            }
            set
            {
                if (defaultModuleName == value)
                    return;

                defaultModuleName = value;
                AreChanged = true;
                PropertyChanged.Raise(this, PMPropertyNames.DefaultModuleName);
            }
        }

        /// <summary>
        /// DefaultModule is active when no module name is set. This will ensure that when module is left empty
        /// new loads will use this default module
        /// </summary>
        public bool IsDefaultModuleSet
        {
            get
            {
                return isDefaultModuleIASet;
            }
            set
            {
                if (isDefaultModuleIASet == value)
                    return;

                isDefaultModuleIASet = value;
                AreChanged = true;
                PropertyChanged.Raise(this, PMPropertyNames.IsDefaultModuleSet);
            }
        }

        /// <summary>
        /// Indicator if application is running in a single production instance.
        /// True: means more than one instance can run at the same time.
        /// False: single instance only.
        /// 
        /// Default: Off (false)
        /// </summary>
        public bool IsSingleInstance
        {
            get
            {
                return autoStartOn;
            }
            set
            {
                if (autoStartOn == value)
                    return;

                autoStartOn = value;
                AreChanged = true;
                PropertyChanged.Raise(this, PMPropertyNames.IsSingleInstance);
            }
        }

        public CultureInfo DefaultLanguage
        {
            get { return language; }
            // Like DistanceUnits, this always flags a change and raises, even when the same
            // culture is assigned again.
            set
            {
                language = value;
                AreChanged = true;
                PropertyChanged.Raise(this, PMPropertyNames.DefaultLanguage);
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Default empty constructor to prevent OrdinanceFile deserialization error.
        /// </summary>
        public SystemSettings()
        {
            UpdateDefaultSettings();
            // These run after UpdateDefaultSettings, so they are the values in place when the
            // constructor returns. Writing the fields directly skips AreChanged and
            // PropertyChanged during construction.
            defaultModuleName = PMConstants.DefaultModuleName;
            defaultExitOption = PMConstants.DefaultExitOption;
            supportEmailAddress = PMConstants.DefaultSupportEmailAddress;
            jogSteps = new List<JogStep>();
            distanceUnits = DistanceUnits.Meters;
        }

        /// <summary>
        /// Default constructor, explicitly required for deep clone
        /// </summary>
        /// <param name="obj"></param>
        private SystemSettings(SystemSettings obj)
        {
            // Fields are written directly, so building the clone raises no PropertyChanged and
            // leaves AreChanged false whatever the source held. Event subscribers are not carried
            // over to the clone either.
            UpdateDefaultSettings();
            // Precondition: obj.language must not be null, because Clone is called on it. The
            // clone gets its own CultureInfo copy rather than sharing the source's instance.
            language = (CultureInfo)obj.language.Clone();
            autoStartOn = obj.autoStartOn;
            isDefaultModuleIASet = obj.isDefaultModuleIASet;
            autoUpdateOff = obj.autoUpdateOff;
            defaultExitOption = obj.defaultExitOption;
            defaultModuleName = obj.defaultModuleName;
            supportEmailAddress = obj.supportEmailAddress;
            lastSelectedJogStep = obj.lastSelectedJogStep;
            // This builds a new list, so adding or removing steps on the clone leaves the source
            // untouched. The JogStep elements are carried over as they are, like
            // lastSelectedJogStep above, and a null list stays null.
            jogSteps = obj.jogSteps == null ? null : new List<JogStep>(obj.jogSteps);
            distanceUnits = obj.distanceUnits;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a separate copy through the private copy constructor; see there for which
        /// members are copied and which are shared.
        /// </summary>
        public SystemSettings DeepClone()
        {
            return new SystemSettings(this);
        }

        #endregion

        #region Events

        /// <summary>
        /// Event that is being triggered to indicated to the observer that one of the members of this
        /// instance has been changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}

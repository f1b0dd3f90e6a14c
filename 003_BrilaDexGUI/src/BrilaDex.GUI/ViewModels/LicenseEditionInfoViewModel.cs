/*
 * Exposes the license type held in the shared PmControls store to data binding and announces when
 * it changes. The constructor resolves PmControls from the IoC container, registers which control
 * IDs feed which bound property names, and builds a handler that takes a set of updated IDs. That
 * handler raises PropertyChanged for each mapped name and fires LicenseTypeChanged when the
 * license type ID is among them. In design mode none of this is set up, so the dictionary, store
 * and handler stay null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Shared.Models;
using System.ComponentModel;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.GUI.ViewModels
{
    public class LicenseEditionInfoViewModel : ViewModelBase, IControlsUpdatedEventSubscriber
    {
        public event EventHandler<GUI.Shared.Models.EventArgs<LicenseType>> LicenseTypeChanged;
        /// <summary>
        /// The license type is read again from the store instead of being passed in, and nothing is
        /// read or logged when there are no subscribers.
        /// </summary>
        private void OnLicenseTypeChanged()
        {
            if (LicenseTypeChanged != null)
            {
                LicenseType licenseType = (LicenseType)(int)PMControls.GetValue(PMID.LicenseTypeID);
                LicenseTypeChanged(this, new GUI.Shared.Models.EventArgs<LicenseType>(licenseType));
                PMExceptionHandler.LogMessage("License type changed: " + licenseType, PMExceptionHandler.Level.Info, "");
            }
        }
        public EventHandler<GUI.Shared.Models.EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }
        public LicenseType CurrentLicenseType
        {
            get
            {
                return (LicenseType)(int)PMControls.GetValue(PMID.LicenseTypeID);
            }
        }

        /// <summary>
        /// Maps each watched control ID to the names of the properties whose values depend on it.
        /// </summary>
        private Dictionary<CompositeID, String[]> propertiesDict;
        private PmControls PMControls;

        public LicenseEditionInfoViewModel() : base()
        {
            if (IsInDesignModeStatic == false)
            {
                propertiesDict = new Dictionary<CompositeID, string[]>();
                PMControls = SimpleIoc.Default.GetInstance<PmControls>();
                AddProperties();
                ControlsUpdatedEventHandler = new EventHandler<GUI.Shared.Models.EventArgs<HashSet<CompositeID>>>(
                    (sender, e) =>
                    {
                        // Loops over the watched IDs rather than the update set, so unrelated
                        // updates cost only one lookup per watched ID.
                        foreach (CompositeID id in propertiesDict.Keys)
                        {
                            if (e.Data.Contains(id))
                            {
                                for (int i = 0; i < propertiesDict[id].Length; i++)
                                    base.RaisePropertyChanged(propertiesDict[id][i]);

                                // Only the ID part of the CompositeID is compared here.
                                if (id.ID == PMID.LicenseTypeID.ID)
                                    OnLicenseTypeChanged();
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// To watch another control, add its ID here with every property name derived from it.
        /// </summary>
        private void AddProperties()
        {
            propertiesDict.Add(PMID.LicenseTypeID, new[] { "CurrentLicenseType" });
        }
    }
}

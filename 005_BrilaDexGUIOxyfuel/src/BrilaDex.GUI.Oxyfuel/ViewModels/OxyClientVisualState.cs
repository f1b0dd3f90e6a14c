/*
 * Exposes the current oxyfuel mode, read from the shared PmControls store, both as an enum and as
 * a localized display string for binding. Outside design time, the constructor gets PmControls and
 * the view-model locator from the SimpleIoc default container and builds a map from control IDs to
 * the property names that depend on them. When ControlsUpdatedEventHandler is invoked with a set
 * of changed IDs, PropertyChanged is raised for every property mapped to those IDs, so bindings
 * read them again. DoBlock refreshes only the display string.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Oxyfuel.Enumerations;
using BrilaDex.GUI.Oxyfuel.ServiceLocators;
using BrilaDex.GUI.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public class OxyClientVisualState : ViewModelBase, IControlsUpdatedEventSubscriber
    {
        #region Fields

        //Control Cache
        private PmControls pmControls;
        private IViewModelLocator viewModelLocator;

        //Dependancy Cache
        private Dictionary<CompositeID, string[]> mapRoot;

        #endregion

        #region Properties

        /// <summary>
        /// Assigned only in Init, so it stays null when the instance is built at design time.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }

        public OxyfuelMode CurrentOxyfuelMode
        {
            get { return (OxyfuelMode) pmControls.GetValue(PMID.OxyModeID); }
        }

        public string CurrentOxyfuelModeString
        {
            get
            {
                string columnWidth = string.Empty;

                OxyfuelMode mode = CurrentOxyfuelMode;
                // Only the three listed modes have resource keys; any other mode gives an empty
                // string, and a resource that is not a string gives null through the as cast.
                switch (mode)
                {
                    case OxyfuelMode.Manual:
                        columnWidth = viewModelLocator.GetResources()[ResKey.OxyMode_Manual] as string;
                        break;
                    case OxyfuelMode.UpDown:
                        columnWidth = viewModelLocator.GetResources()[ResKey.OxyMode_Updown] as string;
                        break;
                    case OxyfuelMode.ExternalZ:
                        columnWidth = viewModelLocator.GetResources()[ResKey.OxyMode_ExternalZ] as string;
                        break;
                    default:
                        columnWidth = string.Empty;
                        break;
                }



                return columnWidth;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the OxyClientVisualState class.
        /// </summary>
        public OxyClientVisualState()
        {
            // The designer skips Init, so the IoC lookups never run there and the fields stay
            // null.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                Init();
            }
        }


        private void Init()
        {
            mapRoot = new Dictionary<CompositeID, string[]>();

            pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            viewModelLocator = SimpleIoc.Default.GetInstance<IViewModelLocator>();

            ControlsUpdatedEventHandler = DoProcessUpdatedControls;

            LoadMapsRoot();
        }
        #endregion


        #region Property Mappings
        private void LoadMapsRoot()
        {
            // Both properties read OxyModeID, so one change to that control refreshes both the
            // enum and its text.
            mapRoot.Add(PMID.OxyModeID, new string[] {"CurrentOxyfuelMode","CurrentOxyfuelModeString"});
              
        }
        #endregion

        #region Event Handling
        private void DoProcessUpdatedControls(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            // The loop walks the map rather than the update set, so IDs in the update that are not
            // mapped are ignored.
            foreach (CompositeID compositeID in mapRoot.Keys)
            {
                if (e.Data.Contains(compositeID))
                {
                    for (int i = 0; i < mapRoot[compositeID].Length; i++)
                    {
                        RaisePropertyChanged(mapRoot[compositeID][i]);
                    }
                }
            }
        }

        #endregion

        #region Internal

        internal void DoBlock()
        {
            RaisePropertyChanged("CurrentOxyfuelModeString");
        }
        #endregion


    }
}

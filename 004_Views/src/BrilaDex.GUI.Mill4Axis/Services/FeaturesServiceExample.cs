/*
 * Holds the current user license type in one lazily created instance and reacts when a license
 * edition view model reports a new one. Outside design time, the constructor looks up a registered
 * FeaturesViewModel in the MvvmLight default container and creates the license handler. The
 * handler accepts only LicenseEditionInfoViewModel senders, stores the reported value, switches on
 * it, and then asks the features view model to refresh. Nothing in this class subscribes the
 * handler, so it runs only when invoked through the FeaturesClassEventHandler property.
 */
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Mill4Axis.ViewModels.Features;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using System;
using System.ComponentModel;
using System.Security.Cryptography;

namespace BrilaDex.GUI.Mill4Axis.Services
{
    internal class FeaturesServiceExample
    {
        #region SINGLETON
        /// <summary>
        /// Lazy creates the instance on first access to Instance, and in its default mode only one
        /// thread runs the constructor.
        /// </summary>
        private static readonly Lazy<FeaturesServiceExample> _instance = new Lazy<FeaturesServiceExample>(() => new FeaturesServiceExample());
        internal static FeaturesServiceExample Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Stays null at design time, because the constructor skips UpdateUserLicenseType there.
        /// </summary>
        internal EventHandler<EventArgs<LicenseType>> FeaturesClassEventHandler { get; private set; }
        #endregion //SINGLETON



        /// <summary>
        /// Held as object and cast where used; it stays null if the view model was not registered
        /// when this instance was first created.
        /// </summary>
        private object FeaturesViewModel;
        private LicenseType _userLicenseType;

        internal LicenseType UserLicenseType
        {
            get { return _userLicenseType; }
        }

        #region CONSTRUCTORS
        private FeaturesServiceExample()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                UpdateUserLicenseType();
            }
        }

        private void UpdateUserLicenseType()
        {
            // The check runs only once, so a view model registered after first access is never
            // picked up and later refreshes are skipped.
            if(SimpleIoc.Default.IsRegistered<FeaturesViewModel>())
            {
                FeaturesViewModel = SimpleIoc.Default.GetInstance<FeaturesViewModel>();
            }
            FeaturesClassEventHandler = new EventHandler<EventArgs<LicenseType>>(OnLicenseEditionInfoViewModelEventHandler);
        }

        private void OnLicenseEditionInfoViewModelEventHandler(object sender, EventArgs<LicenseType> data)
        {
            // A null or wrongly typed sender logs a critical message, while a correct sender with
            // null data is ignored without logging.
            if (sender != null && sender is LicenseEditionInfoViewModel)
            {
                if (data != null)
                {
                    _userLicenseType = data.Data;
                    SetDataSourceLicense();
                    PMExceptionHandler.LogMessage("Feature View - License Information Updated.", PMExceptionHandler.Level.Debug, "");
                }
            }
            else
            {
                PMExceptionHandler.LogMessage("Feature View - Wrong License Info Source.", PMExceptionHandler.Level.Critical, "");
            }
        }

        private void SetDataSourceLicense()
        {
            // NoLicense, Invalid and unknown values only log, but the view model refresh below
            // still runs in every case.
            switch (_userLicenseType)
            {
                case LicenseType.NoLicense:
                    PMExceptionHandler.LogMessage("Feature View - GIA Cannot Be Displayed.", PMExceptionHandler.Level.Critical, "");
                    break;
                case LicenseType.Trial:
                    UpdateFeaturesTrialView();
                    break;
                case LicenseType.Extended:
                    UpdateFeaturesExtendedView();
                    break;
                case LicenseType.Full:
                    UpdateFeaturesFullView();

                    break;
                case LicenseType.Invalid:
                default:
                    PMExceptionHandler.LogMessage("Feature View - Unknown License Type.", PMExceptionHandler.Level.Critical, "");
                    break;
            }

            if (FeaturesViewModel != null)
            {
                ((Mill4Axis.ViewModels.Features.FeaturesViewModel)FeaturesViewModel).UpdateCurrentLicense();
            }
        }

        private void UpdateFeaturesTrialView()
        {
            var _userLicenseTypeTMP = _userLicenseType;
        }

        private void UpdateFeaturesFullView()
        {
            var _userLicenseTypeTMP = _userLicenseType;
        }

        private void UpdateFeaturesExtendedView()
        {
            var _userLicenseTypeTMP = _userLicenseType;
        }
        #endregion
    }
}

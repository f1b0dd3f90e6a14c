/*
 * Keeps one process-wide record of the current license tier and three feature flags derived from
 * it. The lazily created instance resolves GeneralFeaturesViewModel from SimpleIoc if it is
 * registered, and stores its own OnLicenseTypeChanged handler in LicenseTypeChanged for callers to
 * invoke. When that handler receives a LicenseEditionInfoViewModel sender and non-null args, it
 * stores the new tier. UpdateFeatures then chooses the matching Apply method and calls into the
 * view model so it can refresh.
 */
using System;
using System.ComponentModel;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
namespace BrilaDex.GUI.Logic
{
	internal class LicenseFeatureManager
	{		
		/// <summary>
		/// Lazy&lt;T&gt; with its default mode builds the instance once, even if several threads
		/// reach Instance first at the same time; the private constructor makes Instance the only
		/// way to get it.
		/// </summary>
		private readonly static Lazy<LicenseFeatureManager> instance = new Lazy<LicenseFeatureManager>(() => new LicenseFeatureManager());
		/// <summary>
		/// Holds the handler itself rather than a list of subscribers; it stays null when the
		/// instance is built in design mode.
		/// </summary>
		private EventHandler<EventArgs<LicenseType>> licenseTypeChanged;
		/// <summary>
		/// Resolved only once, at construction, so a view model registered later is never picked
		/// up; while null, UpdateFeatures skips the refresh call.
		/// </summary>
		private object generalFeaturesViewModel;
		private LicenseType licenseType;
		private bool isFirstFeatureEnabled;
		private bool isSecondFeatureEnabled;
		private bool isThirdFeatureEnabled;

		internal static LicenseFeatureManager Instance
		{
			get { return instance.Value; }
		}

		internal EventHandler<EventArgs<LicenseType>> LicenseTypeChanged
		{
			get { return this.licenseTypeChanged; }
			private set { this.licenseTypeChanged = value; }
		}

		internal LicenseType LicenseType
		{
			get { return this.licenseType; }
		}

		internal bool IsFirstFeatureEnabled
		{
			get { return this.isFirstFeatureEnabled; }
			private set
			{
				if (this.isFirstFeatureEnabled == value)
				{
					return;
				}

				this.isFirstFeatureEnabled = value;
			}
		}

		internal bool IsSecondFeatureEnabled
		{
			get { return this.isSecondFeatureEnabled; }
			private set
			{
				if (this.isSecondFeatureEnabled == value)
				{
					return;
				}

				this.isSecondFeatureEnabled = value;
			}
		}

		internal bool IsThirdFeatureEnabled
		{
			get { return this.isThirdFeatureEnabled; }
			private set
			{
				if (this.isThirdFeatureEnabled == value)
				{
					return;
				}

				this.isThirdFeatureEnabled = value;
			}
		}

		private LicenseFeatureManager()
		{
			// In the designer, construction stops here, so neither the view model nor the handler
			// is set.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

			if
            (
                SimpleIoc.Default.IsRegistered<GeneralFeaturesViewModel>()
            )
            {
                this.generalFeaturesViewModel = SimpleIoc.Default.GetInstance<GeneralFeaturesViewModel>();
            }

			this.LicenseTypeChanged = new EventHandler<EventArgs<LicenseType>>(this.OnLicenseTypeChanged);
        }

		private void OnLicenseTypeChanged(object c, EventArgs<LicenseType> d)
		{
			// A null args from a LicenseEditionInfoViewModel is ignored without logging, while any
			// other sender, null included, is logged as an error and the tier is left unchanged.
			if (c != null && c is LicenseEditionInfoViewModel)
            {
                if (d != null)
                {
                    this.licenseType = d.Data;
                    this.UpdateFeatures();
					PMExceptionHandler.LogMessage(GetString(55954), PMExceptionHandler.Level.Info, "");
                }
			}else
            {
                PMExceptionHandler.LogMessage(GetString(56024), PMExceptionHandler.Level.Error, "");
            }
		}

		private void UpdateFeatures()
		{
			LicenseType licenseTypeCopy;

			licenseTypeCopy = this.licenseType;

            // For example, Professional sets all three flags true and Standart sets all three
            // false; Undefined and values outside the listed members only log an error and keep
            // the previous flags.
            switch (licenseTypeCopy)
			{
				case LicenseType.Undefined:

					PMExceptionHandler.LogMessage(GetString(56154), PMExceptionHandler.Level.Error, "");
                    break;

				case LicenseType.Professional:

					this.ApplyProfessionalFeatures();
                    break;

				case LicenseType.Standart:

					this.ApplyStandardFeatures();
                    break;

				case LicenseType.Lite:

					this.ApplyLiteFeatures();
                    break;

				default:

					PMExceptionHandler.LogMessage(GetString(56286), PMExceptionHandler.Level.Error, "");
                    break;
            }

            // Runs after every branch, including the error ones, so the view model is refreshed
            // even when the flags did not change.
            if (this.generalFeaturesViewModel != null)
            {
                ((GeneralFeaturesViewModel)(this.generalFeaturesViewModel)).CGIPDOONLAMFEKOIOEAADPLNPBMHFFAMAGCJ();
            }
		}

		private void ApplyLiteFeatures()
		{
			if (this.licenseType == LicenseType.Undefined)
			{
				this.IsFirstFeatureEnabled = false;
                this.IsThirdFeatureEnabled = false;
                this.IsSecondFeatureEnabled = false;
			}
		}

		private void ApplyStandardFeatures()
        {
			if (this.licenseType == LicenseType.Standart)
            {
				this.IsFirstFeatureEnabled = false;
                this.IsThirdFeatureEnabled = false;
                this.IsSecondFeatureEnabled = false;
            }
		}

        private void ApplyProfessionalFeatures()
		{
			if (this.licenseType == LicenseType.Professional)
			{
				this.IsFirstFeatureEnabled = true;
				this.IsThirdFeatureEnabled = true;
				this.IsSecondFeatureEnabled = true;
			}
		}

        /// <summary>
        /// Returns the text for a numeric id from an external lookup; here it supplies log
        /// messages.
        /// </summary>
        private static string GetString(int c)
        {
            return MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(c);
        }
    }
}

using System;

namespace BrilaDex.GUI.Models
{
	/// <summary>
	/// The three flags are independent. One event may report several changes at once, or none.
	/// Handlers can also reset them through the public setters.
	/// </summary>
	public class SettingsUpdatedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets a value indicating whether [data updated].
		/// </summary>
		/// <value><c>true</c> if [data updated]; otherwise, <c>false</c>.</value>
		public bool DataUpdated
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [language updated].
		/// </summary>
		/// <value><c>true</c> if [language updated]; otherwise, <c>false</c>.</value>
		public bool LanguageUpdated 
		{ 
			get; 
			set; 
		}

		/// <summary>
		/// Gets or sets a value indicating whether [distance units updated].
		/// </summary>
		/// <value><c>true</c> if [distance units updated]; otherwise, <c>false</c>.</value>
		public bool DistanceUnitsUpdated 
		{	
			get;
			set;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsUpdatedEventArgs"/> class.
		/// </summary>
		/// <param name="dataUpdated">if set to <c>true</c> [data updated].</param>
		/// <param name="languageUpdated">if set to <c>true</c> [language updated].</param>
		/// <param name="distanceUnitsUpdated">if set to <c>true</c> [distance units updated].</param>
		public SettingsUpdatedEventArgs (bool dataUpdated, bool languageUpdated, bool distanceUnitsUpdated)
		{
			DataUpdated = dataUpdated;
			LanguageUpdated = languageUpdated;
			DistanceUnitsUpdated = distanceUnitsUpdated;
		}
	}
}

using System;
using CommonTypes = BrilaDex.GUI.Shared.Enumerations;
using System.Collections.Generic;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Models
{
	/// <summary>
	/// Holds information about a change of the distance units.
	/// </summary>
	public class DistanceUnitsUpdatedEventArgs : EventArgs
	{

		#region Private Members		

		/// <summary>
		/// Holds information about the previous <seealso cref="CommonTypes.DistanceUnits"/>.
		/// </summary>
		private readonly CommonTypes.DistanceUnits _DistanceUnitsPrev;

		/// <summary>
		/// Holds information about the selected <seealso cref="CommonTypes.DistanceUnits"/>.
		/// </summary>
		private readonly CommonTypes.DistanceUnits _DistanceUnitsNext;

		/// <summary>
		/// Holds the controls affected by this event.
		/// </summary>
		private readonly HashSet<CompositeID> _Controls;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the previous <seealso cref="CommonTypes.DistanceUnits"/>.
		/// </summary>
		/// <value>The previous <seealso cref="CommonTypes.DistanceUnits"/>.</value>
		public CommonTypes.DistanceUnits DistanceUnitsPrev 
		{ 
			get { return _DistanceUnitsPrev; }
		}
		
		/// <summary>
		/// Gets the next <seealso cref="CommonTypes.DistanceUnits"/>.
		/// </summary>
		/// <value>The next <seealso cref="CommonTypes.DistanceUnits"/>.</value>
		public CommonTypes.DistanceUnits DistanceUnitsNext
		{
			get { return _DistanceUnitsNext; }
		}

		/// <summary>
		/// Gets the affected controls by this event.
		/// </summary>
		/// <value>The affected controls.</value>		
		public HashSet<CompositeID> Controls 
		{ 
			// This returns the stored set itself, not a copy. A handler that adds or removes
			// entries changes what every later subscriber sees.
			get { return _Controls; }
		}

		#endregion

		#region Construction and Destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="DistanceUnitsUpdatedEventArgs"/> class.
		/// </summary>
		/// <param name="distanceUnitsPrev">The previous distance units.</param>
		/// <param name="distanceUnitsNext">The next distance units.</param>
		/// <param name="controls">The controls.</param>
		public DistanceUnitsUpdatedEventArgs(CommonTypes.DistanceUnits distanceUnitsPrev, CommonTypes.DistanceUnits distanceUnitsNext, HashSet<CompositeID> controls)
		{
			// Previous and next may be the same unit; nothing here rejects a change that does
			// nothing.
			_DistanceUnitsPrev = distanceUnitsPrev;
			_DistanceUnitsNext = distanceUnitsNext;
			// A null set becomes an empty one, so handlers can enumerate Controls without a null
			// check. A set that is passed in is kept by reference.
			_Controls = controls == null ? new HashSet<CompositeID>() : controls;
		}
		#endregion

	}
}

/*
 * Holds display preferences for the visualization view and main window as a bindable model: theme
 * name, toolpath colors, overlay toggles, tab placement and quality level. Each setting's setter
 * works the same way: it ignores a value equal to the current one; otherwise it stores the value,
 * sets AreChanged and raises PropertyChanged with the property's name through the Raise helper.
 * The public constructor writes its defaults straight into the backing fields, so a new instance
 * reports no changes. DeepClone builds a copy through a private constructor that copies every
 * backing field and starts the copy with AreChanged false.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Helpers;

using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;

namespace BrilaDex.GUI.Models
{
	/// <summary>
	/// Model for visual settings
	/// </summary>
	public class VisualSettings : IDeepClonable<VisualSettings>, INotifyPropertyChanged
	{
	

		#region Properties

		#region VisualizationQuality

		/// <summary>
		/// The quality level is an enum nested in the visualization user control, and the
		/// constructor starts it at Low.
		/// </summary>
		public VisualizationControl.VisualizationUserControl.VisualizationQuality VisualizationQuality
		{
			get
			{
				return this._visualizationQuality;
			}
			set
			{
				// A value equal to the current one is ignored. Rebinding the same value therefore
				// neither marks the settings as changed nor wakes change handlers.
				if (this._visualizationQuality != value)
				{
					this._visualizationQuality = value;
					this.AreChanged = true;
					// The literal must match the property name exactly, because listeners for
					// PropertyChanged match on this string. Renaming the property without updating
					// the literal silently stops those updates.
					PropertyChanged.Raise(this, "VisualizationQuality");
				}
			}
		}

		#endregion VisualizationQuality

		#region CurrentTheme

		public string CurrentTheme
		{
			get
			{
				return this._currentTheme;
			}
			set
			{
				// Ordinal comparison is case-sensitive. Setting "darkp2" over "DarkP2" counts as a
				// change, sets AreChanged and raises the event. Null equals only null.
				if (!string.Equals(this._currentTheme, value, StringComparison.Ordinal))
				{
					this._currentTheme = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "CurrentTheme");
				}
			}
		}

		#endregion CurrentTheme

		#region VCBackgroundColor

		/// <summary>
		/// The constructor never assigns the colors, so each starts as the default Color struct:
		/// all four channels zero, which is fully transparent black.
		/// </summary>
		public System.Windows.Media.Color VCBackgroundColor
		{
			get
			{
				return this._vcBackgroundColor;
			}
			set
			{
				// Color equality compares every channel, so a change in alpha alone is enough to
				// mark the settings as changed.
				if (this._vcBackgroundColor != value)
				{
					this._vcBackgroundColor = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "VCBackgroundColor");
				}
			}
		}

		#endregion VCBackgroundColor

		#region VCFeedColor

		public System.Windows.Media.Color VCFeedColor
		{
			get
			{
				return this._vcFeedColor;
			}
			set
			{
				if (this._vcFeedColor != value)
				{
					this._vcFeedColor = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "VCFeedColor");
				}
			}
		}

		#endregion VCFeedColor

		#region VCRapidColor

		public System.Windows.Media.Color VCRapidColor
		{
			get
			{
				return this._vcRapidColor;
			}
			set
			{
				if (this._vcRapidColor != value)
				{
					this._vcRapidColor = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "VCRapidColor");
				}
			}
		}

		#endregion VCRapidColor

		#region VCSpindleColor

		public System.Windows.Media.Color VCSpindleColor
		{
			get
			{
				return this._vcSpindleColor;
			}
			set
			{
				if (this._vcSpindleColor != value)
				{
					this._vcSpindleColor = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "VCSpindleColor");
				}
			}
		}

		#endregion VCSpindleColor

		#region VCStartPointColor

		public System.Windows.Media.Color VCStartPointColor
		{
			get
			{
				return this._vcStartPointColor;
			}
			set
			{
				if (this._vcStartPointColor != value)
				{
					this._vcStartPointColor = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "VCStartPointColor");
				}
			}
		}

		#endregion VCStartPointColor

		#region VCSoftLimitsColor

		public System.Windows.Media.Color VCSoftLimitsColor
		{
			get
			{
				return this._vcSoftLimitsColor;
			}
			set
			{
				if (this._vcSoftLimitsColor != value)
				{
					this._vcSoftLimitsColor = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "VCSoftLimitsColor");
				}
			}
		}
		#endregion VCSoftLimitsColor

		#region VCSetSurfaceMode

		/// <summary>
		/// The constructor does not set this flag or DisableVisual, so both start false.
		/// </summary>
		public bool VCSetSurfaceMode
		{
			get
			{
				return this._vcSetSurfaceMode;
			}
			set
			{
				if (this._vcSetSurfaceMode != value)
				{
					this._vcSetSurfaceMode = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "VCSetSurfaceMode");
				}
			}
		}
		#endregion VCSetSurfaceMode

		#region VCShowCrosshair

		public bool VCShowCrosshair
		{
			get
			{
				return this._vcShowCrosshair;
			}
			set
			{
				if (this._vcShowCrosshair != value)
				{
					this._vcShowCrosshair = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "VCShowCrosshair");
				}
			}
		}
		#endregion VCShowCrosshair

		#region VCShowGrid

		public bool VCShowGrid
		{
			get
			{
				return this._vcShowGrid;
			}
			set
			{
				if (this._vcShowGrid != value)
				{
					this._vcShowGrid = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "VCShowGrid");
				}
			}
		}
		#endregion VCShowGrid

		#region VCFollowPath

		public bool VCFollowPath
		{
			get
			{
				return this._vcFollowPath;
			}
			set
			{
				if (this._vcFollowPath != value)
				{
					this._vcFollowPath = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "VCFollowPath");
				}
			}
		}
		#endregion VCFollowPath

		#region ShowProFeatures

		public bool ShowProFeatures
		{
			get
			{
				return this._showProFeatures;
			}
			set
			{
				if (this._showProFeatures != value)
				{
					this._showProFeatures = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "ShowProFeatures");
				}
			}
		}
		#endregion ShowProFeatures

		#region ShowStartPoint

		public bool ShowStartPoint
		{
			get
			{
				return this._showStartPoint;
			}
			set
			{
				if (this._showStartPoint != value)
				{
					this._showStartPoint = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "ShowStartPoint");
				}
			}
		}
		#endregion ShowStartPoint

		#region ItemSelectionEnabled

		public bool ItemSelectionEnabled
		{
			get
			{
				return this._itemSelectionEnabled;
			}
			set
			{
				if (this._itemSelectionEnabled != value)
				{
					this._itemSelectionEnabled = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "ItemSelectionEnabled");
				}
			}
		}
		#endregion ItemSelectionEnabled

		#region TabPosition

		/// <summary>
		/// The constructor does not assign the tab position, so it starts at the enum's zero value.
		/// </summary>
		public TabStripPlacement TabPosition
		{
			get
			{
				return this._tabPosition;
			}
			set
			{
				if (this._tabPosition != value)
				{
					this._tabPosition = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "TabPosition");
				}
			}
		}
		#endregion TabPosition

		#region DisableVisual

		public bool DisableVisual
		{
			get
			{
				return this._disableVisual;
			}
			set
			{
				if (this._disableVisual != value)
				{
					this._disableVisual = value;
					this.AreChanged = true;
					PropertyChanged.Raise(this, "DisableVisual");
				}
			}
		}
		#endregion DisableVisual

		#endregion Properties


		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public VisualSettings()
		{
			// Defaults are assigned to fields rather than through the setters. Construction thus
			// leaves AreChanged false and raises no PropertyChanged.
			this._currentTheme = "DarkP2";
			this._showProFeatures = true;
			this._itemSelectionEnabled = true;
			this._vcFollowPath = true;
			this._vcShowGrid = true;
			this._vcShowCrosshair = true;
			this._showStartPoint = true;
			this._visualizationQuality = VisualizationControl.VisualizationUserControl.VisualizationQuality.Low;
		}

		#endregion Constructors


		#region Cloning-related

		/// <summary>
		/// Copies every backing field of the source directly, bypassing the setters, so building a
		/// clone raises no events on either object.
		/// </summary>
		private VisualSettings(VisualSettings obj)
		{
			this._vcShowGrid = obj._vcShowGrid;
			// Each Color is rebuilt from its A, R, G and B bytes, so the copy has the same channel
			// values. Color is a value type, so the clone holds its own color state.
			this._vcRapidColor = System.Windows.Media.Color.FromArgb(obj._vcRapidColor.A, obj._vcRapidColor.R, obj._vcRapidColor.G, obj._vcRapidColor.B);
			this._tabPosition = obj._tabPosition;
			this._vcBackgroundColor = System.Windows.Media.Color.FromArgb(obj._vcBackgroundColor.A, obj._vcBackgroundColor.R, obj._vcBackgroundColor.G, obj._vcBackgroundColor.B);
			// The getter returns the field unchanged. Strings are immutable, so sharing the
			// reference still leaves the two objects independent.
			this._currentTheme = obj.CurrentTheme;
			this._disableVisual = obj._disableVisual;
			this._showStartPoint = obj.ShowStartPoint;
			this._vcSoftLimitsColor = System.Windows.Media.Color.FromArgb(obj._vcSoftLimitsColor.A, obj._vcSoftLimitsColor.R, obj._vcSoftLimitsColor.G, obj._vcSoftLimitsColor.B);
			this._visualizationQuality = obj._visualizationQuality;
			this._vcSpindleColor = System.Windows.Media.Color.FromArgb(obj._vcSpindleColor.A, obj._vcSpindleColor.R, obj._vcSpindleColor.G, obj._vcSpindleColor.B);
			this._showProFeatures = obj._showProFeatures;
			this._vcStartPointColor = System.Windows.Media.Color.FromArgb(obj._vcStartPointColor.A, obj._vcStartPointColor.R, obj._vcStartPointColor.G, obj._vcStartPointColor.B);
			// The copy always starts unchanged: a source with AreChanged true yields a clone with
			// AreChanged false. Because the assignments here go to fields, no event fires.
			this.AreChanged = false;
			this._vcSetSurfaceMode = obj._vcSetSurfaceMode;
			this._vcFeedColor = System.Windows.Media.Color.FromArgb(obj._vcFeedColor.A, obj._vcFeedColor.R, obj._vcFeedColor.G, obj._vcFeedColor.B);
			this._itemSelectionEnabled = obj._itemSelectionEnabled;
			this._vcShowCrosshair = obj._vcShowCrosshair;
			this._vcFollowPath = obj._vcFollowPath;
		}

		/// <summary>
		/// The clone gets no PropertyChanged subscribers, because the private constructor never
		/// copies the event. Code that binds to the clone must subscribe again.
		/// </summary>
		public VisualSettings DeepClone()
		{
			return new VisualSettings(this);
		}

		#endregion Cloning-related


		#region INotifyPropertyChanged

		/// <summary>
		/// Raised by each setting's setter after a real change, with the property's name as a
		/// string.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion INotifyPropertyChanged
		

		#region IsChanged
		/// <summary>
		/// Set to true by every setting's setter on a real change. Inside this class only the
		/// cloning constructor sets it back to false, so callers clear it through this public
		/// setter. Changing it raises no PropertyChanged.
		/// </summary>
		public bool AreChanged { get; set; }
		#endregion IsChanged

		#region Fields

		/// <summary>
		/// These are the backing fields. The cloning constructor copies each one by hand, so a new
		/// field must be added there too, or clones will fall back to its default.
		/// </summary>
		private string _currentTheme;

		private System.Windows.Media.Color _vcBackgroundColor;

		private System.Windows.Media.Color _vcFeedColor;

		private System.Windows.Media.Color _vcRapidColor;

		private System.Windows.Media.Color _vcSpindleColor;

		private System.Windows.Media.Color _vcSoftLimitsColor;

		private System.Windows.Media.Color _vcStartPointColor;

		private bool _vcSetSurfaceMode;

		private bool _vcShowGrid;

		private bool _vcFollowPath;

		private bool _vcShowCrosshair;

		private TabStripPlacement _tabPosition;

		private bool _disableVisual;

		private bool _showProFeatures;

		/// <summary>
		/// The constructor sets this to Low, and the clone copies it as is; being an enum, it is
		/// copied by value.
		/// </summary>
		private VisualizationControl.VisualizationUserControl.VisualizationQuality _visualizationQuality;

		private bool _showStartPoint;

		/// <summary>
		/// Starts true from the constructor, as do most of the display flags apart from surface
		/// mode and DisableVisual.
		/// </summary>
		private bool _itemSelectionEnabled;

		#endregion Fields
	}
}

/*
 * Pairs a SpindleMode with a display name for binding. Each setter raises PropertyChanged only
 * when the value really changes.
 */
using BrilaDex.GUI.Shared.Helpers;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
	public partial class SpindleModeName : INotifyPropertyChanged
	{
		SpindleMode _mode;
		string _name;

		public string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					_name = value;
					RaisePropertyChangedEvent(Constants.PRREvntName);
				}
			}
		}

		public SpindleMode Mode
		{
			get { return _mode; }
			set
			{
				if (_mode != value)
				{
					_mode = value;
					RaisePropertyChangedEvent(Constants.PRREvntMode);
				}
			}
		}

		/// <summary>
		/// Writes the fields directly, so building an instance raises no change events.
		/// </summary>
		public SpindleModeName(SpindleMode mode, string name)
		{
			_mode = mode;
			_name = name;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChangedEvent(string name)
		{
			// Skips raising the event when nothing has subscribed.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}

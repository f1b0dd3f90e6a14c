/*
 * Holds one hardware pin's ID, input and output flags and description for binding. Each
 * constructor calls EnsureRuntime and InitializeInstance before it assigns any field. Only a
 * change to Description raises PropertyChanged.
 */
using System;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
	public partial class HardwarePin : INotifyPropertyChanged
	{
		private int _id;
		private bool _isInput;
		private bool _isOutput;
		private string _description;

		public HardwarePin(int id, bool isInput, bool isOutput, string descr)
		{
			EnsureRuntime();
			InitializeInstance(this);
			_id = id;
			_isInput = isInput;
			_isOutput = isOutput;
			_description = descr;
		}

		public HardwarePin()
		{
			EnsureRuntime();
			InitializeInstance(this);
			// The parameterless constructor leaves ID at 0 and both flags false, but sets an empty
			// description.
			_description = string.Empty;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public int ID
		{
			get
			{
				return _id;
			}
			// Setting ID, IsInput or IsOutput raises no PropertyChanged, so bound views are not
			// told of these changes.
			set
			{
				_id = value;
			}
		}

		public bool IsInput
		{
			get
			{
				return _isInput;
			}
			set
			{
				_isInput = value;
			}
		}

		public bool IsOutput
		{
			get
			{
				return _isOutput;
			}
			set
			{
				_isOutput = value;
			}
		}

		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				// The static string.Equals compares ordinally and accepts null, so assigning the
				// same text raises nothing.
				if (!string.Equals(_description, value))
				{
					_description = value;
					// The property name passed here comes from the GetString lookup.
					OnPropertyChanged((string)GetString(135166));
				}
			}
		}

		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Forwards the numeric id to an outside lookup and returns its result as object, so
		/// callers must cast it.
		/// </summary>
		internal static object GetString(int id)
		{
			return MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(id);
		}

		internal static void EnsureRuntime()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.GFMEJENLBJHOHHCPBAGPOKHPLIAHCMCKJIIC();
		}
	}
}

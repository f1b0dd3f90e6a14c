namespace BrilaDex.GUI.Models
{
	public class GCodeString : System.ComponentModel.INotifyPropertyChanged
	{
		public bool IsNextToExecute
		{
			get { return this.isNextToExecute; }
			set
			{
				// Skips unchanged values, so PropertyChanged fires only on a real transition.
				if (this.isNextToExecute == value)
					return;

				this.isNextToExecute = value;
				this.OnPropertyChanged("IsNextToExecute");
			}
		}
		bool isNextToExecute;

		/// <summary>
		/// Gets or sets the M-code(tool coordinates) string. 
		/// </summary>
		public string CodeString
		{
			get
			{
				return codeString;
			}
			set
			{
				// CodeString and StringNumber raise no PropertyChanged, so a bound view keeps the
				// old value after a change.
				codeString = value;
			}
		}
		/// <summary>
		/// M-code of the line in the M-code file
		/// </summary>
		private string codeString;

		/// <summary>
		/// Number of the string in the M-code file.
		/// </summary>
		public int StringNumber
		{
			get
			{
				return stringNumber;
			}
			set
			{
				stringNumber = value;
			}
		}
		/// <summary>
		/// Number of the string in the M-code file
		/// </summary>
		int stringNumber;

		/// <summary>
		/// Initializes a new instance of the GCodeString class.
		/// </summary>
		/// <param name="stringNumber">Number of the string in the M-code file</param>
		/// <param name="codeString">M-code of the line in the M-code file</param>
		public GCodeString(int stringNumber, string codeString)
		{
			// Goes through the setter, but false equals the default, so nothing is raised here.
			this.IsNextToExecute = false;

			this.StringNumber = stringNumber;
			this.CodeString = codeString;
		}

		#region INotifyPropertyChanged Members
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged(string name)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
		}
		#endregion

	}
}

using System.Collections.Generic;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
	/// <summary>
	/// Class for considering M-code File. 
	/// </summary>
	public class GCodeFile : INotifyPropertyChanged
	{
		/// <summary>
		/// Read-only: the list is created by both constructors and filled in place, so it is never
		/// null, and replacing it is not possible.
		/// </summary>
		public List<int> ContourStartLines
		{
			get
			{
				return this.contourStartLines;
			}
		}
		/// <summary>
		/// Storing line numbers for processing
		/// </summary>  
		private List<int> contourStartLines;

		/// <summary>
		/// Gets or sets the strings of M-code.
		/// </summary>
		public List<GCodeString> Lines
		{
			get { return this.lines; }
			// Only replacing the whole list raises PropertyChanged; adding to or removing from the
			// current list notifies nothing.
			set { this.lines = value; this.OnPropertyChanged("Lines"); }
		}
		/// <summary>
		/// M-code strings
		/// </summary>
		private List<GCodeString> lines;

		/// <summary>
		/// Gets or sets the number of M-code string.
		/// </summary>
		public int LinesCount
		{
			get
			{
				return linesCount;
			}
			set
			{
				linesCount = value;
				OnPropertyChanged("LinesCount");
			}
		}
		/// <summary>
		///Number of M-code strings
		/// </summary>
		private int linesCount;

		/// <summary>
		/// MD5 hash of the file
		/// </summary>
		public byte[] Hash
		{
			get { return hash; }
			// Hash, FileBytes and HasPreamble raise no PropertyChanged, so bound views do not see
			// changes to them.
			set { hash = value; }
		}
		private byte[] hash;

		/// <summary>
		/// Gets or sets the bytes of M-code file.
		/// </summary>
		public byte[] FileBytes
		{
			get { return fileBytes; }
			set { fileBytes = value; }
		}
		/// <summary>
		/// M-code File bytes
		/// </summary>
		private byte[] fileBytes;

		/// <summary>
		/// Gets or sets a value indicating whether file has preamble.
		/// </summary>
		public bool HasPreamble
		{
			get { return hasPreamble; }
			set { hasPreamble = value; }
		}
		private bool hasPreamble;

		/// <summary>
		/// Initializes a new instance of the GCodeFile class.
		/// </summary>
		public GCodeFile()
		{
			this.Lines = new List<GCodeString>();
			this.LinesCount = 0;
			// 16 bytes, the length of an MD5 digest.
			this.Hash = new byte[ 16 ];
			this.FileBytes = new byte[ 0 ];
			this.contourStartLines = new List<int>();
			this.hasPreamble = false;
		}

		/// <summary>
		/// Initializes a new instance of the GCodeFile class.
		/// </summary>
		/// <param name="lines">M-code strings</param>
		/// <param name="linesCount">Number of M-code strings</param>
		/// <param name="hash">MD5 hash of the file</param>
		/// <param name="fileBytes">M-code File bytes</param>
		public GCodeFile( List<GCodeString> lines, int linesCount, byte[] hash, byte[] fileBytes, bool hasPreamble )
		{
			this.Lines = lines;
			// Stored as given and not derived from lines.Count, so the two can disagree.
			this.LinesCount = linesCount;
			this.Hash = hash;
			this.FileBytes = fileBytes;
			this.contourStartLines = new List<int>();
			this.hasPreamble = hasPreamble;
		}

		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged( string name )
		{
			if( this.PropertyChanged != null )
				this.PropertyChanged( this, new PropertyChangedEventArgs( name ) );
		}
		#endregion
	}
}

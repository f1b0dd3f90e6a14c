/*
 * Holds one server log line as separate date, time and text strings, combined for display as a
 * two-line date and time or through a shared template.
 */
namespace BrilaDex.GUI.Models
{
	using BrilaDex.GUI.Constants;
	using System;

	public struct ServerLogItem
	{
		private string _date;

		private string _time;

		private string _log;

		public string Time
		{
			get
			{
				return this._time;
			}
			set
			{
				this._time = value;
			}
		}

		public string LogEntry
		{
			get
			{
				return this._log;
			}
			set
			{
				this._log = value;
			}
		}

		public string Date
		{
			get
			{
				return this._date;
			}
			set
			{
				this._date = value;
			}
		}

		public string DateTime
		{
			get
			{
				// In a default struct the fields are null and concatenate as empty, which leaves
				// only the newline.
				return this._date + Environment.NewLine + this._time;
			}
		}

		public ServerLogItem(string date, string time, string logEntry)
		{
			this._date = date;
			this._time = time;
			this._log = logEntry;
		}

		
		public override string ToString()
		{
			// The template's placeholders get the date, time and entry in that order.
			return string.Format(PMConstants.ServerLogItemTemplate, this._date, this._time, this._log);
		}
	}
}

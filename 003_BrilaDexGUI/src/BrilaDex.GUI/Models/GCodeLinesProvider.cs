using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BrilaDex.GUI.External;

namespace BrilaDex.GUI.Models
{
	public class GCodeLinesProvider : IItemsProvider<string>
	{
		/// <summary>
		/// Count of the lines in m-code
		/// </summary>
		private readonly int count;
		private List<string> lines;

		/// <summary>
		/// Initializes a new instance of the GCodeLinesProvider class.
		/// </summary>
		/// <param name="count">Count of the lines in m-code</param>
		/// <param name="lines">M-code lines</param>
		public GCodeLinesProvider( int count, List<string> lines )
		{
			// FetchCount reports this value even when it differs from lines.Count.
			this.count = count;
			this.lines = lines;
		}

		/// <summary>
		/// returns count of the lines in m-code
		/// </summary>
		/// <returns>Count of the lines in m-code</returns>
		public int FetchCount()
		{
			return count;
		}

		/// <summary>
		/// Getting M-code lines in the specified range
		/// </summary>
		/// <param name="startIndex">Starting index of range</param>
		/// <param name="count">Number of lines in range</param>
		/// <returns>M-code lines</returns>
		public IList<string> FetchRange( int startIndex, int count )
		{
			// Returned empty when there are no lines.
			List<string> range = new List<string>( 1 );

			if( this.lines != null && this.lines.Count > 0 )
			{
				if( startIndex + count <= this.lines.Count )
					range = this.lines.GetRange( startIndex, count );
				else
					range = this.lines.GetRange( startIndex, this.lines.Count - startIndex );
			}
			return range;
		}
	}
}

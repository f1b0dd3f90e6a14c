/*
 * Root element tool_table_config of a tool-table file. It holds the tools array, a flag and a
 * general tool-change position.
 */
using System;
using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
	[Serializable()]
	[System.Xml.Serialization.XmlType("tool_table_config")]
	public class ToolTableConfig
	{
		[System.Xml.Serialization.XmlArray("tools")]
		public Tool[] Tools;

		private bool useGenToolChangePos;

		private GeneralToolChangePosition genToolChangePos;

		[System.Xml.Serialization.XmlElement(ElementName="use_general_toolchange_pos")]
		public bool UseGenToolChangePos
		{
			get
			{
				return this.useGenToolChangePos;
			}
			set
			{
				this.useGenToolChangePos = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName="general_toolchange_pos")]
		public GeneralToolChangePosition GenToolChangePos
		{
			get
			{
				return this.genToolChangePos;
			}
			set
			{
				this.genToolChangePos = value;
			}
		}

		/// <summary>
		/// Starts with an empty array and a new position object, so a file that lacks those
		/// elements still leaves neither one null.
		/// </summary>
		public ToolTableConfig()
		{
			this.Tools = new Tool[0];
			this.GenToolChangePos = new GeneralToolChangePosition();
		}
	}
}

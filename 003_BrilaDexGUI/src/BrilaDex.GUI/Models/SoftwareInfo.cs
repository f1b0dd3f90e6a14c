/*
 * Holds software update details that Newtonsoft.Json reads and writes under the short JSON names
 * in the attributes.
 */
using Newtonsoft.Json;
using BrilaDex.GUI.Shared.Helpers;
using System.Collections.Generic;

namespace BrilaDex.GUI.Models
{
	public partial class SoftwareInfo
	{
		/// <summary>
		/// Nested dictionary of note texts, serialized as notesTexts.
		/// </summary>
		[JsonProperty("notesTexts")]
		public Dictionary<string, Dictionary<string, string>> NotesTexts { get; set; }

		[JsonProperty("notes")]
		public string NotesPath { get; set; }

		[JsonProperty("crc")]
		public string CRC32 { get; set; }

		[JsonProperty("url")]
		public string UpdatePath { get; set; }

		[JsonProperty("version")]
		public string Version { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// Fills name, version and update path, then calls CreateDefaultNotes.
		/// </summary>
		public SoftwareInfo(string name, string version, string path)
		{
			Name = name;
			Version = version;
			UpdatePath = path;

			CreateDefaultNotes();
		}

		/// <summary>
		/// Starts the three strings empty rather than null before calling CreateDefaultNotes.
		/// </summary>
		public SoftwareInfo()
		{
			UpdatePath = string.Empty;
			Name = string.Empty;
			Version = string.Empty;

			CreateDefaultNotes();
		}
	}
}

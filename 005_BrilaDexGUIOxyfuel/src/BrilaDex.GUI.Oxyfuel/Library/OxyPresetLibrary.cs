/*
 * Keeps oxyfuel presets in an XML file under the user's local application data folder, as Preset
 * elements with attributes under a PlasmaPresetLibrary root and a Presets element. No document is
 * cached between calls: each operation reads the whole file through ReadXmlFile, edits the
 * XDocument in memory and writes it back through SaveLibrary. Both helpers lock the same static
 * FileLock, but each takes the lock on its own, so a read and the write that follows it are two
 * separate locked steps. ReadXmlFile also reshapes a file whose root is PresetLibrary into the
 * PlasmaPresetLibrary layout. Internal members log non-critical exceptions and report failure
 * through a bool, a null result or the readSucceeded flag.
 */
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Oxyfuel.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Oxyfuel.Library
{
	internal partial class OxyPresetLibrary
	{
		/// <summary>
		/// Static, so one lock covers file access from every instance. It is held only for a single
		/// read or a single write.
		/// </summary>
		private static readonly object FileLock = new object();
		
		/// <summary>
		/// The constructor sets this path. Every read and save in this class uses it, except
		/// ImportLibrary, which reads from its own argument but still saves here.
		/// </summary>
		internal string LibraryFilePath { get; set; }
		
		internal OxyPresetLibrary()
		{
			// The profile directory may not exist yet. SaveLibrary creates it on the first write.
			this.LibraryFilePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
				PMConstants.ProfileDirectory, PMConstants.ClientOxyfuelPresetLibFileName);
		}
		
		/// <summary>
		/// Creates the file when it is missing or cannot be opened, and otherwise loads the file
		/// and writes it back through CheckLibraryXmlFile. Critical exceptions are rethrown and all
		/// others are only logged, so the caller is not told about a failure.
		/// </summary>
		internal void InitializeLibrary()
		{
			try
			{
				// LibraryFileExists is false for any IOException on open, not only for a missing
				// file. Malformed XML instead throws an XmlException, which lands in the catch
				// below.
				if (LibraryFileExists() == false)
				{
					CreateLibraryXmlFile();
				}
				else
				{
					CheckLibraryXmlFile();
				}
			}
			catch (Exception exc)
			{
				if (PMExceptionHandler.IsCritical(exc))
					throw;

				PMExceptionHandler.Log(exc, PMExceptionHandler.Level.Critical, "");
			}
		}
		
		/// <summary>
		/// Builds a new document whose root holds a Presets element filled from the local list,
		/// followed by a second, empty Presets element, and overwrites the file with it.
		/// Element("Presets") returns the first match, so all later reads and writes use the first
		/// element.
		/// </summary>
		private void CreateLibraryXmlFile()
		{
			List<OxyPreset> presets = new List<OxyPreset>();
			PMExceptionHandler.LogMessage("count " + presets.Count, PMExceptionHandler.Level.Error, "CreateLibraryXmlFile()");
			
			XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", null),
				new XElement("PlasmaPresetLibrary",
					new XElement("Presets", from preset in presets select CreatePresetElement(preset)),
					new XElement("Presets")
				)
			);
			
			SaveLibrary(doc);
			
			PMExceptionHandler.LogMessage("File " + LibraryFilePath, PMExceptionHandler.Level.Error, "CreateLibraryXmlFile()");
		}
		
		/// <summary>
		/// Loads the existing file and adds each preset from the local list whose Name is not yet
		/// present, then saves. A missing root or Presets element causes a NullReferenceException
		/// at the HasElements check, which InitializeLibrary logs.
		/// </summary>
		private void CheckLibraryXmlFile()
		{
			List<OxyPreset> presets = new List<OxyPreset>();
			PMExceptionHandler.LogMessage("preset count " + presets.Count, PMExceptionHandler.Level.Error, "CreateLibraryXmlFile()");
			
			XDocument doc;
			doc = ReadXmlFile(LibraryFilePath);
				
			if (doc.Element("PlasmaPresetLibrary").Element("Presets").HasElements)
			{
				foreach (OxyPreset preset in presets)
				{
					// Descendants scans elements at any depth under Presets, and string.Equals
					// compares names case-sensitively. For example, "Steel" and "steel" count as
					// different presets.
					if (doc.Element("PlasmaPresetLibrary").Element("Presets").Descendants().Any(x => x.AttributeValueOrEmpty("Name").Equals(preset.Metadata.Name)))
					{
						continue;
					}
					
					XElement library = doc.Element("PlasmaPresetLibrary");
					if (library != null && library.Element("Presets") != null)
					{
						library.Element("Presets").Add(CreatePresetElement(preset));
					}
				}
			}
			else
			{
				XElement library = doc.Element("PlasmaPresetLibrary");
				if (library != null && library.Element("Presets") != null)
				{
					// When Presets has no children, the whole list is added at once, with no
					// duplicate check.
					library.Element("Presets").Add(presets.Select(p => CreatePresetElement(p)));
				}
			}
			
			// The file is rewritten even when nothing was added. Whitespace was dropped on read,
			// so the saved layout follows the XDocument's default formatting.
			SaveLibrary(doc);
			
			PMExceptionHandler.LogMessage("File " + LibraryFilePath, PMExceptionHandler.Level.Error, "CreateLibraryXmlFile()");
		}
		
		/// <summary>
		/// Tests for the file by parsing all of it. Malformed XML throws here rather than returning
		/// false.
		/// </summary>
		internal bool LibraryFileExists()
		{
			return ReadXmlFile(LibraryFilePath) != null;
		}
		
		/// <summary>
		/// Opens the file read-only and ignores DTDs. With no XmlResolver, no external resources
		/// are fetched. Only IOException is turned into a null result; XmlException and other
		/// errors propagate to the caller.
		/// </summary>
		private XDocument ReadXmlFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentException(string.Format("{0} is null or empty", "fileName"));
			}
			
			try
			{
				XDocument xdoc;

				lock (FileLock)
				{
					using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
					using (XmlReader reader = XmlReader.Create(fs, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true }))
					{
						xdoc = XDocument.Load(reader);
					}
				}

				// Runs after the lock is released. It can write the file itself through
				// SaveLibrary, which takes the lock again.
				return RemoveAllNamespaces(xdoc);
			}
			catch (IOException ioe)
			{
				PMExceptionHandler.LogMessage("ReadXmlFile " + ioe.Message, PMExceptionHandler.Level.Warning, "CreateLibraryXmlFile()");
			}

			return null;
		}
		
		/// <summary>
		/// Inserts or updates one preset by name. The lookup key is oldName when given, otherwise
		/// the preset's current name. When no element matches, a new one is appended, and the
		/// passed preset is renamed to newName first if newName is not blank. When an element
		/// matches, every attribute except Name is overwritten or added. Returns false after a
		/// logged failure, including the NullReferenceException raised when ReadXmlFile returns
		/// null.
		/// </summary>
		internal bool SavePreset(OxyPreset preset, bool? updatePresetName = null, string oldName = null, string newName = null)
		{
			try
			{
				XDocument document = ReadXmlFile(LibraryFilePath);
				if (document.Element("PlasmaPresetLibrary").Element("Presets").HasElements)
				{
					// Only direct Preset children are searched, and a Preset without a Name
					// attribute throws here. Example: oldName "A", newName "B" and
					// updatePresetName true find element "A" and rename it to "B".
					XElement preset1 = document.Element("PlasmaPresetLibrary").Element("Presets").Elements("Preset").FirstOrDefault(p => p.Attribute("Name").Value.Equals(oldName ?? preset.Metadata.Name));
					if (preset1 == null)
					{
						if (!string.IsNullOrWhiteSpace(newName))
						{
							preset.Metadata.Name = newName;
						}
						document.Element("PlasmaPresetLibrary").Element("Presets").Add(CreatePresetElement(preset));
					}
					else
					{
						// Renaming an existing element needs the explicit flag. A non-blank
						// newName alone changes nothing here.
						if (updatePresetName.HasValue && updatePresetName.Value && !string.IsNullOrWhiteSpace(newName))
						{
							preset1.Attribute("Name").Value = newName;
						}

                        // Each block below either updates the attribute or adds it, so elements
                        // written before an attribute existed gain it on this save.
                        if(preset1.Attribute("PresetType") != null)
                        {
                            preset1.Attribute("PresetType").Value = preset.Metadata.PresetType.ToString();
                        }
                        else
                        {
                            preset1.Add(new XAttribute("PresetType", preset.Metadata.PresetType.ToString()));
                        }

                        if (preset1.Attribute("Material") != null)
						{
							preset1.Attribute("Material").Value = preset.Metadata.Material;
						}
						else
						{
							preset1.Add(new XAttribute("Material", preset.Metadata.Material));
						}
						if (preset1.Attribute("Created") != null)
						{
							// DateTime.ToString uses the current culture, and ReadDefinedPresets
							// parses with DateTime.TryParse under the current culture. A file read
							// under another culture can therefore fall back to DateTime.Now.
							preset1.Attribute("Created").Value = preset.Metadata.Created.ToString();
						}
						else
						{
							preset1.Add(new XAttribute("Created", preset.Metadata.Created.ToString()));
						}
						if (preset1.Attribute("Modified") != null)
						{
							preset1.Attribute("Modified").Value = preset.Metadata.Modified.ToString();
						}
						else
						{
							preset1.Add(new XAttribute("Modified", preset.Metadata.Modified.ToString()));
						}
						if (preset1.Attribute("Thickness") != null)
						{
							// XmlConvert writes culture-invariant text, such as "2.5" rather than
							// "2,5".
							preset1.Attribute("Thickness").Value = XmlConvert.ToString(preset.Metadata.Thickness);
						}
						else
						{
							preset1.Add(new XAttribute("Thickness", XmlConvert.ToString(preset.Metadata.Thickness)));
						}
						if (preset1.Attribute("DistanceUnits") != null)
						{
							preset1.Attribute("DistanceUnits").Value = preset.Metadata.DistanceUnits.ToString();
						}
						else
						{
							preset1.Add(new XAttribute("DistanceUnits", preset.Metadata.DistanceUnits.ToString()));
						}
						if (preset1.Attribute("IsDefaultSetup") != null)
						{
							preset1.Attribute("IsDefaultSetup").Value = preset.Metadata.IsDefaultSetup.ToString();
						}
						else
						{
							preset1.Add(new XAttribute("IsDefaultSetup", preset.Metadata.IsDefaultSetup.ToString()));
						}
						if (preset1.Attribute("CuttingFeed") != null)
						{
							preset1.Attribute("CuttingFeed").Value = XmlConvert.ToString(preset.CuttingFeed);
						}
						else
						{
							// XAttribute formats a double through XmlConvert as well, so the add
							// and update branches write the same text.
							preset1.Add(new XAttribute("CuttingFeed", preset.CuttingFeed));
						}
						if (preset1.Attribute("ProbeStartHeight") != null)
						{
							preset1.Attribute("ProbeStartHeight").Value = XmlConvert.ToString(preset.ProbeStartHeight);
						}
						else
						{
							preset1.Add(new XAttribute("ProbeStartHeight", preset.ProbeStartHeight));
						}
						if (preset1.Attribute("ProbeFeed") != null)
						{
							preset1.Attribute("ProbeFeed").Value = XmlConvert.ToString(preset.ProbeFeed);
						}
						else
						{
							preset1.Add(new XAttribute("ProbeFeed", preset.ProbeFeed));
						}
						if (preset1.Attribute("CuttingHeight") != null)
						{
							preset1.Attribute("CuttingHeight").Value = XmlConvert.ToString(preset.CuttingHeight);
						}
						else
						{
							preset1.Add(new XAttribute("CuttingHeight", preset.CuttingHeight));
						}
						if (preset1.Attribute("RapidHeight") != null)
						{
							preset1.Attribute("RapidHeight").Value = XmlConvert.ToString(preset.RapidHeight);
						}
						else
						{
							preset1.Add(new XAttribute("RapidHeight", preset.RapidHeight));
						}
						if (preset1.Attribute("ProbeRadius") != null)
						{
							preset1.Attribute("ProbeRadius").Value = XmlConvert.ToString(preset.ProbeRadius);
						}
						else
						{
							preset1.Add(new XAttribute("ProbeRadius", preset.ProbeRadius));
						}
						if (preset1.Attribute("NozzleHeight") != null)
						{
							preset1.Attribute("NozzleHeight").Value = XmlConvert.ToString(preset.NozzleHeight);
						}
						else
						{
							preset1.Add(new XAttribute("NozzleHeight", preset.NozzleHeight));
						}
						if (preset1.Attribute("RegDelay") != null)
						{
							preset1.Attribute("RegDelay").Value = XmlConvert.ToString(preset.RegDelay);
						}
						else
						{
							preset1.Add(new XAttribute("RegDelay", preset.RegDelay));
						}
						if (preset1.Attribute("RegSpeed") != null)
						{
							preset1.Attribute("RegSpeed").Value = XmlConvert.ToString(preset.RegSpeed);
						}
						else
						{
							preset1.Add(new XAttribute("RegSpeed", preset.RegSpeed));
						}
						if (preset1.Attribute("PipeDiameter") != null)
						{
							preset1.Attribute("PipeDiameter").Value = XmlConvert.ToString(preset.PipeDiameter);
						}
						else
						{
							preset1.Add(new XAttribute("PipeDiameter", preset.PipeDiameter));
						}
						if (preset1.Attribute("PreheatDelay") != null)
						{
							preset1.Attribute("PreheatDelay").Value = XmlConvert.ToString(preset.PreheatDelay);
						}
						else
						{
							preset1.Add(new XAttribute("PreheatDelay", preset.PreheatDelay));
						}
						if (preset1.Attribute("BurningDelay") != null)
						{
							preset1.Attribute("BurningDelay").Value = XmlConvert.ToString(preset.BurningDelay);
						}
						else
						{
							preset1.Add(new XAttribute("BurningDelay", preset.BurningDelay));
						}
						if (preset1.Attribute("CutOffDelay") != null)
						{
							preset1.Attribute("CutOffDelay").Value = XmlConvert.ToString(preset.CutOffDelay);
						}
						else
						{
							preset1.Add(new XAttribute("CutOffDelay", preset.CutOffDelay));
						}
						if (preset1.Attribute("PreheatOffDelay") != null)
						{
							preset1.Attribute("PreheatOffDelay").Value = XmlConvert.ToString(preset.PreheatOffDelay);
						}
						else
						{
							preset1.Add(new XAttribute("PreheatOffDelay", preset.PreheatOffDelay));
						}
					}
				}
				else
				{
					// With an empty Presets element there is no name lookup, and newName and
					// oldName are ignored.
					document.Element("PlasmaPresetLibrary").Element("Presets").Add(CreatePresetElement(preset));
				}
				SaveLibrary(document);
				return true;
			}
			catch (Exception ex)
			{
				if (PMExceptionHandler.IsCritical(ex))
					throw;

				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, "");
				return false;
			}
		}
		
		/// <summary>
		/// Produces the same attribute names that SavePreset maintains and ReadDefinedPresets
		/// reads. XAttribute throws ArgumentNullException when Name or Material is null.
		/// </summary>
		private static XElement CreatePresetElement(OxyPreset preset)
		{
			XElement element = new XElement("Preset",
					new XAttribute("Name", preset.Metadata.Name),
					new XAttribute("PresetType", preset.Metadata.PresetType.ToString()),
                    new XAttribute("DistanceUnits", preset.Metadata.DistanceUnits.ToString()),
					new XAttribute("IsDefaultSetup", preset.Metadata.IsDefaultSetup.ToString()),
					new XAttribute("Thickness", XmlConvert.ToString(preset.Metadata.Thickness)),
					new XAttribute("Material", preset.Metadata.Material),
					new XAttribute("Created", preset.Metadata.Created.ToString()),
					new XAttribute("Modified", preset.Metadata.Modified.ToString()),
					new XAttribute("CuttingFeed", preset.CuttingFeed),
					new XAttribute("ProbeStartHeight", preset.ProbeStartHeight),
					new XAttribute("ProbeFeed", preset.ProbeFeed),
					new XAttribute("CuttingHeight", preset.CuttingHeight),
					new XAttribute("RapidHeight", preset.RapidHeight),
					new XAttribute("ProbeRadius", preset.ProbeRadius),
					new XAttribute("NozzleHeight", preset.NozzleHeight),
					new XAttribute("RegDelay", preset.RegDelay),
					new XAttribute("RegSpeed", preset.RegSpeed),
					new XAttribute("PipeDiameter", preset.PipeDiameter),
					new XAttribute("PreheatDelay", preset.PreheatDelay),
					new XAttribute("BurningDelay", preset.BurningDelay),
					new XAttribute("CutOffDelay", preset.CutOffDelay),
					new XAttribute("PreheatOffDelay", preset.PreheatOffDelay));
			return element;
		}
		
		/// <summary>
		/// readSucceeded is set false when the root is missing or any non-critical exception
		/// occurs. The returned list then holds whatever was parsed before the failure, possibly
		/// nothing.
		/// </summary>
		internal List<OxyPreset> ReadDefinedPresets(out bool readSucceeded)
		{
			List<OxyPreset> presets = new List<OxyPreset>();
			readSucceeded = true;

			try
			{
				XDocument xDoc = ReadXmlFile(LibraryFilePath);

				if (xDoc.Element("PlasmaPresetLibrary") != null)
				{
					XElement xElement = xDoc.Element("PlasmaPresetLibrary").Element("Presets");
					if (xElement != null)
					{
						// Unlike SavePreset and DeletePreset, this finds Preset elements at any
						// depth under the first Presets element.
						foreach (XElement node in xElement.Descendants("Preset"))
						{
							PresetType presetType;
							// A Preset with a missing or unrecognised PresetType is skipped
							// without a log entry. The match is case-insensitive, and
							// Enum.TryParse also accepts a numeric string.
							if (System.Enum.TryParse<PresetType>(node.AttributeValueOrEmpty("PresetType"), true, out presetType) == false)
							{
								continue;
							}
							string presetName = node.AttributeValueOrEmpty("Name");

							DistanceUnits distanceUnits;
							if (!System.Enum.TryParse<DistanceUnits>(node.AttributeValueOrEmpty("DistanceUnits"), true, out distanceUnits))
							{
								// A missing or unknown unit falls back to mm.
								distanceUnits = DistanceUnits.mm;
							}
 
							string material = node.AttributeValueOrEmpty("Material");
							double thickness = HelperMethods.GetDouble(node.AttributeValueOrEmpty("Thickness"),
								PMConstants.DoubleDefaultValue);
							
							bool defauftsetup = HelperMethods.StringToBoolean(node.AttributeValueOrEmpty("IsDefaultSetup"));

							DateTime created;
							if (!DateTime.TryParse(node.AttributeValueOrEmpty("Created"), out created))
							{
								// A preset without a parsable date gets the current time, which
								// changes on every read until the preset is saved.
								created = DateTime.Now;
							}

							DateTime modified;
							if (!DateTime.TryParse(node.AttributeValueOrEmpty("Modified"), out modified))
							{
								modified = DateTime.Now;
							}

							var metaData = new OxyPresetMetadata(presetType, presetName)
							{
								Created = created,
								Modified = modified,
								DistanceUnits = distanceUnits,
								IsDefaultSetup = defauftsetup,
								Material = material,
								Thickness = thickness
							};
								
							var preset = new OxyPreset(metaData);

							// Each parameter passes its own fallback value to
							// HelperMethods.GetDouble, for example 1000.0 for CuttingFeed and 15.0
							// for RapidHeight.
							preset.CuttingFeed = HelperMethods.GetDouble(node.AttributeValueOrEmpty("CuttingFeed"), 1000.0);
							preset.ProbeStartHeight = HelperMethods.GetDouble(node.AttributeValueOrEmpty("ProbeStartHeight"), 5.00);
							preset.ProbeFeed = HelperMethods.GetDouble(node.AttributeValueOrEmpty("ProbeFeed"), 500.0);
							preset.CuttingHeight = HelperMethods.GetDouble(node.AttributeValueOrEmpty("CuttingHeight"), 3.2);
							preset.RapidHeight = HelperMethods.GetDouble(node.AttributeValueOrEmpty("RapidHeight"), 15.0);
							preset.ProbeRadius = HelperMethods.GetDouble(node.AttributeValueOrEmpty("ProbeRadius"), 75.00);
							preset.NozzleHeight = HelperMethods.GetDouble(node.AttributeValueOrEmpty("NozzleHeight"), 0.0);
							preset.RegDelay = HelperMethods.GetDouble(node.AttributeValueOrEmpty("RegDelay"), 1.0);
							preset.RegSpeed = HelperMethods.GetDouble(node.AttributeValueOrEmpty("RegSpeed"), 300);
							preset.PipeDiameter = HelperMethods.GetDouble(node.AttributeValueOrEmpty("PipeDiameter"), 0.0);
							preset.PreheatDelay = HelperMethods.GetDouble(node.AttributeValueOrEmpty("PreheatDelay"), 10.00);
							preset.BurningDelay = HelperMethods.GetDouble(node.AttributeValueOrEmpty("BurningDelay"), 3.00);
							preset.CutOffDelay = HelperMethods.GetDouble(node.AttributeValueOrEmpty("CutOffDelay"), 0.5);
							preset.PreheatOffDelay = HelperMethods.GetDouble(node.AttributeValueOrEmpty("PreheatOffDelay"), 0.5);
							
							var item = preset;
							
							presets.Add(item);
						}
					}
				}
				else
				{
					readSucceeded = false;
					PMExceptionHandler.LogMessage("resources/plasmapresetlibrary.xml not found", PMExceptionHandler.Level.Warning, "ReadDefinedPresets()");
				}
			}
			catch (Exception exception)
			{
				readSucceeded = false;

				if (PMExceptionHandler.IsCritical(exception))
					throw;

				PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Critical, "");
			}

			return presets;
		}
		
		/// <summary>
		/// Changes no namespaces. It rewrites a document whose root is PresetLibrary into a
		/// PlasmaPresetLibrary root, then saves it to LibraryFilePath even when the document came
		/// from another file. For example,
		/// &lt;PresetLibrary&gt;&lt;Presets&gt;…&lt;/Presets&gt;&lt;/PresetLibrary&gt; becomes
		/// &lt;PlasmaPresetLibrary&gt;&lt;Presets&gt;…&lt;/Presets&gt;&lt;Presets/&gt;&lt;/PlasmaPresetLibrary&gt;.
		/// Documents with any other root are returned unchanged, and errors are logged with the
		/// document returned as it stands.
		/// </summary>
		private XDocument RemoveAllNamespaces(XDocument doc)
		{
			try
			{
				XElement presetsElement = doc.Element("PresetLibrary");
				if (presetsElement != null)
				{
					PMExceptionHandler.LogMessage("XmlDoc ist null!", PMExceptionHandler.Level.Error, "");
					XElement oldRoot = doc.Element("PresetLibrary");
					if (oldRoot != null)
					{
						// An XDocument holds only one root element, so the old root must be
						// removed before the new one is added.
						oldRoot.Remove();
					}
					doc.Add(
						new XElement("PlasmaPresetLibrary",
							presetsElement.Elements(),
							new XElement("Presets")));
					SaveLibrary(doc);
				}
			}
			catch (Exception e)
			{
				PMExceptionHandler.Log(e, PMExceptionHandler.Level.Critical, "XMLRemoveNamespaces()");
			}

			return doc;
		}
		
		/// <summary>
		/// Accepts a file only if it has PlasmaPresetLibrary/Presets, overwrites the library file
		/// with it, and returns the presets re-read from the library path. Returns null for an
		/// unreadable or invalid file. A PresetLibrary-rooted file is already converted and saved
		/// to the library path inside ReadXmlFile, before this check.
		/// </summary>
		internal List<OxyPreset> ImportLibrary(string fileName)
		{
			try
			{
				bool readSucceeded;
				XDocument document = ReadXmlFile(fileName);
				if (document == null || document.Element("PlasmaPresetLibrary") == null || document.Element("PlasmaPresetLibrary").Element("Presets") == null)
				{
					return null;
				}
				SaveLibrary(document);
				// readSucceeded is not checked, so a failed re-read still returns its list,
				// possibly empty.
				return ReadDefinedPresets(out readSucceeded);
			}
			catch (Exception ex)
			{
				if (PMExceptionHandler.IsCritical(ex))
					throw;

				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, "");
			}

			return null;
		}
		
		/// <summary>
		/// Removes the first direct Preset child with a case-sensitive name match. Returns true
		/// even when nothing matched; false means a non-critical exception was logged.
		/// </summary>
		internal bool DeletePreset(OxyPreset preset)
		{
			bool result = true;
			try
			{
				XDocument xDoc = ReadXmlFile(LibraryFilePath);
				XElement xElement = (
					from p in xDoc.Element("PlasmaPresetLibrary").Element("Presets").Elements("Preset")
					where p.Attribute("Name").Value.Equals(preset.Metadata.Name)
					select p).FirstOrDefault();
				
				if (xElement != null)
				{
					xElement.Remove();
					SaveLibrary(xDoc);
				}
			}
			catch (Exception exc)
			{
				result = false;

				if(PMExceptionHandler.IsCritical(exc))
					throw;

				PMExceptionHandler.Log(exc, PMExceptionHandler.Level.Critical, "");
			}
			return result;
		}
		
		internal bool ExportLibrary(string fileName)
		{
			try
			{
				// FileMode.Create truncates the target before the library is read. If that read
				// fails, false is returned and an empty target file remains. Unlike the other
				// methods, critical exceptions are logged here instead of rethrown.
				using(FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
				{
					ReadXmlFile(LibraryFilePath).Save(fileStream);
				}
				return true;
			}
			catch (Exception exception)
			{
				PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Critical, "");
			}
			return false;
		}
		
		/// <summary>
		/// Overwrites the library file with the whole document under FileLock and creates the
		/// directory if needed.
		/// </summary>
		private void SaveLibrary(System.Xml.Linq.XDocument document)
		{
			// Monitor.Enter anstelle von lock und vollständig ausgeführtem try-finally in Verwendung von using und Dispose
			object lockTarget = FileLock;
            // The lock is released in finally only when Enter succeeded.
            bool lockWasTaken = false;
			
			try
			{
				System.Threading.Monitor.Enter(lockTarget, ref lockWasTaken);

				string directoryPath = System.IO.Path.GetDirectoryName(LibraryFilePath);

				if (System.IO.Directory.Exists(directoryPath) == false)
				{
					// GetDirectoryName returns null for a root path. The save is then skipped
					// without a log entry.
					if (directoryPath == null)
					{
						return;
					}
					System.IO.Directory.CreateDirectory(directoryPath);
				}
				// The existing file is truncated before the new content is written.
				using (FileStream fs = new FileStream(LibraryFilePath,
					FileMode.Create, FileAccess.Write))
				{
					document.Save(fs);
				}
			}
			finally
			{
				if (lockWasTaken)
				{
					System.Threading.Monitor.Exit(lockTarget);
				}
			}
		}
	}
}

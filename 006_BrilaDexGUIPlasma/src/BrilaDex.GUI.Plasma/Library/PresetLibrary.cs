/*
 * Stores cutting presets in an XML file under the user's local application data folder and
 * converts between that file and Preset objects. Every read goes through LoadDocument, which reads
 * the file under a lock and passes the result to MigrateDocument; every write goes through
 * SaveDocument, which overwrites the whole file under the same lock. Initialize is meant to run
 * first: it writes a default library from the factory's metric presets when no file can be read,
 * and otherwise adds any factory presets whose names are missing. Load, save, import, delete and
 * export each reload the whole document, match presets by their name attribute, and rewrite the
 * entire file for any change.
 */
namespace BrilaDex.GUI.Plasma.Library
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using BrilaDex.GUI.Constants;
    using BrilaDex.GUI.Plasma.Enumerations;
    using BrilaDex.GUI.Plasma.Models;
    using BrilaDex.GUI.Shared.Core;
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Helpers;

    internal partial class PresetLibrary
    {
        /// <summary>
        /// Serializes file access between LoadDocument and SaveDocument. The lock covers each
        /// single read or write of the file, not the span between a method's load and its later
        /// save, so two callers can still interleave whole load-change-save sequences.
        /// </summary>
        private readonly object syncRoot;

        /// <summary>
        /// Path of the library file. Every load and save uses it, except the source file read by
        /// ImportPresets and the target written by ExportPresets. SaveDocument writes to whatever
        /// value it holds at that moment.
        /// </summary>
        internal string FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Loads the whole document on every access. An IOException, such as a missing file, yields
        /// false, while an empty FilePath or an XML parse error throws out of the getter. Reading
        /// an old-layout file also migrates it and rewrites the file.
        /// </summary>
        internal bool LibraryExists
        {
            get
            {
                return this.LoadDocument(this.FilePath) != null;
            }
        }

        internal PresetLibrary()
        {
            this.syncRoot = new object();
            // Combines the local application data folder, the profile directory constant and the
            // library file name constant; the folder may not exist yet, and SaveDocument creates
            // it on first write.
            this.FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PMConstants.ProfileDirectory, PMConstants.ClientPlasmaPresetLibFileName);
        }

        /// <summary>
        /// Either creates the library or tops it up with missing factory presets. A non-critical
        /// failure is logged as fatal and swallowed, so the caller cannot tell whether anything was
        /// written; critical exceptions are rethrown.
        /// </summary>
        internal void Initialize()
        {
            try
            {
                // A null document means LoadDocument hit an IOException, typically because the
                // file does not exist yet. A file that exists but is not valid XML throws instead,
                // reaches the catch, and is neither replaced nor merged.
                if (this.LoadDocument(this.FilePath) == null)
                {
                    this.CreateDefaultLibrary();
                }
                else
                {
                    this.MergeMetricPresets();
                }
            }
            catch (Exception exception)
            {
                if (PMExceptionHandler.IsCritical(exception))
                {
                    throw;
                }
                PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Fatal, string.Empty);
            }
        }

        /// <summary>
        /// Builds one Preset per preset element, using a typed fallback for every missing or
        /// unparsable attribute. Success is true only when the root and collection elements exist
        /// and the loop finishes. If an exception is logged midway, the returned list holds the
        /// presets parsed before the failure and success is false.
        /// </summary>
        internal List<Preset> LoadPresets(out bool success)
        {
            List<Preset> list = new List<Preset>();
            try
            {
                XDocument document = this.LoadDocument(this.FilePath);
                // If LoadDocument returned null, this call throws a NullReferenceException; the
                // catch logs it, and the method returns an empty list with success false.
                if (document.Element(Text(18620)) != null)
                {
                    XElement root = document.Element(Text(18620));
                    XElement presetsElement = root == null ? null : root.Element(Text(18650));
                    if (presetsElement != null)
                    {
                        // Descendants matches preset elements at any depth below the collection
                        // element, whereas SavePreset and DeletePreset look only at its direct
                        // children.
                        foreach (XElement current in presetsElement.Descendants(Text(18686)))
                        {
                            PresetType presetType;
                            // Parsing ignores case, and a missing attribute becomes an empty
                            // string that fails to parse. Enum.TryParse also accepts a numeric
                            // string, so a value such as "7" succeeds even if no member has that
                            // value.
                            if (!Enum.TryParse<PresetType>(current.AttributeValueOrEmpty(Text(18704)), true, out presetType))
                            {
                                presetType = PresetType.Standard;
                            }
                            ConsumablesType consumablesType;
                            if (!Enum.TryParse<ConsumablesType>(current.AttributeValueOrEmpty(Text(18716)), true, out consumablesType))
                            {
                                // Falls back to the enum's zero value, the same result default
                                // gives for any enum.
                                consumablesType = default(ConsumablesType);
                            }
                            DistanceUnits distanceUnits;
                            if (!Enum.TryParse<DistanceUnits>(current.AttributeValueOrEmpty(Text(18750)), true, out distanceUnits))
                            {
                                distanceUnits = DistanceUnits.Metric_Millimeters;
                            }
                            CuttingTypeSet cuttingTypeSet;
                            if (!Enum.TryParse<CuttingTypeSet>(current.AttributeValueOrEmpty(Text(18780)), true, out cuttingTypeSet))
                            {
                                cuttingTypeSet = default(CuttingTypeSet);
                            }
                            // A missing name becomes an empty string. SavePreset and DeletePreset
                            // match on this value exactly, so an element stored with an empty name
                            // is found only by an empty name.
                            string name = current.AttributeValueOrEmpty(Text(18812));
                            string cuttingSystem = current.AttributeValueOrEmpty(Text(18824));
                            // The second argument is the fallback for a missing or unreadable
                            // value. Amperage and thickness use the shared PMConstants default,
                            // while the settings further down pass their own fallback.
                            double amperage = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(18866)), PMConstants.DoubleDefaultValue);
                            string material = current.AttributeValueOrEmpty(Text(18886));
                            double thickness = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(18906)), PMConstants.DoubleDefaultValue);
                            // SavePreset and CreatePresetElement write this attribute with
                            // bool.ToString, giving "True" or "False".
                            bool isDefaultSetup = HelperMethods.StringToBoolean(current.AttributeValueOrEmpty(Text(18928)));
                            DateTime created;
                            // Parses with the current culture, matching the DateTime.ToString used
                            // when saving, so a round trip works on the same culture. A missing or
                            // unreadable timestamp becomes DateTime.Now, which then changes on
                            // every load until the preset is saved again.
                            if (!DateTime.TryParse(current.AttributeValueOrEmpty(Text(18960)), out created))
                            {
                                created = DateTime.Now;
                            }
                            DateTime modified;
                            if (!DateTime.TryParse(current.AttributeValueOrEmpty(Text(18978)), out modified))
                            {
                                modified = DateTime.Now;
                            }
                            // The constructor takes eight values; Name, both timestamps and
                            // CuttingTypeSet are assigned afterwards through the initializer.
                            PresetMetadata metadata = new PresetMetadata(presetType, cuttingSystem, amperage, material, thickness, consumablesType, distanceUnits, isDefaultSetup)
                            {
                                Name = name,
                                Created = created,
                                Modified = modified,
                                CuttingTypeSet = cuttingTypeSet
                            };
                            // Most numeric settings fall back to 0.0. VoltageDivider falls back to
                            // 1.0 and ArcSlowdownPercent to 50.0, so an element written before
                            // those attributes existed still gets these values.
                            Preset item = new Preset(metadata)
                            {
                                CuttingFeed = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(18998)), 0.0),
                                ProbeStartHeight = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(6066)), 0.0),
                                ProbeFeed = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19018)), 0.0),
                                PierceHeight = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(6124)), 0.0),
                                PierceDelay = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(6152)), 0.0),
                                CuttingHeight = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(6178)), 0.0),
                                DurationArcTransfer = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19042)), 0.0),
                                RapidHeight = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19062)), 0.0),
                                ProbeRadius = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19088)), 0.0),
                                NozzleHeight = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19122)), 0.0),
                                VoltageDesired = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19144)), 0.0),
                                VoltageExcess = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19176)), 0.0),
                                VoltageDivider = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(6392)), 1.0),
                                RegulationDelay = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19224)), 0.0),
                                SmartBurnHeight = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19258)), 0.0),
                                RegulationSpeed = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19282)), 0.0),
                                RegulationSpeedMin = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(19302)), 0.0),
                                TubeDiameter = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(6566)), 0.0),
                                ArcSlowdownRadius = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(6594)), 0.0),
                                ArcSlowdownPercent = HelperMethods.GetDouble(current.AttributeValueOrEmpty(Text(6632)), 50.0)
                            };
                            list.Add(item);
                        }
                        // Success is set only after every element has been read, so a throw inside
                        // the loop leaves it false.
                        success = true;
                        return list;
                    }
                }
                // Reached when the root or collection element is missing. This is logged at
                // information level, not as an error, and the method returns an empty list with
                // success false.
                PMExceptionHandler.LogMessage(Text(19326), PMExceptionHandler.Level.Information, Text(19394));
            }
            catch (Exception exception)
            {
                if (PMExceptionHandler.IsCritical(exception))
                {
                    throw;
                }
                PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Fatal, string.Empty);
            }
            success = false;
            return list;
        }

        /// <summary>
        /// Replaces the entire library with the document at path rather than merging into it, then
        /// reloads it through LoadPresets. Returns null for a file without the root and collection
        /// elements, and after any logged non-critical exception. The success flag from LoadPresets
        /// is discarded, so a non-null result can still be an empty list.
        /// </summary>
        internal List<Preset> ImportPresets(string path)
        {
            bool success;
            List<Preset> result;
            try
            {
                // LoadDocument migrates an old-layout source, and that migration saves to
                // FilePath, so such a file is written over the library at this step.
                XDocument document = this.LoadDocument(path);
                if (document == null || document.Element(Text(18620)) == null || document.Element(Text(18620)).Element(Text(18650)) == null)
                {
                    return null;
                }
                // Overwrites the library file at FilePath with the imported document; the source
                // file at path is not modified.
                this.SaveDocument(document);
                result = this.LoadPresets(out success);
            }
            catch (Exception exception)
            {
                if (PMExceptionHandler.IsCritical(exception))
                {
                    throw;
                }
                PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Fatal, string.Empty);
                return null;
            }
            return result;
        }

        /// <summary>
        /// Updates the first preset element whose name matches, or appends a new one. The lookup
        /// key is oldName when given, otherwise the preset's current name. For example, (p, true,
        /// "A", "B") renames element A to B and writes p's values; with rename null and A present,
        /// the values are written but the name stays A; with A absent, p's own name becomes "B" and
        /// a new element is appended. Returns false after a logged exception.
        /// </summary>
        internal bool SavePreset(Preset preset, bool? rename = null, string oldName = null, string newName = null)
        {
            bool result;
            try
            {
                XDocument document = this.LoadDocument(this.FilePath);
                // When the collection element has no children, the code skips the lookup and goes
                // straight to the append at the end. On that path newName is not applied.
                if (document.Element(Text(18620)).Element(Text(18650)).HasElements)
                {
                    // Reads Attribute(...).Value without a null check, so a preset element without
                    // a name attribute throws, and the method returns false. Matching is ordinal
                    // and case-sensitive; when names repeat, only the first match is updated.
                    XElement element = document.Element(Text(18620)).Element(Text(18650)).Elements(Text(18686)).FirstOrDefault(e => e.Attribute(Text(18812)).Value.Equals(oldName ?? preset.Metadata.Name));
                    if (element == null)
                    {
                        // Only when no match was found does a non-blank newName replace the
                        // caller's preset name before the element is created. This changes the
                        // Preset object passed in.
                        if (!string.IsNullOrWhiteSpace(newName))
                        {
                            preset.Metadata.Name = newName;
                        }
                        document.Element(Text(18620)).Element(Text(18650)).Add(CreatePresetElement(preset));
                    }
                    else
                    {
                        // A rename happens only when rename is true and newName is not blank.
                        // Without it, the stored name stays unchanged even if preset.Metadata.Name
                        // differs.
                        if (rename.HasValue && rename.Value && !string.IsNullOrWhiteSpace(newName))
                        {
                            element.Attribute(Text(18812)).Value = newName;
                        }
                        // Every attribute follows the same pattern: overwrite it if present,
                        // otherwise add it. This lets elements from older files that lack some
                        // attributes gain them on their first save.
                        if (element.Attribute(Text(18704)) != null)
                        {
                            element.Attribute(Text(18704)).Value = preset.Metadata.PresetType.ToString();
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18704), preset.Metadata.PresetType.ToString()));
                        }
                        if (element.Attribute(Text(18886)) != null)
                        {
                            // Material must not be null here, because XAttribute rejects a null
                            // value both in the setter and in the constructor; a null ends in the
                            // catch and a false result.
                            element.Attribute(Text(18886)).Value = preset.Metadata.Material;
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18886), preset.Metadata.Material));
                        }
                        if (element.Attribute(Text(18824)) != null)
                        {
                            // Unlike CreatePresetElement, this path does not replace a null
                            // cutting system with a substitute, so the same null rule as Material
                            // applies.
                            element.Attribute(Text(18824)).Value = preset.Metadata.PlasmaCuttingSystem;
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18824), preset.Metadata.PlasmaCuttingSystem));
                        }
                        if (element.Attribute(Text(18866)) != null)
                        {
                            // XmlConvert writes culture-invariant text, so 2.5 is stored as "2.5"
                            // even where the decimal separator is a comma.
                            element.Attribute(Text(18866)).Value = XmlConvert.ToString(preset.Metadata.Amperage);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18866), XmlConvert.ToString(preset.Metadata.Amperage)));
                        }
                        if (element.Attribute(Text(18716)) != null)
                        {
                            element.Attribute(Text(18716)).Value = preset.Metadata.ConsumablesType.ToString();
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18716), preset.Metadata.ConsumablesType.ToString()));
                        }
                        if (element.Attribute(Text(18960)) != null)
                        {
                            // Written with the current culture's default format, which LoadPresets
                            // parses back with DateTime.TryParse.
                            element.Attribute(Text(18960)).Value = preset.Metadata.Created.ToString();
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18960), preset.Metadata.Created.ToString()));
                        }
                        if (element.Attribute(Text(18978)) != null)
                        {
                            element.Attribute(Text(18978)).Value = preset.Metadata.Modified.ToString();
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18978), preset.Metadata.Modified.ToString()));
                        }
                        if (element.Attribute(Text(18906)) != null)
                        {
                            element.Attribute(Text(18906)).Value = XmlConvert.ToString(preset.Metadata.Thickness);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18906), XmlConvert.ToString(preset.Metadata.Thickness)));
                        }
                        if (element.Attribute(Text(18750)) != null)
                        {
                            element.Attribute(Text(18750)).Value = preset.Metadata.DistanceUnits.ToString();
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18750), preset.Metadata.DistanceUnits.ToString()));
                        }
                        if (element.Attribute(Text(18928)) != null)
                        {
                            element.Attribute(Text(18928)).Value = preset.Metadata.IsDefaultSetup.ToString();
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18928), preset.Metadata.IsDefaultSetup.ToString()));
                        }
                        if (element.Attribute(Text(18780)) != null)
                        {
                            element.Attribute(Text(18780)).Value = preset.Metadata.CuttingTypeSet.ToString();
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(18780), preset.Metadata.CuttingTypeSet.ToString()));
                        }
                        if (element.Attribute(Text(18998)) != null)
                        {
                            element.Attribute(Text(18998)).Value = XmlConvert.ToString(preset.CuttingFeed);
                        }
                        else
                        {
                            // The add path passes the double itself; XAttribute formats doubles
                            // with XmlConvert, so both paths store the same invariant text.
                            element.Add(new XAttribute(Text(18998), preset.CuttingFeed));
                        }
                        if (element.Attribute(Text(6066)) != null)
                        {
                            element.Attribute(Text(6066)).Value = XmlConvert.ToString(preset.ProbeStartHeight);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(6066), preset.ProbeStartHeight));
                        }
                        if (element.Attribute(Text(19018)) != null)
                        {
                            element.Attribute(Text(19018)).Value = XmlConvert.ToString(preset.ProbeFeed);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19018), preset.ProbeFeed));
                        }
                        if (element.Attribute(Text(6124)) != null)
                        {
                            element.Attribute(Text(6124)).Value = XmlConvert.ToString(preset.PierceHeight);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(6124), preset.PierceHeight));
                        }
                        if (element.Attribute(Text(6152)) != null)
                        {
                            element.Attribute(Text(6152)).Value = XmlConvert.ToString(preset.PierceDelay);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(6152), preset.PierceDelay));
                        }
                        if (element.Attribute(Text(6178)) != null)
                        {
                            element.Attribute(Text(6178)).Value = XmlConvert.ToString(preset.CuttingHeight);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(6178), preset.CuttingHeight));
                        }
                        if (element.Attribute(Text(19042)) != null)
                        {
                            element.Attribute(Text(19042)).Value = XmlConvert.ToString(preset.DurationArcTransfer);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19042), preset.DurationArcTransfer));
                        }
                        if (element.Attribute(Text(19062)) != null)
                        {
                            element.Attribute(Text(19062)).Value = XmlConvert.ToString(preset.RapidHeight);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19062), preset.RapidHeight));
                        }
                        if (element.Attribute(Text(19088)) != null)
                        {
                            element.Attribute(Text(19088)).Value = XmlConvert.ToString(preset.ProbeRadius);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19088), preset.ProbeRadius));
                        }
                        if (element.Attribute(Text(19122)) != null)
                        {
                            element.Attribute(Text(19122)).Value = XmlConvert.ToString(preset.NozzleHeight);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19122), preset.NozzleHeight));
                        }
                        if (element.Attribute(Text(19144)) != null)
                        {
                            element.Attribute(Text(19144)).Value = XmlConvert.ToString(preset.VoltageDesired);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19144), preset.VoltageDesired));
                        }
                        if (element.Attribute(Text(19176)) != null)
                        {
                            element.Attribute(Text(19176)).Value = XmlConvert.ToString(preset.VoltageExcess);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19176), preset.VoltageExcess));
                        }
                        if (element.Attribute(Text(6392)) != null)
                        {
                            element.Attribute(Text(6392)).Value = XmlConvert.ToString(preset.VoltageDivider);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(6392), preset.VoltageDivider));
                        }
                        if (element.Attribute(Text(19224)) != null)
                        {
                            element.Attribute(Text(19224)).Value = XmlConvert.ToString(preset.RegulationDelay);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19224), preset.RegulationDelay));
                        }
                        if (element.Attribute(Text(19258)) != null)
                        {
                            element.Attribute(Text(19258)).Value = XmlConvert.ToString(preset.SmartBurnHeight);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19258), preset.SmartBurnHeight));
                        }
                        if (element.Attribute(Text(19282)) != null)
                        {
                            element.Attribute(Text(19282)).Value = XmlConvert.ToString(preset.RegulationSpeed);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19282), preset.RegulationSpeed));
                        }
                        if (element.Attribute(Text(19302)) != null)
                        {
                            element.Attribute(Text(19302)).Value = XmlConvert.ToString(preset.RegulationSpeedMin);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(19302), preset.RegulationSpeedMin));
                        }
                        if (element.Attribute(Text(6566)) != null)
                        {
                            element.Attribute(Text(6566)).Value = XmlConvert.ToString(preset.TubeDiameter);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(6566), preset.TubeDiameter));
                        }
                        if (element.Attribute(Text(6594)) != null)
                        {
                            element.Attribute(Text(6594)).Value = XmlConvert.ToString(preset.ArcSlowdownRadius);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(6594), preset.ArcSlowdownRadius));
                        }
                        if (element.Attribute(Text(6632)) != null)
                        {
                            element.Attribute(Text(6632)).Value = XmlConvert.ToString(preset.ArcSlowdownPercent);
                        }
                        else
                        {
                            element.Add(new XAttribute(Text(6632), preset.ArcSlowdownPercent));
                        }
                    }
                }
                else
                {
                    // An empty collection means there is nothing to match, so the preset is
                    // appended as is, with its current name.
                    document.Element(Text(18620)).Element(Text(18650)).Add(CreatePresetElement(preset));
                }
                // Writes the whole document back, including all unchanged presets.
                this.SaveDocument(document);
                result = true;
            }
            catch (Exception exception)
            {
                if (PMExceptionHandler.IsCritical(exception))
                {
                    throw;
                }
                PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Fatal, string.Empty);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Removes the first direct child preset element whose name equals the preset's name,
        /// comparing ordinally and case-sensitively. If nothing matches, the file is not rewritten
        /// and the result is still true; false comes only after a logged exception.
        /// </summary>
        internal bool DeletePreset(Preset preset)
        {
            bool result = true;
            try
            {
                XDocument document = this.LoadDocument(this.FilePath);
                XElement element = document.Element(Text(18620)).Element(Text(18650)).Elements(Text(18686)).FirstOrDefault(e => e.Attribute(Text(18812)).Value.Equals(preset.Metadata.Name));
                if (element != null)
                {
                    element.Remove();
                    this.SaveDocument(document);
                }
            }
            catch (Exception exception)
            {
                result = false;
                if (PMExceptionHandler.IsCritical(exception))
                {
                    throw;
                }
                PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Fatal, string.Empty);
            }
            return result;
        }

        /// <summary>
        /// Copies the library, as loaded and possibly migrated, to path. All exceptions are logged
        /// and turned into false, and none is rethrown, unlike the other methods.
        /// </summary>
        internal bool ExportPresets(string path)
        {
            bool result;
            try
            {
                // FileMode.Create truncates or creates the target before the library is loaded. If
                // loading then fails, the target is left as an empty file.
                using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    this.LoadDocument(this.FilePath).Save(fileStream);
                }
                result = true;
            }
            catch (Exception exception)
            {
                PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Fatal, string.Empty);
                return false;
            }
            return result;
        }

        /// <summary>
        /// Takes object so the method group also converts to Func&lt;Preset, XElement&gt; in
        /// MergeMetricPresets; a non-Preset argument throws InvalidCastException. Attribute names
        /// come from the same string ids that LoadPresets and SavePreset use, and they must stay
        /// identical for values to round-trip.
        /// </summary>
        private static XElement CreatePresetElement(object value)
        {
            Preset preset = (Preset)value;
            object elementName = Text(18686);
            // One slot per stored attribute, numbered 0 to 31. Adding a setting means enlarging
            // this array and adding the same attribute in SavePreset and LoadPresets.
            object[] attributes = new object[32];
            // A null name is stored as an empty string, which LoadPresets reads back unchanged.
            attributes[0] = new XAttribute(Text(18812), preset.Metadata.Name ?? string.Empty);
            attributes[1] = new XAttribute(Text(18704), preset.Metadata.PresetType.ToString());
            attributes[2] = new XAttribute(Text(18866), XmlConvert.ToString(preset.Metadata.Amperage));
            attributes[3] = new XAttribute(Text(18716), preset.Metadata.ConsumablesType.ToString());
            attributes[4] = new XAttribute(Text(18780), preset.Metadata.CuttingTypeSet.ToString());
            attributes[5] = new XAttribute(Text(18750), preset.Metadata.DistanceUnits.ToString());
            attributes[6] = new XAttribute(Text(18928), preset.Metadata.IsDefaultSetup.ToString());
            attributes[7] = new XAttribute(Text(18906), XmlConvert.ToString(preset.Metadata.Thickness));
            // Material has no substitute for null, and XAttribute throws on a null value, so the
            // preset must carry a material.
            attributes[8] = new XAttribute(Text(18886), preset.Metadata.Material);
            object cuttingSystem = preset.Metadata.PlasmaCuttingSystem;
            if (cuttingSystem == null)
            {
                // A missing cutting system is stored as the name of PlasmaCuttingSystem.Other, so
                // LoadPresets always finds a non-empty value for elements built here.
                cuttingSystem = PlasmaCuttingSystem.Other.ToString();
            }
            attributes[9] = new XAttribute(Text(18824), cuttingSystem);
            attributes[10] = new XAttribute(Text(18960), preset.Metadata.Created.ToString());
            attributes[11] = new XAttribute(Text(18978), preset.Metadata.Modified.ToString());
            attributes[12] = new XAttribute(Text(18998), preset.CuttingFeed);
            attributes[13] = new XAttribute(Text(6066), preset.ProbeStartHeight);
            attributes[14] = new XAttribute(Text(19018), preset.ProbeFeed);
            attributes[15] = new XAttribute(Text(6124), preset.PierceHeight);
            attributes[16] = new XAttribute(Text(6152), preset.PierceDelay);
            attributes[17] = new XAttribute(Text(6178), preset.CuttingHeight);
            attributes[18] = new XAttribute(Text(19042), preset.DurationArcTransfer);
            attributes[19] = new XAttribute(Text(19062), preset.RapidHeight);
            attributes[20] = new XAttribute(Text(19088), preset.ProbeRadius);
            attributes[21] = new XAttribute(Text(19122), preset.NozzleHeight);
            attributes[22] = new XAttribute(Text(19144), preset.VoltageDesired);
            attributes[23] = new XAttribute(Text(19176), preset.VoltageExcess);
            attributes[24] = new XAttribute(Text(6392), preset.VoltageDivider);
            attributes[25] = new XAttribute(Text(19224), preset.RegulationDelay);
            attributes[26] = new XAttribute(Text(19258), preset.SmartBurnHeight);
            attributes[27] = new XAttribute(Text(19282), preset.RegulationSpeed);
            attributes[28] = new XAttribute(Text(19302), preset.RegulationSpeedMin);
            attributes[29] = new XAttribute(Text(6566), preset.TubeDiameter);
            attributes[30] = new XAttribute(Text(6594), preset.ArcSlowdownRadius);
            attributes[31] = new XAttribute(Text(6632), preset.ArcSlowdownPercent);
            return new XElement((string)elementName, attributes);
        }

        /// <summary>
        /// Throws ArgumentException for a null or empty path, before the try block. An IOException,
        /// which includes a missing file or directory, is logged at information level and yields
        /// null. Any other failure, such as malformed XML or denied access, propagates to the
        /// caller.
        /// </summary>
        private XDocument LoadDocument(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException(string.Format(Text(19444), Text(19492)));
            }
            XDocument document;
            XDocument result;
            try
            {
                // Holding the lock keeps this read from overlapping a SaveDocument call that is
                // truncating and rewriting the same file.
                lock (this.syncRoot)
                {
                    using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    using (XmlReader reader = XmlReader.Create(fileStream, CreateReaderSettings()))
                    {
                        document = XDocument.Load(reader);
                    }
                }
                // Migration runs after the lock is released; its own SaveDocument call takes the
                // lock again.
                result = this.MigrateDocument(document);
            }
            catch (IOException exception)
            {
                PMExceptionHandler.LogMessage(string.Format(Text(19512), exception.Message), PMExceptionHandler.Level.Information, Text(19584));
                return null;
            }
            return result;
        }

        /// <summary>
        /// DTDs are skipped and, with no resolver, no external resource is fetched while parsing.
        /// Whitespace-only text is dropped, so XDocument.Save re-indents the file on the next
        /// write.
        /// </summary>
        private static XmlReaderSettings CreateReaderSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            settings.IgnoreWhitespace = true;
            return settings;
        }

        /// <summary>
        /// Writes a new library from the factory's metric presets: a root element holding the
        /// collection element with one child per preset, followed by an empty sibling element. The
        /// preset count and the target path are logged at warning level before and after the write.
        /// </summary>
        private void CreateDefaultLibrary()
        {
            List<Preset> presets = PresetFactory.Instance.GetPresetForMetric();
            PMExceptionHandler.LogMessage(string.Format(Text(19620), presets.Count), PMExceptionHandler.Level.Warning, Text(19584));
            // A null standalone value leaves that part out of the XML declaration.
            XDocument document = new XDocument(new XDeclaration(Text(19728), Text(19738), null), new object[]
            {
                new XElement(Text(18620), new object[]
                {
                    new XElement(Text(18650), presets.Select(preset => CreatePresetElement(preset))),
                    new XElement(Text(19754))
                })
            });
            this.SaveDocument(document);
            PMExceptionHandler.LogMessage(string.Format(Text(19792), this.FilePath), PMExceptionHandler.Level.Warning, Text(19584));
        }

        /// <summary>
        /// Creates the target folder if needed, then overwrites the file completely with
        /// FileMode.Create. The folder check and the write both run under the lock that
        /// LoadDocument also takes.
        /// </summary>
        private void SaveDocument(XDocument document)
        {
            lock (this.syncRoot)
            {
                // Directory.Exists returns false for a null path, so a FilePath without a
                // directory part reaches the null check below and the method returns without
                // writing anything.
                if (!Directory.Exists(Path.GetDirectoryName(this.FilePath)))
                {
                    string directory = Path.GetDirectoryName(this.FilePath);
                    if (directory == null)
                    {
                        return;
                    }
                    Directory.CreateDirectory(directory);
                }
                using (FileStream fileStream = new FileStream(this.FilePath, FileMode.Create, FileAccess.Write))
                {
                    document.Save(fileStream);
                }
            }
        }

        /// <summary>
        /// Appends each factory metric preset whose name appears nowhere under the collection
        /// element. Stored presets with the same name are left as they are, not overwritten. The
        /// file is rewritten even when nothing was added. If the root or collection element is
        /// missing, the first lookup throws and Initialize logs the exception.
        /// </summary>
        private void MergeMetricPresets()
        {
            List<Preset> presets = PresetFactory.Instance.GetPresetForMetric();
            PMExceptionHandler.LogMessage(string.Format(Text(19870), presets.Count), PMExceptionHandler.Level.Warning, Text(19584));
            XDocument document = this.LoadDocument(this.FilePath);
            if (document.Element(Text(18620)).Element(Text(18650)).HasElements)
            {
                foreach (Preset preset in presets)
                {
                    // Copies the loop variable into a local so the lambda below captures this
                    // iteration's preset.
                    Preset current = preset;
                    // AttributeValueOrEmpty turns a missing name into an empty string, so nameless
                    // elements cannot throw here. For example, with factory presets A, B and C and
                    // a stored B, only A and C are appended, after the existing elements.
                    if (document.Element(Text(18620)).Element(Text(18650)).Descendants().Any(e => e.AttributeValueOrEmpty(Text(18812)).Equals(current.Metadata.Name)))
                    {
                        continue;
                    }
                    XElement root = document.Element(Text(18620));
                    if (root != null)
                    {
                        XElement presetsElement = root.Element(Text(18650));
                        if (presetsElement != null)
                        {
                            presetsElement.Add(CreatePresetElement(current));
                        }
                    }
                }
            }
            else
            {
                XElement root = document.Element(Text(18620));
                if (root != null)
                {
                    XElement presetsElement = root.Element(Text(18650));
                    if (presetsElement != null)
                    {
                        // The collection is empty, so all factory presets are added without any
                        // name checks.
                        presetsElement.Add(presets.Select(new Func<Preset, XElement>(CreatePresetElement)));
                    }
                }
            }
            this.SaveDocument(document);
            PMExceptionHandler.LogMessage(string.Format(Text(19792), this.FilePath), PMExceptionHandler.Level.Warning, Text(19584));
        }

        /// <summary>
        /// Converts the old layout, where the collection element is itself the document's root,
        /// into the current layout: a root element wrapping the collection plus an empty sibling
        /// element. The result is saved to FilePath. A failure is logged and the document is still
        /// returned, possibly half converted.
        /// </summary>
        private XDocument MigrateDocument(XDocument document)
        {
            try
            {
                XElement presetsElement = document.Element(Text(18650));
                if (presetsElement != null)
                {
                    PMExceptionHandler.LogMessage(Text(19978), PMExceptionHandler.Level.Warning, string.Empty);
                    XElement oldElement = document.Element(Text(18650));
                    if (oldElement != null)
                    {
                        // An XDocument can have only one root element, so the old root must be
                        // detached before the new one is added. Once detached, it has no parent
                        // and is moved under the new root rather than cloned.
                        oldElement.Remove();
                    }
                    document.Add(new XElement(Text(18620), new object[]
                    {
                        presetsElement,
                        new XElement(Text(19754))
                    }));
                    // SaveDocument always writes to FilePath, so a document loaded from any other
                    // path, as in ImportPresets, is written to the library file here.
                    this.SaveDocument(document);
                }
            }
            catch (Exception exception)
            {
                PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Fatal, Text(20060));
            }
            return document;
        }

        /// <summary>
        /// Every element name, attribute name and log message comes from the shared string table by
        /// numeric id. A given attribute must use the same id wherever it is read or written.
        /// </summary>
        private static string Text(int id)
        {
            return StringTable.Instance.GetString(id);
        }
    }
}

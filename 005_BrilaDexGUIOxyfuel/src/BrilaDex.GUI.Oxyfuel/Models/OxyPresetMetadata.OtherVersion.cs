/*
 * Declares a metadata entity on ObservableEntity holding a name, last-modified time, distance
 * units and an OxyPreset reference as plain auto-properties.
 */
using System;
using GalaSoft.MvvmLight;
using System.Xml.Serialization;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Oxyfuel.Models
{
    public class OxyPresetMetadata: ObservableEntity
    {
        public string Name { get; set; }
        public DateTime LastModifiedOn { get; set; }
        public DistanceUnits DistanceUnits { get; set; }
        public OxyPreset OxyPreset { get; set; }
    }
}

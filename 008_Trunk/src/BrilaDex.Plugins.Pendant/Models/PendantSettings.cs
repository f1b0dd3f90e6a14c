using System.Collections.Generic;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.Plugins.Pendant.Abstract;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// The profiles of the plug-in.
    /// </summary>
    public class InputSettings : IDeepClonable<InputSettings>
    {
        public List<IPendantProfile> Profiles { get; set; } = new List<IPendantProfile>();

        public InputSettings DeepClone()
        {
            var clone = new InputSettings();
            foreach (var profile in Profiles)
            {
                clone.Profiles.Add(CloneProfile(profile));
            }
            return clone;
        }

        private static IPendantProfile CloneProfile(IPendantProfile profile)
        {
            switch (profile)
            {
                case XInputProfile p: return p.DeepCloneWithNewId(p.Id);
                case ObneVikProfile p: return p.DeepCloneWithNewId(p.Id);
                case Whb04LPendantProfile p: return p.DeepCloneWithNewId(p.Id);
                case Whb04BPendantProfile p: return p.DeepCloneWithNewId(p.Id);
                default: return profile;
            }
        }
    }

    /// <summary>
    /// The device chosen last and the profile used last with each module.
    /// </summary>
    public class SystemSettings : IDeepClonable<SystemSettings>
    {
        public PendantDevice LastKnownDevice { get; set; } = new PendantDevice();
        public Dictionary<ModuleType, int> LastUsedProfiles { get; set; } = new Dictionary<ModuleType, int>();

        public SystemSettings DeepClone()
        {
            return new SystemSettings
            {
                LastKnownDevice = LastKnownDevice.DeepClone(),
                LastUsedProfiles = new Dictionary<ModuleType, int>(LastUsedProfiles)
            };
        }
    }
}

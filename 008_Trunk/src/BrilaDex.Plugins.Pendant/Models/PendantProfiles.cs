using System.Collections.Generic;
using System.Linq;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.Plugins.Pendant.Abstract;
using GalaSoft.MvvmLight;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// What every profile has: its id, name, device type, the modules it serves and the device models it suits.
    /// </summary>
    public abstract class PendantProfile : ObservableObject, IPendantProfile
    {
        private string _name;

        public int Id { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public PendantInputType DeviceType { get; set; }
        public ModuleType SupportedModules { get; set; }
        public List<DeviceID> DevicesSupported { get; set; } = new List<DeviceID>();

        /// <summary>
        /// For the settings file's serializer.
        /// </summary>
        public PendantProfile()
        {
        }

        protected PendantProfile(int id, ModuleType supportedModules, PendantInputType deviceType)
        {
            Id = id;
            SupportedModules = supportedModules;
            DeviceType = deviceType;
        }

        protected void CopyTo(PendantProfile profile)
        {
            profile.Name = Name;
            profile.DevicesSupported = DevicesSupported.Select(d => new DeviceID(d.VendorID, d.ProductID)).ToList();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The "no profile" entry of the profile list.
    /// </summary>
    public class GenericProfile : PendantProfile
    {
        public GenericProfile()
            : this(-1, ModuleType.Unkown, PendantInputType.Unknown)
        {
        }

        public GenericProfile(int id, ModuleType supportedModules, PendantInputType deviceType)
            : base(id, supportedModules, deviceType)
        {
        }
    }

    /// <summary>
    /// Gamepad profile: modifier buttons, button combinations and sticks with their fine-jog rates.
    /// </summary>
    public class XInputProfile : PendantProfile
    {
        public List<ModifierMapping> Modifiers { get; set; } = new List<ModifierMapping>();
        public List<ButtonShortcut> ButtonShortcuts { get; set; } = new List<ButtonShortcut>();
        public List<AxisShortcutRates> AxisShortcuts { get; set; } = new List<AxisShortcutRates>();

        public XInputProfile()
            : this(-1, ModuleType.Unkown, PendantInputType.XInput)
        {
        }

        public XInputProfile(int id, ModuleType supportedModules, PendantInputType deviceType)
            : base(id, supportedModules, deviceType)
        {
        }

        public XInputProfile DeepCloneWithNewId(int id)
        {
            var profile = new XInputProfile(id, SupportedModules, DeviceType)
            {
                Modifiers = Modifiers.Select(m => m.DeepClone()).ToList(),
                ButtonShortcuts = ButtonShortcuts.Select(s => s.DeepClone()).ToList(),
                AxisShortcuts = AxisShortcuts.Select(s => s.DeepClone()).ToList()
            };
            CopyTo(profile);
            return profile;
        }
    }

    /// <summary>
    /// ObneVik (PLCM-R1) profile: its function keys and the axis selector and FRO potentiometer with their ranges.
    /// </summary>
    public class ObneVikProfile : PendantProfile
    {
        public List<ButtonShortcut> ButtonShortcuts { get; set; } = new List<ButtonShortcut>();
        public List<AxisShortcutMinMax> AxisShortcuts { get; set; } = new List<AxisShortcutMinMax>();

        public ObneVikProfile()
            : this(-1, ModuleType.Unkown, PendantInputType.ObneVik)
        {
        }

        public ObneVikProfile(int id, ModuleType supportedModules, PendantInputType deviceType)
            : base(id, supportedModules, deviceType)
        {
        }

        public ObneVikProfile DeepCloneWithNewId(int id)
        {
            var profile = new ObneVikProfile(id, SupportedModules, DeviceType)
            {
                ButtonShortcuts = ButtonShortcuts.Select(s => s.DeepClone()).ToList(),
                AxisShortcuts = AxisShortcuts.Select(s => s.DeepClone()).ToList()
            };
            CopyTo(profile);
            return profile;
        }
    }

    /// <summary>
    /// WHB04-L profile: keys, axis switch positions and the wheel counts that make full speed.
    /// </summary>
    public class Whb04LPendantProfile : PendantProfile
    {
        public List<ButtonShortcut> ButtonShortcuts { get; set; } = new List<ButtonShortcut>();
        public List<AxisShortcutMinMax> AxisShortcuts { get; set; } = new List<AxisShortcutMinMax>();
        public double EncoderFullSpeedValue { get; set; } = 20;

        public Whb04LPendantProfile()
            : this(-1, ModuleType.Unkown, PendantInputType.WHB04LPendant)
        {
        }

        public Whb04LPendantProfile(int id, ModuleType supportedModules, PendantInputType deviceType)
            : base(id, supportedModules, deviceType)
        {
        }

        public Whb04LPendantProfile DeepCloneWithNewId(int id)
        {
            var profile = new Whb04LPendantProfile(id, SupportedModules, DeviceType)
            {
                ButtonShortcuts = ButtonShortcuts.Select(s => s.DeepClone()).ToList(),
                AxisShortcuts = AxisShortcuts.Select(s => s.DeepClone()).ToList(),
                EncoderFullSpeedValue = EncoderFullSpeedValue
            };
            CopyTo(profile);
            return profile;
        }
    }

    /// <summary>
    /// WHB04B profile: the Fn key as modifier, keys (plain and with Fn), both knobs' positions and the wheel's full speed.
    /// </summary>
    public class Whb04BPendantProfile : PendantProfile
    {
        public List<ModifierMapping> Modifiers { get; set; } = new List<ModifierMapping>();
        public List<ButtonShortcut> ButtonShortcuts { get; set; } = new List<ButtonShortcut>();
        public List<AxisShortcutMinMax> AxisShortcuts { get; set; } = new List<AxisShortcutMinMax>();
        public double EncoderFullSpeedValue { get; set; } = 20;

        public Whb04BPendantProfile()
            : this(-1, ModuleType.Unkown, PendantInputType.WHB04BPendant)
        {
        }

        public Whb04BPendantProfile(int id, ModuleType supportedModules, PendantInputType deviceType)
            : base(id, supportedModules, deviceType)
        {
        }

        public Whb04BPendantProfile DeepCloneWithNewId(int id)
        {
            var profile = new Whb04BPendantProfile(id, SupportedModules, DeviceType)
            {
                Modifiers = Modifiers.Select(m => m.DeepClone()).ToList(),
                ButtonShortcuts = ButtonShortcuts.Select(s => s.DeepClone()).ToList(),
                AxisShortcuts = AxisShortcuts.Select(s => s.DeepClone()).ToList(),
                EncoderFullSpeedValue = EncoderFullSpeedValue
            };
            CopyTo(profile);
            return profile;
        }
    }
}

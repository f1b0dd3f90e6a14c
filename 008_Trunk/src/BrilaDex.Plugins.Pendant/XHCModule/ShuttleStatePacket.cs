/*
 * Defines pendant input snapshots: a base packet carrying only the device model, and one subclass
 * per model holding button, switch and signed encoder readings. Each subclass sets DeviceModel in
 * its constructor, so a consumer can branch on that field before casting. Fields have getters
 * only, so a packet cannot change after it is built. Equality rests entirely on hash codes: two
 * packets of the same type count as equal when their GetHashCode results match.
 */
using System;

namespace BrilaDex.Plugins.Pendant.XHCModule
{
    /// <summary>
    /// DeviceModel is a public field that keeps its default value unless a subclass constructor
    /// assigns it.
    /// </summary>
    public class ShuttleStatePacket
    {
        public XHCDevices DeviceModel;
    }

    public class WHB04LStatePacket : ShuttleStatePacket, System.IEquatable<WHB04LStatePacket>
    {
        WHBPendantControl                 _firstButton;
        WHBPendantControl                 _secondButton;
        WHBPendantControl                 _switchPosition;
        sbyte                             _encoderVelocity;

        public sbyte EncoderVelocity { get { return _encoderVelocity; } }
        public WHBPendantControl SwitchPosition { get { return _switchPosition; } }
        public WHBPendantControl SecondButton { get { return _secondButton; } }
        public WHBPendantControl FirstButton { get { return _firstButton; } }

        /// <summary>
        /// Every argument is optional, defaulting to None and 0, so a parameterless call yields a
        /// packet with every control at None and zero velocity.
        /// </summary>
        public WHB04LStatePacket(WHBPendantControl firstButton = WHBPendantControl.None, WHBPendantControl secondButton = WHBPendantControl.None, WHBPendantControl switchPosition = WHBPendantControl.None, sbyte encoderVelocity = 0)
        {
            _firstButton = firstButton;
            _secondButton = secondButton;
            _switchPosition = switchPosition;
            _encoderVelocity = encoderVelocity;

            DeviceModel = XHCDevices.WHB04L;

        }

        /// <summary>
        /// FNV-style mix: the seed is the FNV offset basis already multiplied by the FNV prime
        /// inside unchecked. Each field's hash is then XORed in, and the running value is
        /// multiplied by 16777619, wrapping on overflow. Fields enter at different steps, so the
        /// same values in swapped slots usually hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return ((((unchecked((int)2166136261 * 16777619) ^ _firstButton.GetHashCode()) * 16777619)
                ^ _secondButton.GetHashCode()) * 16777619
                ^ _switchPosition.GetHashCode()) * 16777619
                ^ _encoderVelocity.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is WHB04LStatePacket && Equals((WHB04LStatePacket)obj);
        }

        /// <summary>
        /// Compares only hash codes, so equality depends on GetHashCode mixing in every field; any
        /// field added to the class must be added there too.
        /// </summary>
        public bool Equals(WHB04LStatePacket device)
        {
            return GetHashCode().Equals(device.GetHashCode());
        }

        
    }

    public class WHB04BStatePacket : ShuttleStatePacket, System.IEquatable<WHB04BStatePacket>
    {
        WHB04BPendantControl                  _firstButton;
        WHB04BPendantControl                  _secondButton;
        
        WHB04BSwitchControl                    _axisSwitchPosition;
        WHB04BSwitchControl                    _jogModeSwitchPosition;

        sbyte                              _encoderVelocity;

        public WHB04BPendantControl FirstButton { get { return _firstButton; } }
        public WHB04BPendantControl SecondButton { get { return _secondButton; } }
        public sbyte EncoderVelocity { get { return _encoderVelocity; } }
        public WHB04BSwitchControl AxisSwitchPosition { get { return _axisSwitchPosition; } }
        public WHB04BSwitchControl JogModeSwitchPosition { get { return _jogModeSwitchPosition; } }

        /// <summary>
        /// Takes the jog-mode switch before the axis switch, the reverse of the field and hash
        /// order, so named arguments keep the two from being swapped.
        /// </summary>
        public WHB04BStatePacket(WHB04BPendantControl firstButton = WHB04BPendantControl.None, 
                                 WHB04BPendantControl secondButton = WHB04BPendantControl.None, 
                                 WHB04BSwitchControl jogModeSwitchPosition = WHB04BSwitchControl.Unknown,
                                 WHB04BSwitchControl axisSwitchPosition = WHB04BSwitchControl.Unknown,
                                 sbyte encoderVelocity = 0)
        {
            _firstButton = firstButton;
            _secondButton = secondButton;
            _axisSwitchPosition = axisSwitchPosition;
            _jogModeSwitchPosition = jogModeSwitchPosition;
            _encoderVelocity = encoderVelocity;

            DeviceModel = XHCDevices.WHB04B;
        }

        /// <summary>
        /// Uses the same scheme as the WHB04L packet with one extra step, mixing the axis switch
        /// and then the jog-mode switch before the encoder velocity.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((unchecked((int)2166136261 * 16777619) ^ _firstButton.GetHashCode()) * 16777619)
                ^ _secondButton.GetHashCode()) * 16777619
                ^ _axisSwitchPosition.GetHashCode()) * 16777619
                ^ _jogModeSwitchPosition.GetHashCode()) * 16777619
                ^ _encoderVelocity.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is WHB04BStatePacket && Equals((WHB04BStatePacket)obj);
        }

        public bool Equals(WHB04BStatePacket device)
        {
            return GetHashCode().Equals(device.GetHashCode());
        }
    }
}

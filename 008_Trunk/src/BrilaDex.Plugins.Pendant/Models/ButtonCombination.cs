using System;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// A pendant button together with its modifiers. Equality is decided only by GetHashCode, so
    /// any change to the hash also changes which combinations count as equal.
    /// </summary>
    public class ButtonCombination : IEquatable<ButtonCombination>
    {
        /// <summary>
        /// Stores the pendant control for this
        /// button combo.
        /// </summary>
        private PendantControl _button;
        /// <summary>
        /// Stores the modifier buttons.
        /// </summary>
        private ModifierButtons _modifiers;
        /// <summary>
        /// Returns and sets the modifier buttons.
        /// </summary>
        public ModifierButtons Modifiers { get { return _modifiers; } set { _modifiers = value; } }
        /// <summary>
        /// Returns and sets the pendant control.
        /// </summary>
        public PendantControl Button { get { return _button; } set { _button = value; } }

        /// <summary>
        /// All args constructor.
        /// </summary>
        /// <param name="button">Pendant control to use for this ButtonCombination.</param>
        /// <param name="modifiers">Modifiers to use for this ButtonCombination.</param>
        public ButtonCombination(PendantControl button, ModifierButtons modifiers)
        {
            _button = button;
            _modifiers = modifiers;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ButtonCombination()
        {
            // No button and no modifiers.
            _button = PendantControl.None;
            _modifiers = ModifierButtons.None;
        }

        /// <summary>
        /// Override get hash code method.
        /// Using the FNV hash algorithm.
        /// 
        /// http://stackoverflow.com/a/720282
        /// </summary>
        public override int GetHashCode()
        {
            // Lets the multiplications wrap on overflow instead of throwing. The offset basis is
            // above int.MaxValue, so its constant cast compiles only here.
            unchecked
            {
                int prime = 16777619;
                int hash = (int)2166136261;
                // Button is mixed in before modifiers. Changing this order changes every hash
                // value, and with it equality.
                hash = (hash * prime) ^ _button.GetHashCode();
                hash = (hash * prime) ^ _modifiers.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Checks for equality by comparing the objects against their hashcode's.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Returns false for null and for objects of any other type.
            return obj is ButtonCombination && this.Equals((ButtonCombination)obj);
        }

        /// <summary>
        /// Checks for equality by comparing our button's hashcode against given button's.
        /// </summary>
        public bool Equals(ButtonCombination device)
        {
            // Two combinations are equal when their hash codes match. device must not be null.
            return GetHashCode().Equals(device.GetHashCode());
        }
    }
}

using BrilaDex.GUI.Shared.Abstract;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// Holds the input and system settings. DeepClone copies both, so edits to a copy never reach
    /// the original.
    /// </summary>
    public class PendantConfig : IDeepClonable<PendantConfig>
    {
        /// <summary>
        /// Stores the input settings for this entity.
        /// </summary>
        private InputSettings _input;
        /// <summary>
        /// Stores the system settings for this pendant.
        /// </summary>
        private SystemSettings _system;
        /// <summary>
        /// Inside this class the simple name System resolves to this property, so references to the
        /// System namespace here need global::.
        /// </summary>
        public SystemSettings System { get { return _system; } set { _system = value; } }
        /// <summary>
        /// Returns and sets the input settings.
        /// </summary>
        public InputSettings Input { get { return _input; } set { _input = value; } }

        /// <summary>
        /// Default constructor for the pendant
        /// config class.
        /// </summary>
        public PendantConfig()
        {
            _input = new InputSettings();
            _system = new SystemSettings();
        }

        /// <summary>
        /// Deep copy constructor.
        /// </summary>
        /// <param name="obj">Object to clone.</param>
        private PendantConfig(PendantConfig obj)
        {
            // Both settings must be non-null on the source. The default constructor sets them, but
            // the setters accept any value.
            _input = obj._input.DeepClone();
            _system = obj._system.DeepClone();
        }

        public PendantConfig DeepClone()
        {
            return new PendantConfig(this);
        }
    }
}

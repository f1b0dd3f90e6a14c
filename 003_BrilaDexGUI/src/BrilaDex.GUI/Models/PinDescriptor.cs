using BrilaDex.GUI.Shared.Abstract;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// A pin of the controller board: its name, index on the board, whether its signal is inverted.
    /// </summary>
    public class PinDescriptor : IDeepClonable<PinDescriptor>
    {
        public string Name { get; set; }

        public int Index { get; set; }

        public bool Inverted { get; set; }

        public string Description { get; set; }

        public PinDescriptor()
        {
            Name = string.Empty;
            Description = string.Empty;
        }

        public PinDescriptor(int index, bool inverted) : this()
        {
            Index = index;
            Inverted = inverted;
        }

        public PinDescriptor DeepClone()
        {
            return (PinDescriptor)MemberwiseClone();
        }
    }
}

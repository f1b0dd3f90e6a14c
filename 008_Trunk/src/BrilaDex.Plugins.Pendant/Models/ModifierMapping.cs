namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// The pendant button that acts as one modifier slot.
    /// </summary>
    public class ModifierMapping
    {
        public ModifierButtons Modifier { get; set; }
        public PendantControl Button { get; set; }

        public ModifierMapping()
        {
        }

        public ModifierMapping(ModifierButtons modifier, PendantControl button)
        {
            Modifier = modifier;
            Button = button;
        }

        public ModifierMapping DeepClone()
        {
            return new ModifierMapping(Modifier, Button);
        }
    }

    /// <summary>
    /// Divider of a stick's value while the modifier is held (fine jogging).
    /// </summary>
    public class AxisValueChangeRate
    {
        public ModifierButtons Modifier { get; set; }
        public double ChangeRate { get; set; }

        public AxisValueChangeRate()
        {
        }

        public AxisValueChangeRate(ModifierButtons modifier, double changeRate)
        {
            Modifier = modifier;
            ChangeRate = changeRate;
        }

        public AxisValueChangeRate DeepClone()
        {
            return new AxisValueChangeRate(Modifier, ChangeRate);
        }
    }
}

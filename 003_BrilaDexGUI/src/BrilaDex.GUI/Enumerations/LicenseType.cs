/*
 * Ranks license tiers from Undefined (-1) to Professional (2); aliases reuse those values, and
 * only Invalid takes -2.
 */
namespace BrilaDex.GUI.Enumerations
{
    public enum LicenseType
    {
        Undefined = -1,

        Lite = 0,

        Standart = 1,

        Professional = 2,

        // the names the modules read: Mill4Axis (NoLicense/Trial/Extended/Full/Invalid), Plasma (NONE/FREE/TRIAL/PAID)
        NoLicense = Undefined,
        NONE = Undefined,
        Trial = Lite,
        FREE = Lite,
        Extended = Standart,
        /// <summary>
        /// TRIAL equals Standart (1), whereas Trial equals Lite (0).
        /// </summary>
        TRIAL = Standart,
        Full = Professional,
        PAID = Professional,
        Invalid = -2
    }
}

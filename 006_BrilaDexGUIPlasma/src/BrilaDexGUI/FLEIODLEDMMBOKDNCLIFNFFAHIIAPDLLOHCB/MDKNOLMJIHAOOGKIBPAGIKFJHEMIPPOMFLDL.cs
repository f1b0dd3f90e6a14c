using System.Collections.Generic;

namespace FLEIODLEDMMBOKDNCLIFNFFAHIIAPDLLOHCB
{
    /// <summary>
    /// The numbered strings LicenseStatus logs (MDKNOLMJ...OBFMIK...DNAHBJHL(n)).
    /// </summary>
    internal sealed class MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL
    {
        private static readonly Dictionary<int, string> Table = new Dictionary<int, string>
        {
            { 20472, "Plasma licence type applied" },
            { 20540, "Plasma licence type change from an unknown sender ignored" },
            { 20668, "Plasma licence type undefined: the full version stays off" },
            { 20798, "Unknown plasma licence type: the full version stays off" }
        };

        internal static MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE { get; } = new MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL();

        internal string DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(int id)
        {
            return Table.TryGetValue(id, out var value) ? value : string.Empty;
        }
    }
}

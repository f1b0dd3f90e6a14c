using System.Text.RegularExpressions;

namespace ZennoRix.Tools
{
    // firmware version: major << 24 | minor << 16 | build; the major selects the flashing protocol
    public class FlashVer
    {
        private readonly uint ver;

        public FlashVer(uint ver)
        {
            this.ver = ver;
        }

        // reads the first "major.minor[.build]" in the text; 0 when there is none
        public FlashVer(string text)
        {
            Match m = Regex.Match(text ?? "", @"(\d+)\.(\d+)(?:\.(\d+))?");
            if (m.Success)
                ver = (uint.Parse(m.Groups[1].Value) & 0xFF) << 24 | (uint.Parse(m.Groups[2].Value) & 0xFF) << 16
                    | (m.Groups[3].Success ? uint.Parse(m.Groups[3].Value) & 0xFFFF : 0);
        }

        public static FlashVer Find(string text)
        {
            return new FlashVer(text);
        }

        public uint VerInt { get { return ver; } }

        public string VerStr { get { return string.Format("{0}.{1}.{2}", ver >> 24, ver >> 16 & 0xFF, ver & 0xFFFF); } }
    }
}

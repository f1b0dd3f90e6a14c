using System;
using System.Collections.Generic;
using System.Linq;

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Themes shipped in BrilaDex.GUI.Shared under Resources/Themes/{id}/Theme.xaml.
    /// </summary>
    public enum BrilaDexThemes
    {
        Default,
        DarkMatter
    }

    /// <summary>
    /// A theme: its id (the folder of its dictionary), its display name and the dictionaries it is made of.
    /// </summary>
    public class ThemeEntity
    {
        public string ThemeId { get; }

        public string Name { get; set; }

        public List<Uri> Resources { get; }

        public ThemeEntity(BrilaDexThemes theme)
        {
            ThemeId = theme.ToString();
            Name = ThemeId;
            Resources = new List<Uri>();
        }

        public override bool Equals(object obj)
        {
            return obj is ThemeEntity other && ThemeId == other.ThemeId;
        }

        public override int GetHashCode()
        {
            return ThemeId.GetHashCode();
        }

        public override string ToString()
        {
            return ThemeId;
        }
    }

    public static class ThemesListBuilder
    {
        public static IEnumerable<ThemeEntity> GetThemes()
        {
            return Enum.GetValues(typeof(BrilaDexThemes)).Cast<BrilaDexThemes>().Select(t => new ThemeEntity(t));
        }
    }
}

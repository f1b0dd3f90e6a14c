namespace BrilaDex.GUI
{
    /// <summary>
    /// Log messages of the start-up; this piece holds those of ModuleManager.
    /// </summary>
    public static partial class Strings
    {
        public const string Locate_zdxecqgqcjn1 = "Looking for modules in {0}";
        public const string Matchin_cifzzoq9mq2 = "{1} library files in {0}";
        public const string Found_oqsilqzaqqxm = "Found module {0} {1} ({2})";
        public const string Unable_tzrzgefengd = "Unable to name the module: its type is not registered";
        public const string Preparing_vkdnqoxmz = "Preparing a domain to inspect {0}";
        public const string Inspekcqji_lhzzavkkl = "Inspecting {0}";
        public const string Searhnikcxs_hyjucpxvt = "Searching {0} for a module";
        public const string Extracpikgomd_xzxxohipojnzq = "Extracting the module information of {0}";
        public const string Finishepith_iipifnencepatj = "Finished inspecting {0}";
    }
}

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Language dictionary keys of the module names and messages ModuleManager shows.
    /// </summary>
    internal static class KeyString
    {
        public const char FileSplit_kqgydpmkr = '.';
        public const string ModuleType_xyptloqcfawbgxq = "ModuleNameFirmware";
        public const string ModuleType_zzinpcfooscopxyn = "ModuleDescriptionFirmware";
        public const string Module_Name_qzcimr = "ModuleNameCustom";
        public const string ModuleType_czbibjqfloqspf = "ModuleDescriptionCustom";
        public const string ModuleType_dkpclr = "ModuleNamePortable";
        public const string ModuleType_uzkjfahpeggbo = "ModuleDescriptionPortable";
        public const string ModuleType_czbibjqfloqspfa = "ModuleNameStreaming";
        public const string ModuleType_aydono = "ModuleDescriptionStreaming";
        public const string ContinueQuit_yqpjiqwarrjyec = "ModuleLoadFailedMessage";
        public const string LoadFailAction_xzqo = "ModuleLoadFailedCaption";
    }
}

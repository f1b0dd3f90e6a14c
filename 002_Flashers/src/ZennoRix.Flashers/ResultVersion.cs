/*
 * Result holder with a single public FlashVer field named version.
 */
namespace ZennoRix.Flashers {
    public class ResultVersion {
        public ZennoRix.Tools.FlashVer version;
    }
}

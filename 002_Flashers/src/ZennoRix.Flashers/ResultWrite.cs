/*
 * Result holder with a single unsigned next_offset field for writes.
 */
namespace ZennoRix.Flashers {
    public class ResultWrite {
        public uint next_offset;
    }
}

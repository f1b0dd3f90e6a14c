/*
 * Gives each of 32 pockets, Pocket_0 to Pocket_31, a value equal to its index, so a pocket number
 * converts to and from int by a plain cast.
 */
namespace BrilaDex.GUI.Enumerations
{
    /// <summary>
    /// Each Pocket is represented with its own entry here.
    /// </summary>
    public enum PocketNumbers
    {
        Pocket_0 = 0,
        Pocket_1 = 1,
        Pocket_2 = 2,
        Pocket_3 = 3,
        Pocket_4 = 4,
        Pocket_5 = 5,
        Pocket_6 = 6,
        Pocket_7 = 7,
        Pocket_8 = 8,
        Pocket_9 = 9,
        Pocket_10 = 10,
        Pocket_11 = 11,
        Pocket_12 = 12,
        Pocket_13 = 13,
        Pocket_14 = 14,
        Pocket_15 = 15,
        Pocket_16 = 16,
        Pocket_17 = 17,
        Pocket_18 = 18,
        Pocket_19 = 19,
        Pocket_20 = 20,
        Pocket_21 = 21,
        Pocket_22 = 22,
        Pocket_23 = 23,
        Pocket_24 = 24,
        Pocket_25 = 25,
        Pocket_26 = 26,
        Pocket_27 = 27,
        Pocket_28 = 28,
        Pocket_29 = 29,
        Pocket_30 = 30,
        /// <summary>
        /// The highest value is 31; casting 32 or more to this type gives an unnamed value, not an
        /// error.
        /// </summary>
        Pocket_31 = 31,
    }
}

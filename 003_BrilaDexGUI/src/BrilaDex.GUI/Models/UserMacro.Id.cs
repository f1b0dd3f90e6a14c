namespace BrilaDex.GUI.Models
{
    public partial class UserMacro
    {
        /// <summary>
        /// The macro's ID, as the settings piece (Tabs) names it.
        /// </summary>
        public int Id => ID;

        /// <summary>
        /// Per-instance hook the obfuscator put in every constructor; this build has no runtime to register with.
        /// </summary>
        private static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance)
        {
        }
    }
}

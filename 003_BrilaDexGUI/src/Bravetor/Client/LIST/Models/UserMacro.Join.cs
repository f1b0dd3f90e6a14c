namespace BrilaDex.GUI.Models
{
    public partial class UserMacro
    {
        /// <summary>
        /// Per-instance hook the obfuscator put in every constructor; this build has no runtime to register with.
        /// </summary>
        private static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance)
        {
        }
    }
}

namespace BrilaDex.GUI.ViewModels
{
    public partial class AccessControlViewModel
    {
        /// <summary>
        /// The access controls (PmControls) and empty password fields.
        /// </summary>
        public AccessControlViewModel()
        {
            ReInitViewFields();
        }
    }
}

using System.ComponentModel;

namespace ServoNetworkDebug.Other
{
    /// <summary>
    /// Lets the user tick the drives whose factory values are to be restored.
    /// </summary>
    public class RestoreFactoryForm : SelectReadDriveForm
    {
        public RestoreFactoryForm(NetworkManager manager) : base(manager)
        {
            new ComponentResourceManager(typeof(RestoreFactoryForm)).ApplyResources(this, "$this");
        }
    }
}

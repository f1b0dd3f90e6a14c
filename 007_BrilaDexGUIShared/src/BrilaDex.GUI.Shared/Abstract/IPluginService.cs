using System.ServiceModel;
using BrilaDex.GUI.Shared.Models;
namespace BrilaDex.GUI.Shared.Abstract
{
    /// <summary>
    /// WCF service of the host that the plugin processes report their events to
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IPluginManagerCallback))]
    public interface IPluginService
    {
        [OperationContract(IsOneWay = true)]
        void PluginEventReady(PluginEventContext context);
    }

    /// <summary>
    /// Callback channel of the host to a plugin process
    /// </summary>
    public interface IPluginManagerCallback
    {
        [OperationContract(IsOneWay = true)]
        void UpdateHostInfo(HostInfoContext info);

        [OperationContract(IsOneWay = true)]
        void Execute(object[] args);

        [OperationContract(IsOneWay = true)]
        void Deactivate();
    }
}

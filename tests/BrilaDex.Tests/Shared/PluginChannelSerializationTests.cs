using System.IO;
using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using Xunit;

namespace BrilaDex.Tests.Shared
{
    /// <summary>
    /// The host and the plug-in processes exchange HostInfoContext and PluginEventContext over WCF, which serializes them with the DataContractSerializer
    /// </summary>
    public class PluginChannelSerializationTests
    {
        static T RoundTrip<T>(T info)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, info);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void ControlStatePackageSurvivesTheChannel()
        {
            var sent = new HostInfoContext(HostInfoType.ControlChange, new ControlStatePackage(
                new[] { new ControlState(PMID.AxisXCoordID, 12.5) },
                new[] { new StringControlState(PMID.FilePathID, "part.nc") }));

            var received = RoundTrip(sent);

            Assert.Equal(HostInfoType.ControlsState, received.InfoType);
            var package = Assert.IsType<ControlStatePackage>(received.Payload);
            Assert.Equal(PMID.AxisXCoordID, package.ControlsData[0].ID);
            Assert.Equal(12.5, package.ControlsData[0].Value);
            Assert.Equal(PMID.FilePathID, package.StringsData[0].ID);
            Assert.Equal("part.nc", package.StringsData[0].Value);
        }

        [Fact]
        public void ControlActionsPackageSurvivesTheChannel()
        {
            var data = new ControlActionData("Cycle start", "Starts the program", ControlActionFilter.ActionFilterStatusEnabledAlways,
                ModuleType.Plasma | ModuleType.Milling, ShortcutActionType.PressAndRelease) { ID = new CompositeID(PMControlType.Button, 7, true) };

            var received = RoundTrip(new HostInfoContext(HostInfoType.AvailableControls, new ControlActionsPackage(new[] { data })));

            Assert.Equal(HostInfoType.ControlActionsAvailable, received.InfoType);
            var action = Assert.IsType<ControlActionsPackage>(received.Payload).Data[0];
            Assert.Equal(data.ID, action.ID);
            Assert.True(action.ID.UnitConversionNecessary);
            Assert.Equal("Cycle start", action.Name);
            Assert.True(action.ModuleRequired.HasFlag(ModuleType.Plasma4Axis));
            Assert.Equal(ShortcutActionType.Hold, action.ActionType);
        }

        [Fact]
        public void ControlActionRequestOfAPluginSurvivesTheChannel()
        {
            var sent = new PluginEventContext
            {
                PluginGUID = "6F1A0D52",
                PluginState = new PluginState(PluginEventType.ActionRequest,
                    new ControlAction(PMID.BtnCancelID, 1, "", CMDModifiers.Shift))
            };

            var received = RoundTrip(sent);

            Assert.Equal(PluginEventType.ActionRequest, received.PluginState.PluginEvent);
            var action = Assert.IsType<ControlAction>(received.PluginState.Payload);
            Assert.Equal(PMID.BtnCancelID, action.ControlID);
            Assert.Equal(1, action.ControlValue);
            Assert.Equal(CMDModifiers.Shift, action.Modifiers);
        }
    }
}

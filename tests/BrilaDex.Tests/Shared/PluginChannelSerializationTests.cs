using System.IO;
using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using Xunit;

namespace BrilaDex.Tests.Shared
{
    /// <summary>
    /// The host pushes HostInfoContext to the plug-in processes over WCF, which serializes it with the DataContractSerializer
    /// </summary>
    public class PluginChannelSerializationTests
    {
        static HostInfoContext RoundTrip(HostInfoContext info)
        {
            var serializer = new DataContractSerializer(typeof(HostInfoContext));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, info);
                stream.Position = 0;
                return (HostInfoContext)serializer.ReadObject(stream);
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
    }
}

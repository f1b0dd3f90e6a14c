using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using BrilaDex.GUI;
using BrilaDex.GUI.Communication;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Network;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Stubs.ControllerServer;
using Xunit;

namespace BrilaDex.Tests.Core
{
    /// <summary>
    /// The command port (framing, connection, reconnection), the pin-state decoder and the discovery against the
    /// controller server stand-in.
    /// </summary>
    [Collection("ControllerServer")]
    public class ControllerLinkTests
    {
        static BrilaDexCommandPortImp Connect(int port, BlockingCollection<ConnectionStatus> status, BlockingCollection<byte[]> frames)
        {
            var commandPort = new BrilaDexCommandPortImp(IPAddress.Loopback, port, 100);
            commandPort.ConnectionEstablished += (s, e) => status.Add(e.Status);
            commandPort.DataReady += (s, e) => frames.Add(e.Data);
            Task.Run(new Action(commandPort.Connect));
            return commandPort;
        }

        static void WaitFor(BlockingCollection<ConnectionStatus> status, ConnectionStatus expected)
        {
            ConnectionStatus s;
            while (status.TryTake(out s, 5000))
                if (s == expected)
                    return;
            throw new TimeoutException("Not " + expected);
        }

        [Fact]
        public void ReconnectsAfterTheServerRestarts()
        {
            var server = new ControllerServer(0);
            server.Start();
            var status = new BlockingCollection<ConnectionStatus>();
            var reinitialized = new TaskCompletionSource<BrilaDexCommandPortImp>();
            var first = Connect(server.Port, status, new BlockingCollection<byte[]>());
            WaitFor(status, ConnectionStatus.Connected);
            first.ConnectionEstablished += (s, e) =>
            {
                // MainCore.OnServerIsAlive: on loss, InitializeCore creates a new command port.
                if (e.Status == ConnectionStatus.Disconnected)
                    reinitialized.SetResult(Connect(server.Port, status, new BlockingCollection<byte[]>()));
            };

            server.Dispose();
            Assert.True(reinitialized.Task.Wait(5000));
            using (var restarted = new ControllerServer(server.Port))
            {
                restarted.Start();
                WaitFor(status, ConnectionStatus.Connected);
            }
        }

        [Fact]
        public void FramesSplitAcrossReadsAreReassembled()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var frames = new BlockingCollection<byte[]>();
            Connect(((IPEndPoint)listener.LocalEndpoint).Port, new BlockingCollection<ConnectionStatus>(), frames);
            using (var socket = listener.AcceptSocket())
            {
                socket.NoDelay = true;
                var bytes = new byte[] { 6, 0, 0x85, 0, 7, 8, 5, 0, 0x81, 0, 9 };
                foreach (var chunk in new[] { bytes.Take(1), bytes.Skip(1).Take(6), bytes.Skip(7) })
                {
                    socket.Send(chunk.ToArray());
                    Thread.Sleep(100);
                }
                Assert.True(frames.TryTake(out var first, 5000));
                Assert.True(frames.TryTake(out var second, 5000));
                Assert.Equal(new byte[] { 0x85, 0, 7, 8 }, first);
                Assert.Equal(new byte[] { 0x81, 0, 9 }, second);
            }
            listener.Stop();
        }

        [Fact]
        public void PinStatesFromTheServerAreDecodedAndReplaceTheShownListsOnlyWhenTheseChange()
        {
            using (var server = new ControllerServer(0))
            {
                server.Start();
                var status = new BlockingCollection<ConnectionStatus>();
                var frames = new BlockingCollection<byte[]>();
                var commandPort = Connect(server.Port, status, frames);
                WaitFor(status, ConnectionStatus.Connected);
                var id = PMID.LicenseTypeID;
                commandPort.Send(new byte[] { 8, 0, (byte)PMCommand.SubscribeAction, 0, (byte)id.IndexNumber, (byte)(id.IndexNumber >> 8), 0, (byte)id.ControlType });

                server.SetPin((int)PeriphType.PERIPH_PROBE, true);
                server.SetPin((int)PeriphType.PERIPH_FLOOD, true);
                server.SetMotorPin(1, (int)MotorPeriphType.PERIPH_LIMIT_HIGH, true);

                var parser = new PinStateParser();
                var motors = new List<MotorMappingData> { new MotorMappingData(0, 0, "M0", "X"), new MotorMappingData(1, 1, "M1", "Y") };
                Func<PinStates> next = () =>
                {
                    byte[] frame;
                    while (frames.TryTake(out frame, 5000))
                        if ((PMCommand)frame[0] == PMCommand.PinStatus)
                            return parser.GetPinState(frame.Skip(PMConstants.DataToParseOffset).ToArray(), motors);
                    throw new TimeoutException("No pin states received");
                };
                PinStates pins = null;
                while (pins == null || !pins.MotorPins.Any(m => m.LimitHighIsActive))
                    pins = next();

                Assert.Equal(new[] { Inputs.Probing }, pins.InputPins.Where(i => i.IsActive).Select(i => i.Pin).ToArray());
                Assert.Equal(new[] { Outputs.Flood }, pins.OutputPins.Where(o => o.IsActive).Select(o => o.Pin).ToArray());
                Assert.Equal(new[] { 1 }, pins.MotorPins.Where(m => m.LimitHighIsActive).Select(m => m.MotorID).ToArray());

                // MainCore.HandleHeatStateUpdated copies each state into PmControls.PinState and raises PinStateInfoUpdated
                // with the lists replaced: all at the first states, none when only a pin changes, a list whose motors are remapped.
                var shown = new PinStates();
                Assert.Equal(PinStateUpdated.InputPins | PinStateUpdated.OutputPins | PinStateUpdated.MotorPins, pins.Update(shown));
                var probe = shown.InputPins.Single(i => i.IsActive);
                server.SetPin((int)PeriphType.PERIPH_PROBE, false);
                Assert.Equal(PinStateUpdated.None, next().Update(shown));
                Assert.False(probe.IsActive);
                motors[1] = new MotorMappingData(1, 2, "M1", "Z");
                server.SetMotorPin(1, (int)MotorPeriphType.PERIPH_LIMIT_HIGH, false);
                Assert.Equal(PinStateUpdated.MotorPins, next().Update(shown));
                Assert.Equal("Z", shown.MotorPins[1].MappedAxisName);
            }
        }

        [Fact]
        public void PinStatusWithWrongWordCountLeavesPinsInactive()
        {
            var pins = new PinStateParser().GetPinState(new byte[] { 3, 6, 6, 59, 0xFF, 0xFF, 0xFF, 0xFF }, new List<MotorMappingData> { new MotorMappingData(0, 0, "M0", "X") });

            Assert.DoesNotContain(pins.InputPins, p => p.IsActive);
            Assert.DoesNotContain(pins.OutputPins, p => p.IsActive);
            Assert.DoesNotContain(pins.MotorPins, m => m.HomeIsActive || m.LimitLowIsActive || m.LimitHighIsActive);
        }

        [Fact]
        public void DiscoveryFindsTheServerOnLoopback()
        {
            using (var server = new ControllerServer(0))
            {
                server.Start();

                var found = DiscoveryServers.Search();

                Assert.Contains(found, s => s.IpAddress == "127.0.0.1" && s.Descriptor.Split('&')[2] == server.Port.ToString());
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using BrilaDex.GUI;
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
    /// The encoders (CommandDispatcher) and the decoder (InputDataParser) against the controller server stand-in,
    /// joined as MainCore.InitializeCore joins them.
    /// </summary>
    [Collection("ControllerServer")]
    public class ControllerConnectionTests : IDisposable
    {
        readonly ControllerServer _server = new ControllerServer(0);
        readonly ServerLink _link;

        public ControllerConnectionTests()
        {
            _server.Start();
            _link = new ServerLink(_server.Port);
            _link.WaitFor(ConnectionStatus.Connected);
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        [Fact]
        public void SubscribedValueIsPushedAndUpdated()
        {
            _link.Subscribe(PMID.FRCurPercentID, PMID.LicenseTypeID);
            Assert.Equal(0, _link.NextValue(PMID.LicenseTypeID));

            _link.Dispatcher.SendValue(new ControlAction(PMID.FRCurPercentID, 75));

            Assert.Equal(75, _link.NextValue(PMID.FRCurPercentID, v => v != 0));
        }

        [Fact]
        public void TextPushComesBackAsActionOnControl()
        {
            _link.Subscribe(PMID.GCodeToEnterID);

            _link.Dispatcher.SendText(new ControlAction(PMID.GCodeToEnterID, 0, "G0 X1"));

            var action = _link.Next<StrValAction>(PMCommand.ActionOnControl);
            Assert.Equal("G0 X1", action.Value);
            Assert.Equal(PMID.GCodeToEnterID.IndexNumber, action.ControlInfo.IndexNumber);
        }

        [Fact]
        public void ButtonPushAndPullCarryTheModifiers()
        {
            _link.Subscribe(PMID.BtnMachineStartID);

            _link.Dispatcher.SendCommand(new ControlAction(PMID.BtnMachineStartID, 1, "", CMDModifiers.Shift | CMDModifiers.Control));
            Assert.Equal(1, _link.NextValue(PMID.BtnMachineStartID, v => v == 1));
            Assert.Equal(CMDModifiers.Shift | CMDModifiers.Control, _server.LastButtonModifiers);

            _link.Dispatcher.SendCommand(new ControlAction(PMID.BtnMachineStartID, 0));
            Assert.Equal(0, _link.NextValue(PMID.BtnMachineStartID, v => v == 0));
        }

        [Fact]
        public void AnnouncedFileIsAskedForAndTakenOnTheSideChannel()
        {
            _link.Subscribe(PMID.FileGCodeOutPortID, PMID.TotalStringsCountID, PMID.FilePathID);
            int port = (int)_link.NextValue(PMID.FileGCodeOutPortID);
            var file = Encoding.UTF8.GetBytes("G0 X0\nG1 X10 F100\nM30\n");
            var hash = MD5.Create().ComputeHash(file);

            _link.Dispatcher.SendRenderingPathToVisualizer("/tmp/part.nc", file, 3, hash);

            Assert.Equal("/tmp/part.nc", _link.Next<StrValAction>(PMCommand.ActionOnControl).Value);
            Assert.Equal(hash, _link.Next<byte[]>(PMCommand.FileNeeded));
            using (var upload = new TcpClient("127.0.0.1", port))
            {
                upload.GetStream().Write(hash, 0, hash.Length);
                upload.GetStream().Write(file, 0, file.Length);
            }
            Assert.Equal(3, _link.NextValue(PMID.TotalStringsCountID, v => v == 3));
            Assert.Equal(file, _server.CurrentFile);
        }

        [Fact]
        public void ReadonlyModeRefusesPushesWithANotification()
        {
            _link.Dispatcher.SendAction(new AccessControlSetReadonlyAction(new byte[16], true));
            Assert.Equal(PMAccess.AccessMode.ModeLocked, _link.Next<PMAccess>(PMCommand.AcceptAccControl).Mode);

            _link.Dispatcher.SendValue(new ControlAction(PMID.FRCurPercentID, 50));

            Assert.True(_link.Notifications.TryTake(out var message, 5000));
            Assert.Equal(MessageLocatorText, message);
        }

        static readonly string MessageLocatorText = BrilaDex.GUI.Core.MessageLocator.GetLocalizedString(BrilaDex.GUI.Core.MessageId.APP_ERROR_INFO_NOTIFICATION_LOCKED);

        static ParsedData Parse(params byte[] packet)
        {
            var parser = new InputDataParser();
            ParsedData result = null;
            parser.ParsedDataReady += (s, e) => result = e.Data;
            parser.HandleRawInputData(null, new EventArgs<byte[]>(packet));
            return result;
        }

        [Fact]
        public void ShortPacketsGiveNoContent()
        {
            Assert.Null(Parse((byte)PMCommand.MotorControlsData, 0));
            Assert.Null(Parse((byte)PMCommand.FileNeeded, 0, 1, 2, 3).Content);
            Assert.Null(Parse((byte)PMCommand.AcceptAccControl, 0, 1, 2).Content);
        }

        [Fact]
        public void UnknownCommandIsIgnored()
        {
            Assert.Null(Parse(0x7F, 0, 1, 2, 3, 4));
        }
    }
}

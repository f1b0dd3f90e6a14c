using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using BrilaDex.GUI;
using BrilaDex.GUI.Communication;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Network;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using GalaSoft.MvvmLight.Ioc;
using PMClient;

namespace BrilaDex.Tests.Core
{
    /// <summary>
    /// The connection layer joined as MainCore.InitializeCore joins it: command port, parser and dispatcher.
    /// </summary>
    internal class ServerLink
    {
        public readonly BrilaDexCommandPortImp Port;
        public readonly InputDataParser Parser;
        public readonly CommandDispatcher Dispatcher;
        public readonly BlockingCollection<ParsedData> Received = new BlockingCollection<ParsedData>();
        public readonly BlockingCollection<string> Notifications = new BlockingCollection<string>();
        public readonly BlockingCollection<ConnectionStatus> Status = new BlockingCollection<ConnectionStatus>();

        public ServerLink(int port)
        {
            if (!SimpleIoc.Default.IsRegistered<PmControls>())
                SimpleIoc.Default.Register<PmControls>();
            Port = new BrilaDexCommandPortImp(IPAddress.Loopback, port, 100);
            Parser = new InputDataParser();
            Dispatcher = new CommandDispatcher();
            Parser.NotificationSent += (s, e) => Notifications.Add(e.Data);
            Parser.ParsedDataReady += (s, e) => Received.Add(e.Data);
            Port.ConnectionEstablished += (s, e) => Status.Add(e.Status);
            Port.DataReady += Parser.HandleRawInputData;
            Dispatcher.DataReady += Port.SendData;
            Task.Run(new Action(Port.Connect));
        }

        public void Subscribe(params CompositeID[] ids)
        {
            var header = new CMDHeader((ushort)(PMConstants.CMDHeaderSize + PMConstants.ControlIDSize * ids.Length), PMCommand.SubscribeAction, CMDModifiers.Default);
            Dispatcher.SendSubscribeCommand(new SubscribeAction(header, ids.Select(i => new ControlId((ushort)i.IndexNumber, i.ControlType, false)).ToArray()));
        }

        /// <summary>Waits for the next packet of a command that satisfies the condition.</summary>
        public T Next<T>(PMCommand command, Func<T, bool> condition = null) where T : class
        {
            ParsedData data;
            while (Received.TryTake(out data, 5000))
            {
                var content = data.Content as T;
                if (data.Type == command && content != null && (condition == null || condition(content)))
                    return content;
            }
            throw new TimeoutException("No " + command + " received");
        }

        public double NextValue(CompositeID id, Func<double, bool> condition = null)
        {
            var list = Next<List<ControlChangeInfo>>(PMCommand.MotorControlsData, l => l.Any(c => Is(c, id) && (condition == null || condition(c.ControlValue))));
            return list.Last(c => Is(c, id)).ControlValue;
        }

        static bool Is(ControlChangeInfo c, CompositeID id)
        {
            return c.controlInfo.IndexNumber == id.IndexNumber && c.controlInfo.Type == id.ControlType;
        }

        public void WaitFor(ConnectionStatus status)
        {
            ConnectionStatus s;
            while (Status.TryTake(out s, 5000))
                if (s == status)
                    return;
            throw new TimeoutException("Not " + status);
        }
    }
}

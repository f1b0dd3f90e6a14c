using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BrilaDex.GUI.Shared.Models;
using System.Windows.Input;
using System.Windows;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Abstract;

namespace BrilaDex.GUI.Core
{
    public partial class KeyboardManager : IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        static KeyboardManager()
        {
            APLBHMKHFBEOFDPGGBFJEPDDNBBCAHKPEDOA = new ReaderWriterLockSlim();
        }

        private void AddPressedKey(AnyKeyGesture c)
        {
            lock (JNEDGKBHGNNFEPCDGJKODCPNBLFBGDPOOBAB)
            {
                if (!CKFGHLMAPMGLEHFADLCOIGGALKGCCPKAINAG.Contains(c))
                    CKFGHLMAPMGLEHFADLCOIGGALKGCCPKAINAG.Add(c);
            }
        }

        private void RemovePressedKey(AnyKeyGesture c)
        {
            lock (JNEDGKBHGNNFEPCDGJKODCPNBLFBGDPOOBAB)
            {
                if (CKFGHLMAPMGLEHFADLCOIGGALKGCCPKAINAG.Contains(c))
                    CKFGHLMAPMGLEHFADLCOIGGALKGCCPKAINAG.Remove(c);
            }
        }

        public void RegisterAllCommands(Dictionary<CompositeID, ICommand> commands)
        {
            lock (JNEDGKBHGNNFEPCDGJKODCPNBLFBGDPOOBAB)
            {
                foreach (var com in commands)
                {
                    PMEIHHAFFDCJAEFHMDNPHDNPINCNAHBOCBPM.Add(com.Key, com.Value);
                }
            }
        }
    }
}

/*
 * Keeps a list of currently pressed key gestures and a table of commands keyed by composite ID,
 * changing both only while holding m_lock. A static constructor creates the shared reader-writer
 * lock for key configuration before any instance exists.
 */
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
            s_RWKeyConfigLock = new ReaderWriterLockSlim();
        }

        private void AddPressedKey(AnyKeyGesture c)
        {
            lock (m_lock)
            {
                // The Contains check keeps each gesture in the list at most once.
                if (!m_registeredAnyKeyGestures.Contains(c))
                    m_registeredAnyKeyGestures.Add(c);
            }
        }

        private void RemovePressedKey(AnyKeyGesture c)
        {
            lock (m_lock)
            {
                // Removing a gesture that is not in the list does nothing.
                if (m_registeredAnyKeyGestures.Contains(c))
                    m_registeredAnyKeyGestures.Remove(c);
            }
        }

        public void RegisterAllCommands(Dictionary<CompositeID, ICommand> commands)
        {
            lock (m_lock)
            {
                // The whole loop runs under the lock, so other code holding m_lock never sees the
                // commands half-added.
                foreach (var com in commands)
                {
                    m_registeredCommands.Add(com.Key, com.Value);
                }
            }
        }
    }
}

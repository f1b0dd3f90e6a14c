/*
 * Maps each ModuleType to a ModuleEntity, carries a change flag, and makes deep copies. AreChanged
 * is plain storage that nothing here sets, and the Entities setter replaces the whole dictionary.
 * DeepClone runs a private constructor that rebuilds the dictionary entry by entry, so the copy
 * starts with AreChanged false and no PropertyChanged subscribers.
 */
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// Settings that concern which modules the client is using
    /// </summary>
    public class ModuleSettings : IDeepClonable<ModuleSettings>, INotifyPropertyChanged
    {
        // Dictionary consisting of the different modules available.
        private Dictionary<ModuleType, ModuleEntity> _entities;

        public Dictionary<ModuleType, ModuleEntity> Entities
        {
            get { return _entities; }
            set { _entities = value; }
        }

        private bool _changed;

        public bool AreChanged
        {
            get { return _changed; }
            set { _changed = value; }
        }  

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Creates ModuleSettings 
        /// </summary>
        public ModuleSettings()
        {
            _entities = new Dictionary<ModuleType, ModuleEntity>();
        }

        #region IDeepClonable Members

        /// <summary>
        /// Keys are reused and each value is copied with its own DeepClone. Add cannot collide
        /// because the source keys are already unique. An empty source gives an empty map, and a
        /// null value or null Entities makes this throw.
        /// </summary>
        private ModuleSettings(ModuleSettings instance)
        {
            _entities = new Dictionary<ModuleType, ModuleEntity>();
            foreach (var kvp in instance._entities)
            {
                _entities.Add(kvp.Key, kvp.Value.DeepClone());
            }
        }

        public ModuleSettings DeepClone()
        {
            return new ModuleSettings(this);
        }

        #endregion
    }
}

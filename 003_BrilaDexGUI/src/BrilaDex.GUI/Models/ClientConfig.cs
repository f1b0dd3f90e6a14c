/*
 * Holds a client configuration as eight settings sections, each created empty by the public
 * constructor. Each property setter replaces a whole section and then raises PropertyChanged with
 * that property's name. DeepClone goes through a private copy constructor that deep-clones every
 * section, so the copy holds none of the source's section objects. AreChanged combines the
 * sections' own AreChanged flags: reading it reports any pending change, and writing it pushes one
 * value to all eight sections.
 */
using System.ComponentModel;
using BrilaDex.GUI.Shared.Abstract;

namespace BrilaDex.GUI.Models
{
    public partial class ClientConfig : IDeepClonable<ClientConfig>, INotifyPropertyChanged
    {
        FileSettings file;
        NetworkSettings network;
        VisualSettings visual;
        SystemSettings system;
        InputSettings input;
        PluginSettings plugins;
        ModuleSettings modules;
        MacroSettings macros;
    
        /// <summary>
        /// The event fires only when the section object is replaced; changes made inside the
        /// current section object do not pass through this setter.
        /// </summary>
        public MacroSettings Macros {
            get { return macros; }
            set
            {
                macros = value;
                RaisePropertyChanged("Macros");
            }
        }
    
        public ModuleSettings Modules {
            get { return modules; }
            set
            {
                modules = value;
                RaisePropertyChanged("Modules");
            }
        }
    
        public PluginSettings Plugins {
            get { return plugins; }
            set
            {
                plugins = value;
                RaisePropertyChanged("Plugins");
            }
        }

        public InputSettings Input {
            get { return input; }
            set
            {
                input = value;
                RaisePropertyChanged("Input");
            }
        }

        public SystemSettings System {
            get { return system; }
            set
            {
                system = value;
                RaisePropertyChanged("System");
            }
        }

        public VisualSettings Visual {
            get { return visual; }
            set
            {
                visual = value;
                RaisePropertyChanged("Visual");
            }
        }

        public NetworkSettings Network {
            get { return network; }
            set
            {
                network = value;
                RaisePropertyChanged("Network");
            }
        }

        public FileSettings File {
            get { return file; }
            set
            {
                file = value;
                RaisePropertyChanged("File");
            }
        }

        /// <summary>
        /// Every section starts non-null, because the copy constructor and AreChanged call into
        /// each section with no null checks.
        /// </summary>
        public ClientConfig()
        {
            file = new FileSettings();
            network = new NetworkSettings();
            system = new SystemSettings();
            visual = new VisualSettings();
            input = new InputSettings();
            plugins = new PluginSettings();
            modules = new ModuleSettings();
            macros = new MacroSettings();
        }

        /// <summary>
        /// Reads the source's fields directly and clones each section through its own DeepClone, so
        /// edits to the clone do not reach the source.
        /// </summary>
        ClientConfig(ClientConfig obj)
        {
            file = obj.file.DeepClone();
            network = obj.network.DeepClone();
            system = obj.system.DeepClone();
            visual = obj.visual.DeepClone();
            input = obj.input.DeepClone();
            plugins = obj.plugins.DeepClone();
            modules = obj.modules.DeepClone();
            macros = obj.macros.DeepClone();
        }

        public ClientConfig DeepClone()
        {
            return new ClientConfig(this);
        }

        /// <summary>
        /// Returns true as soon as any one section reports a change, so sections later in the list
        /// are not checked; for example, if File has changes, Modules and the rest are skipped.
        /// </summary>
        public bool AreChanged
        {
            get
            {
                if (File.AreChanged) return true;
                if (Modules.AreChanged) return true;
                if (Input.AreChanged) return true;
                if (Visual.AreChanged) return true;
                if (this.System.AreChanged) return true;
                if (Macros.AreChanged) return true;
                if (Plugins.AreChanged) return true;
                if (this.Network.AreChanged) return true;
                return false;
            }
            // Writes the same flag to all eight sections, so setting false clears every section's
            // change state at once.
            set
            {
                Input.AreChanged = value;
                Modules.AreChanged = value;
                File.AreChanged = value;
                Plugins.AreChanged = value;
                Visual.AreChanged = value;
                this.System.AreChanged = value;
                this.Network.AreChanged = value;
                Macros.AreChanged = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no handler is attached, PropertyChanged is null and no event is raised.
        /// </summary>
        void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}

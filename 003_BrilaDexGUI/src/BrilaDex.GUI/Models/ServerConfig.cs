/*
 * Groups device, server and spindle settings into one bindable configuration object. DeepClone
 * goes through a private copy constructor that calls DeepClone on each of the three sections, so
 * the copy holds none of the source's section references and edits to one don't show in the other.
 */
using System.Runtime.CompilerServices;
using BrilaDex.GUI.Shared.Abstract;

namespace BrilaDex.GUI.Models {
	using System.ComponentModel;

	public class ServerConfig : INotifyPropertyChanged, IDeepClonable<ServerConfig>
	{
		private DeviceSettings device;
		private ServerSettings server;
		private SpindleSettings spindle;

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ServerConfig()
		{
			Device = new DeviceSettings();
			Server = new ServerSettings();
			Spindle = new SpindleSettings();
		}

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ServerConfig(ServerConfig obj)
		{
			Device = obj.Device.DeepClone();
			Server = obj.Server.DeepClone();
			Spindle = obj.Spindle.DeepClone();
		}

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServerConfig DeepClone()
        {
            return new ServerConfig(this);
        }

		// I'm trying to preserve this class as immutable, but unfortunatelly binding does not work with constructor only parameters, so
		// here we go: hand-wired INotifyPropertyChanged
		public DeviceSettings Device
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return device; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				device = value;
				RaisePropertyChanged(nameof(Device));
			}
		}

		public ServerSettings Server
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return server; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				server = value;
				RaisePropertyChanged(nameof(Server));
			}
		}

		public SpindleSettings Spindle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return spindle; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				spindle = value;
				RaisePropertyChanged(nameof(Spindle));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaisePropertyChanged(string p)
		{
			// The delegate is read into a local once, so the null check and the call see the same
			// handler.
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(p));
			}
		}
	}
}

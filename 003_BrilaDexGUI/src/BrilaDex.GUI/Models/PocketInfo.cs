/*
 * Holds a pocket's name and a not-used flag as a bindable model: each setter stores a new value
 * and raises PropertyChanged with that property's name only when the value differs from the old
 * one.
 */
using System.Runtime.CompilerServices;
using BrilaDex.GUI.ViewModels;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    public class PocketInfo : INotifyPropertyChanged 
    {
		private string name;
		private bool notUsed;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return name; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Comparing first means assigning an equal string raises no event, so bindings
				// aren't refreshed needlessly.
				if (name != value)
				{
					name = value;
					RaisePropertyChanged(nameof(Name));
				}
			}
		}

		public bool NotUsed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return notUsed; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (notUsed != value)
				{
					notUsed = value;
					RaisePropertyChanged(nameof(NotUsed));
				}
			}
		}

	    [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	    public PocketInfo()
        {
            Name=string.Empty;
	        NotUsed = false;
        }

	    [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PocketInfo(string name, bool notUsed=true)
        {
            Name = name;
	        NotUsed = notUsed;
        }

		public event PropertyChangedEventHandler PropertyChanged;

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RaisePropertyChanged(string p)
		{
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(p));
			}
		}
    }
}

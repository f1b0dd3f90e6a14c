/*
 * Wraps a device descriptor and checks packets: outgoing data passes through unchanged, and an
 * incoming packet is accepted only if it holds at least 8 bytes.
 */
using ZennoRix.Devices;
using ZennoRix.Communication;

namespace PacketChecking
{
	class PacketChecker:IPacketChecker
	{
		object local_dev;
	
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PacketChecker( DevDescr dev )
		{
			local_dev = dev;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte[] prepare( byte[] data )
		{
			return data;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte[] parse( byte[] readedBytes )
		{
			// Replies shorter than 8 bytes are rejected with null; longer ones are returned as
			// they are.
			if ( readedBytes.Length < 8 ) 
				return null;
			return readedBytes;
		}
	}
}

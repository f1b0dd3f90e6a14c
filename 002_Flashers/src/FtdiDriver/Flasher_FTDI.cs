/*
 * Opens, configures, reads from and writes to an FTDI device through the native FTD2XX library,
 * keeping the single native handle in ftHandle. A device is picked either by resolving a displayed
 * key to a serial number or by setting the name directly, and OpenDevice then opens it by that
 * name. Reads and writes work byte by byte, and a read that times out throws instead of returning.
 * CheckConnection opens the device if needed, sends a probe, matches the reply's prefix and closes
 * it again.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using ZennoRix.Flashers;

#pragma warning disable 1591

namespace FtdiDriver
{
	class FtdiDevice : DeviceBase
	{
		private unsafe struct DeviceHandle
		{
			public void* p;
		}

		/// <summary>
		/// Null means no device is open; IsOpen, HasHandle and the guards in the read and write
		/// methods all test this pointer.
		/// </summary>
		private DeviceHandle ftHandle;
		/// <summary>
		/// Filled in parallel with deviceSerials, so the same index gives one device's description
		/// and serial.
		/// </summary>
		private string[] deviceDescriptions;
		private string[] deviceSerials;
		/// <summary>
		/// Name handed to FT_OpenEx; it is set by SetDeviceName or SetWriteData, and one of them
		/// must run before OpenDevice.
		/// </summary>
		private string deviceName;

		//==========================DLL Import==============================================
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_ListDevices( uint p1, void* p2, uint p3 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_ListDevices( void* p1, void* p2, uint p3 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_Open( int p1, void** p2 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_OpenEx( void* p1, uint p2, void** p3 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_Close( void* p1 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_Read( void* p1, void* p2, uint p3, uint* p4 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_Write( void* p1, void* p2, uint p3, uint* p4 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_GetQueueStatus( void* p1, uint* p2 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_SetTimeouts( void* p1, uint p2, uint p3 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_SetBaudRate( void* p1, uint p2 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_Purge( void* p1, uint p2 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_SetLatencyTimer( void* p1, byte p2 );
		[DllImport("FTD2XX.dll")]
		static extern unsafe uint FT_SetUSBParameters( void* p1, uint p2, uint p3 );

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public unsafe FtdiDevice()
		{
			ftHandle.p = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetDeviceName( string id )
		{
			// Resolves the key built by BuildDeviceKey back to a serial number, and stores an
			// empty string when nothing matches.
			deviceName = GetPortFTDI( id );
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetWriteData( string id )
		{
			deviceName = id;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TryClose()
		{
			try {
				// Any exception, including a failed FT_Close, is swallowed.
				CloseDevice();
			} catch {

			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildDeviceKey( string description, string serial )
		{
			return description + LookupString( 1224 ) + serial + LookupString( 1232 );
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetPortFTDI( string id )
		{
			// Returns the serial at the first index whose rebuilt key equals id.
			for ( int i = 0; i < deviceDescriptions.Length; i++ ) {
				if ( BuildDeviceKey( deviceDescriptions[i], deviceSerials[i] ) == id ) {
					return deviceSerials[i];
				}
			}
			return "";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsOpen()
		{
			return HasHandle();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public unsafe bool OpenDevice()
		{
			// Reopening first releases any handle that is still held.
			if ( IsOpen() ) CloseDevice();
			IntPtr intBuff = System.Runtime.InteropServices.Marshal.AllocHGlobal( 64 );
			byte* buff = ( byte* )intBuff.ToPointer();
			for ( int i = 0; i < deviceName.Length; i++ ) {
				// Each character keeps only its low byte, and a terminating zero is added after
				// the last one.
				buff[i] = ( byte )deviceName.ToCharArray()[i];
			}
			buff[deviceName.Length] = 0;
			void* handle = null;
			// A status of 0 means success; on any other status ftHandle stays null and the method
			// returns false.
			if ( FT_OpenEx( ( void* )buff, 0x40000001, &handle ) == 0 ) {
				ftHandle.p = handle;
				// The read timeout defaults to 500 ms and the write timeout to 50 ms;
				// SetReadTimeout can change the read value later.
				if ( FT_SetTimeouts( ( void* )ftHandle.p, 500, 50 ) != 0 ) throw new EFTDIException( "Flasher_FTDI: SetCommTimeouts: Port settings error" );
			}
			bool opened = ( void* )ftHandle.p != null;
			System.Runtime.InteropServices.Marshal.FreeHGlobal( new IntPtr( ( void* )buff ) );
			return opened;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public unsafe void CloseDevice()
		{
			if ( ( void* )ftHandle.p != null ) {
				// The handle is cleared only after a successful close, so a failed close throws
				// and IsOpen keeps returning true.
				if ( FT_Close( ( void* )ftHandle.p ) != 0 ) {
					throw new EFTDIException( "Flasher_FTDI: Close: Port close" );
				}
				ftHandle.p = null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public unsafe void SetReadTimeout( int readToutMs )
		{
			if ( ( void* )ftHandle.p == null ) throw new EFTDIException( "Flasher_FTDI: SetCommTimeouts: Port is null" );
			else if ( FT_SetTimeouts( ( void* )ftHandle.p, (uint)readToutMs, 50 ) != 0 ) throw new EFTDIException( "Flasher_FTDI: SetCommTimeouts: Port settings error" );
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public unsafe uint GetRxQueueCount()
		{
			uint len;
			// Returns the number of bytes waiting to be read.
			if ( FT_GetQueueStatus( ( void* )ftHandle.p, &len ) != 0 ) throw new EFTDIException( "Flasher_FTDI: GetRxBytes: Error in get bytes" );
			return len;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public unsafe bool HasHandle()
		{
			return ( void* )ftHandle.p != null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public unsafe void Purge()
		{
			// Does nothing when no device is open.
			if ( IsOpen() )
				if ( FT_Purge( ( void* )ftHandle.p, 1 ) != 0 ) 
					throw new EFTDIException( "Flasher_FTDI: Purge: Port purge error" );
		}

		public void Reset() { Purge(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool ReadLine( out string s )
		{
			char readedByte;
			s = "";
			readedByte = ReadChar();
			// Collects characters until '\n'; a '\r' ends the line early, and the text read so far
			// is returned without it.
			while ( readedByte != '\n' ) {
				if ( readedByte == '\r' ) return true;
				s = s + readedByte;
				readedByte = ReadChar();
			}
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public unsafe byte ReadByte()
		{
			byte returnBuffer = 0;
			if ( ( void* )ftHandle.p == null ) throw new EFTDIException( "Flasher_FTDI: ReadByte: Port is null" );
			else {
				uint len;
				if ( FT_Read( ( void* )ftHandle.p, ( void* )&returnBuffer, 1, &len ) != 0 )
					throw new EFTDIException( "Flasher_FTDI: ReadByte: Error in read" );
				// With a zero byte count the read timeout ran out without data, so this throws
				// instead of returning a value; ReadChar and ReadLine therefore end only with data
				// or an exception.
				if ( len == 0 )
					throw new EFTDIException( LookupString( 1572 ) );
			}
			return returnBuffer;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public char ReadChar()
		{
			// The byte maps straight to a char in the range 0–255.
			return ( char )ReadByte();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetID()
		{
			string returnStr;
			if ( !ReadLine( out returnStr ) ) throw new FlasherException( "Flasher_UAI2: GetID: readed id eror" );
			// Strips the line-end strings from the received line before it is compared.
			return StripLineEnds( returnStr );
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string StripLineEnds( string val )
		{
			val = val.Replace( LookupString( 984 ), "" );
			return val.Replace( LookupString( 1218 ), "" );
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public unsafe void WriteText( string s )
		{
			if ( ftHandle.p == null ) {
				throw new EFTDIException( "Flasher_FTDI: WriteString: Port is null" );
			}
			IntPtr intBuffNew = System.Runtime.InteropServices.Marshal.AllocHGlobal( s.Length );
			try {
				byte* buffNew = ( byte* )intBuffNew.ToPointer();
				char[] chars = s.ToCharArray();
				for ( int i = 0; i < chars.Length; i++ ) {
					// Characters are narrowed to their low byte, so "AT" is sent as 0x41 0x54.
					buffNew[i] = ( byte )chars[i];
				}
				uint len;
				uint st;
				st = FT_Write( ( void* )ftHandle.p, ( void* )( buffNew ), ( uint )chars.Length, &len );
				if ( st != 0 ) {
					throw new EFTDIException( "Flasher_FTDI: WriteString: Can't write to port" );
				}
				// A partial write counts as a failure just like a nonzero status; the buffer is
				// freed in finally on every path.
				if ( len != chars.Length ) {
					throw new EFTDIException( "Flasher_FTDI: WriteString: Can't write to port" );
				}
			} finally {
				System.Runtime.InteropServices.Marshal.FreeHGlobal( intBuffNew );
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CheckConnection()
		{
			if ( !IsOpen() ) OpenDevice();
			WriteText( LookupString( 984 ) );
			// The 100 ms pause and the Purge afterwards drop whatever the first write made the
			// device send, so the line read later answers only the second write.
			Thread.Sleep( 100 );
			Purge();
			WriteText( LookupString( 812 ) );

			string returnStr = GetID();
			CloseDevice();

			// The connection counts as working only if the reply starts with the expected resource
			// string.
			return returnStr.StartsWith( LookupString( 1812 ) );
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte[] ReadBlock( int count )
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteBlock( byte[] data )
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string LookupString( int id )
		{
			// Returns the program's string resource stored under the given number.
			return ( string )Resources.ResourceStrings.G7aMhT4pkW( id );
		}
	}
}

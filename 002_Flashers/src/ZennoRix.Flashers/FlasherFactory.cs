/*
 * Waits for a device to appear in bootloader mode on its transport and then builds a flasher for
 * it. CreateFlasher first tries a PIC-only path for FTDI devices. Otherwise it calls
 * WaitForBootloader, which polls one of four discovery helpers until a match is found or time runs
 * out, then picks a protocol and transport from the top byte of the matched device's version. Each
 * WaitBootloader helper returns the discovered descriptor equal to the requested one, or null.
 */
using System;
using System.Threading;
using System.Linq;

using ZennoRix.Devices;
using ZennoRix.Communication;

using BroadcastDiscovery;
using FlasherProtocols;
using FlasherStubs;
using FtdiDriver;
using SerialTransport;
using UdpTransport;
using UsbCommunication;
using UsbDeviceLink;

namespace ZennoRix.Flashers
{
    public class FlasherFactory : IFlasherFactory
    {
        /// <summary>
        /// Runs one UDP discovery pass and returns the first descriptor equal to a_device, or null
        /// if none matches.
        /// </summary>
        private DevDescr WaitBootloaderUDP( DevDescr a_device )
        {
            foreach ( DevDescr d in DiscoveryUDP.Search() )
            {
                if ( d.Equals( a_device ) )
                {
                    return d;
                }
            }

            return null;
        }

        private DevDescr WaitBootloaderUSB( USBDevDescr a_device )
        {
            // The caller passes the result of an `as` cast, so a descriptor of another type
            // arrives as null and the caller keeps polling until its deadline.
            if ( a_device == null )
            {
                return null;
            }

            foreach ( DevDescr d in DiscoveryUSB.Search( a_device.VID, a_device.PID, a_device.Family ) )
            {
                if ( d.Equals( a_device ) )
                {
                    return d;
                }
            }

            return null;
        }

        private DevDescr WaitBootloaderUART( UARTDevDescr a_device )
        {
            // FTDI-family UART devices are found over USB using fixed vendor and product IDs.
            // SingleOrDefault throws InvalidOperationException if more than one device matches,
            // and the caller's catch does not handle that exception.
            if ( a_device.Family == DevFamily.FTDI )
            {
                return DiscoveryUSB.Search( 0x0403, 0x8961, a_device.Family ).SingleOrDefault( delegate( DevDescr device )
                {
                    return device.Equals( a_device, true );
                } );
            }

            // Other families are looked up directly by family and port name.
            return DiscoveryUART.Search( a_device.Family, a_device.PortName );
        }

        private DevDescr WaitBootloaderFTDI( FTDIDevDescr a_device )
        {
            if ( a_device == null )
            {
                return null;
            }

            // Enumerates ports through a new CommFTDI and filters them by a_device's version.
            foreach ( DevDescr d in DiscoveryFTDI.Search( new CommFTDI().GetPorts(), a_device.VerInt ) )
            {
                if ( d.Equals( a_device ) )
                {
                    return d;
                }
            }

            return null;
        }

        public DevDescr WaitForBootloader( DevDescr a_device, DevMediaType a_flash_media )
        {
            DevDescr match = null;

            // The deadline is 20 seconds from now. With the 500 ms sleep between passes, that
            // allows about 40 discovery attempts.
            DateTime endDT = DateTime.Now.AddMilliseconds( 20000 );

            while ( true )
            {
                try
                {
                    // Unsupported media return null at once instead of waiting or throwing.
                    switch ( a_flash_media )
                    {
                        case DevMediaType.UDP:
                            match = WaitBootloaderUDP( a_device );
                            break;
                        case DevMediaType.UART:
                            match = WaitBootloaderUART( a_device as UARTDevDescr );
                            break;
                        case DevMediaType.FTDI:
                            match = WaitBootloaderFTDI( a_device as FTDIDevDescr );
                            break;
                        case DevMediaType.USB:
                            match = WaitBootloaderUSB( a_device as USBDevDescr );
                            break;
                        default:
                            return null;
                    }

                    if ( match != null )
                    {
                        // Switch to Bootloader mode if FTDI device

                        if ( match.MediaType == DevMediaType.FTDI )
                        {
                            // An FTDI match counts as being in bootloader only if a connection
                            // opened with its serial succeeds. The requested descriptor, not
                            // match, is then marked BLMode and returned.
                            FtdiDevice ftdi = new FtdiDevice();
                            ftdi.SetWriteData( match.SerialStr );

                            if ( ftdi.CheckConnection() )
                            {
                                FTDIDevDescr fd = a_device as FTDIDevDescr;
                                fd.BLMode = true;
                                return fd;
                            }
                        }
                        // We are in Bootloader mode
                        else if ( match.BLMode )
                        {
                            // Other media end the wait only when the discovered descriptor already
                            // reports BLMode. Otherwise polling continues.
                            return match;
                        }
                    }
                }
                catch ( FlasherException )
                {
                }

                // Only FlasherException is treated as "not found yet". The deadline is checked
                // after the sleep, so at least one pass always runs and the total wait can exceed
                // 20 seconds by the search time.
                Thread.Sleep( 500 );

                DateTime curDT = DateTime.Now;

                if ( endDT.Ticks <= curDT.Ticks )
                {
                    break;
                }
            }

            // match holds the result of the final pass, possibly null, and is appended to the
            // message.
            throw new FlasherException( "Unable to switch to Bootloader, please power cycle the device" + match );
        }

        public IFlasher CreateFlasher( DevDescr a_device )
        {
            // FTDI devices try the PIC flasher first. A null result, for a non-PIC type, falls
            // through to the generic path below, which waits for the bootloader again.
            if ( a_device.MediaType == DevMediaType.FTDI )
            {
                DeviceFlashing.DeviceFlasher ftdiFlasher = CreateFtdiFlasher( a_device );

                if ( ftdiFlasher != null )
                {
                    return ftdiFlasher;
                }
            }

            DevMediaType media = a_device.MediaType;

            DevDescr match = WaitForBootloader( a_device, media );

            // The top 8 bits of VerInt choose the protocol generation. For example, 0x03010200 >>
            // 24 = 3. Any value other than 2 or 3 returns null.
            uint flashMode = match.VerInt >> 24;

            DeviceBase commDevice = null;
            DeviceTransport protocol = null;

            if ( flashMode == 2 )
            {
                protocol = new FlasherProtocol();

                // In mode 2, any media other than UDP is treated as USB through the cast.
                if ( media == DevMediaType.UDP )
                {
                    commDevice = new UdpConnection( ( match as IPDevDescr ).Address );
                }
                else
                {
                    USBDevDescr usbDevice = match as USBDevDescr;
                    commDevice = new UsbCommTransport( usbDevice.VID, usbDevice.PID, match.SerialStr );
                }
            }
            else if ( flashMode == 3 )
            {
                protocol = new DeviceFlashing3.FlashProtocol();

                // In mode 3, UDP maps to broadcast and UART to serial. Every other media type,
                // FTDI included, uses the USB transport.
                switch ( media )
                {
                    case DevMediaType.UDP:
                        commDevice = new BroadcastChannel( match );
                        break;

                    case DevMediaType.UART:
                        commDevice = new SerialPortTransport( match );
                        break;

                    default:
                        commDevice = new UsbDeviceTransport( match );
                        break;
                }
            }
            else
            {
                return null;
            }

            // Both generations share one flasher class and differ only in transport and protocol.
            return new DeviceFlashing2.DeviceFlasher( match, commDevice, protocol );
        }

        private DeviceFlashing.DeviceFlasher CreateFtdiFlasher( DevDescr a_device )
        {
            // The wait runs before the type check, so a timeout throws even for non-PIC devices.
            DevDescr match = WaitForBootloader( a_device, a_device.MediaType );

            if ( a_device.Type != DevTypes.dsPIC && a_device.Type != DevTypes.PIC )
            {
                return null;
            }

            // The FTDI device is paired with NullFlasherProtocol rather than a framed protocol.
            return new DeviceFlashing.DeviceFlasher( match, new FtdiDevice(), new NullFlasherProtocol() );
        }
    }
}

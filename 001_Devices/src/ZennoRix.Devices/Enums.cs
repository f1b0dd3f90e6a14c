using System;

namespace ZennoRix.Devices
{
    // the board type byte the devices report (frames, descriptors, serial numbers' top byte)
    public enum DevTypes : byte
    {
        Unknown = 0,
        PLCM4x, PLCMLPT, PLCMLPT2, PLCME1, PLCME1b, PLCME3, PLC230, PLCME4, PLCME5, PLCME7, PX1, PX2, PLX1,
        PLCS_L, PLC001, PLC002,
        PLD880_G2, PLDS880, PLD545_G4, PLD8220_G3, PLS15220, PLDS880_L4, PLD1090S, PLDB2080, PLDB2080S,
        Pendant, TH1, THC_THC1, THC_THC2, THC_THC3, GC1,
        UnsupportedDevice = 0xFF,
        // the FTDI boards by their controller, as the FTDI flasher names them
        dsPIC = PLCM4x,
        PIC = PLCMLPT,
    }

    public enum DevFamily { Any, Unknown, FTDI, Gordeo, PLC001, PLC002, PLCM, PLCS, PLD, Pendant, THC }

    public enum DevMediaType
    {
        Unknown,
        Ethernet,
        UDP = Ethernet,
        FTDI,
        UART,
        USB,
        Usb = USB,
    }

    public enum RequestError { Ok, Busy, ReadWrite, ExceptionThrown }

    // command byte of the binary bootloader frames
    public enum FrameCommand : byte { Ping = 0x01, ReadInfo = 0x02, ReadVer = 0x03, Erase_flash_n_bootgen = 0x04 }

    [Flags]
    public enum ProbeFlags
    {
        NONE = 0,
        COM_FAILED = 1,
        INACCESSIBLE = 2,
        DEVICE_INFO_NOT_READ = 4,
        OPEN_FAILED = 8,
        DEVICE_ID_FOUND = 16,
        FLASH_VER_FOUND = 32,
        FLASH_VER_READ = 64,
        EXCEPTION_THROWN = 128,
        DEVICE_DETECTED = 256,
        WRONG_RESPONSE = 512,
    }

    public enum EventType { ConfigurationChanged, Insertion, Removal }
}

/*
 * Encodes display values into the fixed byte layout of a WHB04L output frame. Each of six
 * coordinates becomes a sign, a 16-bit whole part and a 16-bit four-digit fraction whose top bit
 * carries the sign. The fro, sro, feed and spindle values become plain 16-bit integers. The jog
 * step and units each map to one code byte, and five trailing bytes are zero. Everything is
 * computed once in the constructor and exposed through getters only, so a frame cannot be changed
 * after it is built.
 */
using System;
using System.Text;

namespace BrilaDex.Plugins.Pendant.XHCModule
{
    /// <summary>
    /// Being a struct, default(WHB04LOutputFrame) has every byte zero, including TxLenFrame, which
    /// the constructor otherwise sets to 0x06.
    /// </summary>
    public struct WHB04LOutputFrame
    {
        byte                       _txLenFrame;
        byte                       _magicMajor;
        byte                       _magicMinor;
        byte                       _day;
        /// <summary>
        /// Work coordinates per axis: the Int bytes hold the whole part and the Div bytes hold the
        /// signed fraction, with Major taking BitConverter's first byte and Minor its second.
        /// </summary>
        byte                       _xwcIntMajor, 
                                   _xwcIntMinor, 
                                   _xwcDivMajor, 
                                   _xwcDivMinor, 

                                   _ywcIntMajor, 
                                   _ywcIntMinor, 
                                   _ywcDivMajor, 
                                   _ywcDivMinor, 
                            
                                   _zwcIntMajor, 
                                   _zwcIntMinor, 
                                   _zwcDivMajor, 
                                   _zwcDivMinor;
        /// <summary>
        /// Machine coordinates, laid out the same way as the work coordinates.
        /// </summary>
        byte                       _xmcIntMajor, 
                                   _xmcIntMinor, 
                                   _xmcDivMajor, 
                                   _xmcDivMinor, 

                                   _ymcIntMajor, 
                                   _ymcIntMinor, 
                                   _ymcDivMajor, 
                                   _ymcDivMinor, 

                                   _zmcIntMajor, 
                                   _zmcIntMinor, 
                                   _zmcDivMajor, 
                                   _zmcDivMinor;

        /// <summary>
        /// The fro, sro, feed and spindle arguments, each stored as the two bytes of a truncated
        /// UInt16; the spindle value lands in the Sov pair.
        /// </summary>
        byte                       _froMajor, 
                                   _froMinor, 
                                   _sroMajor, 
                                   _sroMinor, 

                                   _feedMajor, 
                                   _feedMinor, 
                                   _sovMajor, 
                                   _sovMinor;
        /// <summary>
        /// Multiplier holds the jog step code, Measure holds the units flag, and the five NA bytes
        /// are always zero.
        /// </summary>
        byte                       _multiplier, 
                                   _measure, 
                                   _na1, 
                                   _na2, 
                                   _na3, 
                                   _na4, 
                                   _na5;

        public byte TxLenFrame { get { return _txLenFrame; } }
        public byte MagicMajor { get { return _magicMajor; } }
        public byte MagicMinor { get { return _magicMinor; } }
        public byte Day        { get { return _day;        } }
        public byte XWCIntMajor{ get { return _xwcIntMajor; } }
        public byte XWCIntMinor { get { return _xwcIntMinor; } }
        public byte XWCDivMajor { get { return _xwcDivMajor; } }
        public byte XWCDivMinor { get { return _xwcDivMinor; } }
        public byte YWCIntMajor { get { return _ywcIntMajor; } }
        public byte YWCIntMinor { get { return _ywcIntMinor; } }
        public byte YWCDivMajor { get { return _ywcDivMajor; } }
        public byte YWCDivMinor { get { return _ywcDivMinor; } }
        public byte ZWCIntMajor { get { return _zwcIntMajor; } }
        public byte ZWCIntMinor { get { return _zwcIntMinor; } }
        public byte ZWCDivMajor { get { return _zwcDivMajor; } }
        public byte ZWCDivMinor { get { return _zwcDivMinor; } }
        public byte XMCIntMajor { get { return _xmcIntMajor; } }
        public byte XMCIntMinor { get { return _xmcIntMinor; } }
        public byte XMCDivMajor { get { return _xmcDivMajor; } }
        public byte XMCDivMinor { get { return _xmcDivMinor; } }
        public byte YMCIntMajor { get { return _ymcIntMajor; } }
        public byte YMCIntMinor { get { return _ymcIntMinor; } }
        public byte YMCDivMajor { get { return _ymcDivMajor; } }
        public byte YMCDivMinor { get { return _ymcDivMinor; } }
        public byte ZMCIntMajor { get { return _zmcIntMajor; } }
        public byte ZMCIntMinor { get { return _zmcIntMinor; } }
        public byte ZMCDivMajor { get { return _zmcDivMajor; } }
        public byte ZMCDivMinor { get { return _zmcDivMinor; } }

        public byte FROMajor { get { return _froMajor; } }
        public byte FROMinor { get { return _froMinor; } }
        public byte SROMajor { get { return _sroMajor; } }
        public byte SROMinor { get { return _sroMinor; } }
        public byte FeedMajor { get { return _feedMajor; } }
        public byte FeedMinor { get { return _feedMinor; } }
        public byte SovMajor { get { return _sovMajor; } }
        public byte SovMinor { get { return _sovMinor; } }
        public byte Multiplier { get { return _multiplier; } }
        public byte Measure { get { return _measure; } }
        public byte NA1 { get { return _na1; } }
        public byte NA2 { get { return _na2; } }
        public byte NA3 { get { return _na3; } }
        public byte NA4 { get { return _na4; } }
        public byte NA5 { get { return _na5; } }

        /// <summary>
        /// All value arguments default to zero, continuous step and millimetres, so only the three
        /// header bytes are required.
        /// </summary>
        public WHB04LOutputFrame(byte magicMinor,       byte magicMajor, byte dayNumber,
                                 double workX = 0,      double workY = 0,     double workZ = 0,
                                 double machineX = 0,   double machineY = 0,  double machineZ = 0,
                                 double fro = 0,        double sro = 0,       double feed = 0,     double spindle = 0,
                                 JogStepDisplayMode step = JogStepDisplayMode.Continuous,   byte units = (byte)0x00)
        {
            // Signs are removed first so that truncation and the fraction step below work on
            // magnitudes; each sign returns later as bit 15 of its fraction word.
            bool     negativeWorkX = false;
            bool     negativeWorkY = false;
            bool     negativeWorkZ = false;
            bool     negativeMachineX = false;
            bool     negativeMachineY = false;
            bool     negativeMachineZ = false;

            // For example, workX = -2.5 sets negativeWorkX and continues with 2.5.
            if (workX < 0)
            {
                negativeWorkX = true;
                workX = -workX;
            }
            else
            {
                negativeWorkX = false;
            }

            if (workY < 0)
            {
                negativeWorkY = true;
                workY = -workY;
            }
            else
            {
                negativeWorkY = false;
            }

            if (workZ < 0)
            {
                negativeWorkZ = true;
                workZ = -workZ;
            }
            else
            {
                negativeWorkZ = false;
            }

            if (machineX < 0)
            {
                negativeMachineX = true;
                machineX        = -machineX;
            }
            else
            {
                negativeMachineX = false;
            }

            if (machineY < 0)
            {
                negativeMachineY = true;
                machineY = -machineY;
            }
            else
            {
                negativeMachineY = false;
            }

            if (machineZ < 0)
            {
                negativeMachineZ = true;
                machineZ = -machineZ;
            }
            else
            {
                negativeMachineZ = false;
            }

            // Whole part of each magnitude; for example, 12.75 becomes 12.
            UInt16 xWorkInt     = (UInt16)Math.Truncate(workX),
                   yWorkInt     = (UInt16)Math.Truncate(workY),
                   zWorkInt     = (UInt16)Math.Truncate(workZ),

                   xMachineInt  = (UInt16)Math.Truncate(machineX),
                   yMachineInt  = (UInt16)Math.Truncate(machineY),
                   zMachineInt  = (UInt16)Math.Truncate(machineZ);

            // BitConverter uses the platform byte order, so on a little-endian machine index 0
            // (the Major field) is the low byte: 12 gives 0x0C, 0x00.
            byte[] xWorkIntBytes = BitConverter.GetBytes(xWorkInt),
                   yWorkIntBytes = BitConverter.GetBytes(yWorkInt),
                   zWorkIntBytes = BitConverter.GetBytes(zWorkInt),

                   xMachineIntBytes = BitConverter.GetBytes(xMachineInt),
                   yMachineIntBytes = BitConverter.GetBytes(yMachineInt),
                   zMachineIntBytes = BitConverter.GetBytes(zMachineInt);

            // Fraction as four truncated decimal digits: 1.5 gives 15000 - 10000 = 5000, and 12.75
            // gives 127500 - 120000 = 7500. Floating-point error in the multiplication can make a
            // value come out one lower.
            UInt16 xWorkDiv = (UInt16)((workX * 10000d) - (Math.Truncate(workX) * 10000d)),
                   yWorkDiv = (UInt16)((workY * 10000d) - (Math.Truncate(workY) * 10000d)),
                   zWorkDiv = (UInt16)((workZ * 10000d) - (Math.Truncate(workZ) * 10000d)),

                   xMachineDiv = (UInt16)((machineX * 10000d) - (Math.Truncate(machineX) * 10000d)),
                   yMachineDiv = (UInt16)((machineY * 10000d) - (Math.Truncate(machineY) * 10000d)),
                   zMachineDiv = (UInt16)((machineZ * 10000d) - (Math.Truncate(machineZ) * 10000d));

            // The fraction is at most 9999, below 0x8000, so bit 15 is free for the sign. The
            // whole part carries no sign, so a value like -0.25 reads as negative only through
            // this bit.
            if (negativeWorkX) 
                xWorkDiv |= (UInt16)0x8000;

            if (negativeWorkY)
                yWorkDiv |= (UInt16)0x8000;

            if (negativeWorkZ)
                zWorkDiv |= (UInt16)0x8000;

            if (negativeMachineX)
                xMachineDiv |= (UInt16)0x8000;

            if (negativeMachineY)
                yMachineDiv |= (UInt16)0x8000;

            if (negativeMachineZ)
                zMachineDiv |= (UInt16)0x8000;

            // Worked trace for workX = -12.75: the whole part 12 gives 0x0C, 0x00, and the
            // fraction 7500 = 0x1D4C becomes 0x9D4C with the sign bit, stored as 0x4C, 0x9D on a
            // little-endian machine.
            byte[] xWorkDivBytes = BitConverter.GetBytes(xWorkDiv),
                   yWorkDivBytes = BitConverter.GetBytes(yWorkDiv),
                   zWorkDivBytes = BitConverter.GetBytes(zWorkDiv),

                   xMachineDivBytes = BitConverter.GetBytes(xMachineDiv),
                   yMachineDivBytes = BitConverter.GetBytes(yMachineDiv),
                   zMachineDivBytes = BitConverter.GetBytes(zMachineDiv);

            // These four values are cast straight to UInt16 with no sign handling and the fraction
            // dropped, so 99.9 becomes 99.
            byte[] froBytes = BitConverter.GetBytes((UInt16)fro),
                   sroBytes = BitConverter.GetBytes((UInt16)sro),

                   feedBytes = BitConverter.GetBytes((UInt16)feed),
                   spindleBytes = BitConverter.GetBytes((UInt16)spindle);

           
            // Same lead byte as each WHB04B output packet.
            _txLenFrame = (byte)0x06;
            _magicMajor = magicMajor;
            _magicMinor = magicMinor;
            _day = dayNumber;

            // All fields are independent, so the order of these assignments does not affect the
            // frame.
            _xwcIntMajor = xWorkIntBytes[0];
            _xwcIntMinor = xWorkIntBytes[1];

            _ywcIntMajor = yWorkIntBytes[0];
            _ywcIntMinor = yWorkIntBytes[1];

            _zwcIntMajor = zWorkIntBytes[0];
            _zwcIntMinor = zWorkIntBytes[1];

            _xmcIntMajor = xMachineIntBytes[0];
            _xmcIntMinor = xMachineIntBytes[1];

            _ymcIntMajor = yMachineIntBytes[0];
            _ymcIntMinor = yMachineIntBytes[1];

            _zmcIntMajor = zMachineIntBytes[0];
            _zmcIntMinor = zMachineIntBytes[1];

            _xwcDivMajor = xWorkDivBytes[0];
            _xwcDivMinor = xWorkDivBytes[1];

            _ywcDivMajor = yWorkDivBytes[0];
            _ywcDivMinor = yWorkDivBytes[1];

            _zwcDivMajor = zWorkDivBytes[0];
            _zwcDivMinor = zWorkDivBytes[1];

            _xmcDivMajor = xMachineDivBytes[0];
            _xmcDivMinor = xMachineDivBytes[1];

            _ymcDivMajor = yMachineDivBytes[0];
            _ymcDivMinor = yMachineDivBytes[1];

            _zmcDivMajor = zMachineDivBytes[0];
            _zmcDivMinor = zMachineDivBytes[1];

            _froMajor = froBytes[0];
            _froMinor = froBytes[1];

            _sroMajor = sroBytes[0];
            _sroMinor = sroBytes[1];

            _feedMajor = feedBytes[0];
            _feedMinor = feedBytes[1];

            _sovMajor = spindleBytes[0];
            _sovMinor = spindleBytes[1];

            // Maps the step mode to its device code; Continuous and any value outside the listed
            // cases both give 0x00.
            switch (step)
            {
                case JogStepDisplayMode.Continuous:
                    {
                        _multiplier = (byte)0x00;
                        break;
                    }
                case JogStepDisplayMode.One:
                    {
                        _multiplier = (byte)0x01;
                        break;
                    }
                case JogStepDisplayMode.Ten:
                    {
                        _multiplier = (byte)0x03;
                        break;
                    }
                case JogStepDisplayMode.Hundred:
                    {
                        _multiplier = (byte)0x08;
                        break;
                    }
                case JogStepDisplayMode.Thousand:
                    {
                        _multiplier = (byte)0x0a;
                        break;
                    }
                case JogStepDisplayMode.MPG:
                    {
                        _multiplier = (byte)0x0b;
                        break;
                    }

                default:
                    {
                        _multiplier = (byte)0x00;
                        break;
                    }
            }

            // Only exactly 1 selects inch (0x80); 0, 2 or any other byte gives millimetres.
            if (units == 1)
            {
                _measure = (byte)0x80; //inch
            }
            else
            {
                _measure = (byte)0x00; //mm
            }
            
            // These trailing bytes have no value source and are always zero.
            _na1 = (byte)0x00;
            _na2 = (byte)0x00;
            _na3 = (byte)0x00;
            _na4 = 0x00;
            _na5 = 0x00;
        }
    }
}

/*
 * Splits a display string into seven 8-byte packets for a WHB04B pendant. The text is
 * ASCII-encoded into a fixed 43-byte buffer, cut or space-padded to fit, then spread across the
 * packets after a lead byte and three header bytes in the first packet.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BrilaDex.Plugins.Pendant.XHCModule
{
    public class WHB04BOutputFrame
    {
        List<byte[]>                     _bytes;
        byte                              packInit  = 0x06;
        /// <summary>
        /// 43 = 4 text bytes in the first packet + 7 in each of the five middle packets + 4 in the
        /// last.
        /// </summary>
        int                               maxStringLength = 43;

        public List<byte[]> Bytes { get { return _bytes; } }

        public WHB04BOutputFrame(byte magicMinor, byte magicMajor, byte dayNumber, string stringToDisplay)
        {

            byte[] triplets = new byte[maxStringLength];
            // ASCII encoding replaces characters outside the ASCII range with '?', so every
            // character takes exactly one byte.
            byte[] tempByte = UTF8Encoding.ASCII.GetBytes(stringToDisplay);
            int framePayloadSize = tempByte.Length;

            if (framePayloadSize == maxStringLength)
            {
                Array.Copy(tempByte, triplets, framePayloadSize);
            }
            else if (framePayloadSize > maxStringLength)
            {
                Array.Copy(tempByte, triplets, maxStringLength);
            }
            else
            {
                Array.Copy(tempByte, triplets, framePayloadSize);

                // Padding runs from the last index down to the text length; for example, a 5-byte
                // string leaves indexes 5 to 42 as spaces.
                int    offset = maxStringLength - framePayloadSize;
                // pad with space if it is smaller
                for (int k = maxStringLength - 1; k >= maxStringLength - offset; k--)
                {
                    triplets[k] = (byte)32;
                }
            }

            int triplet_index = 0;
            byte minSize = 4;
            byte maxSize = 7;

            _bytes = new List<byte[]>();

            for (int packetIndex = 0; packetIndex < 7; packetIndex++)
            {
                byte[] s = new byte[8]; //packet size with packinit
                s[0] = packInit;

                if (packetIndex == 0)
                {
                    // Header order is major, minor, day, even though the constructor takes minor
                    // before major.
                    s[1] = magicMajor;
                    s[2] = magicMinor;
                    s[3] = dayNumber;

                    Array.Copy(triplets, triplet_index, s, 4, minSize);
                }
                else if (packetIndex <= 5)
                {
                    Array.Copy(triplets, triplet_index, s, 1, maxSize);
                }
                else if (packetIndex == 6)
                {
                    // The last packet carries only four text bytes; its bytes 5 to 7 stay zero.
                    Array.Copy(triplets, triplet_index, s, 1, minSize);
                }

                _bytes.Add(s);
                // Start of the next slice: packet 1 reads from 4, packet 2 from 11, and packet 6
                // from 39, so the last copy ends exactly at index 42.
                triplet_index = 4 + maxSize * packetIndex;

            }
        }
    }
}

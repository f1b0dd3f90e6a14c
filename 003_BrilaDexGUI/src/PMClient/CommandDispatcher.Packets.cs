/*
 * Serializes the client's outgoing action objects into byte packets. Each generator takes an
 * untyped object and returns null when it is not the expected action type. Otherwise it allocates
 * a buffer of exactly Header.PacketLength bytes and writes the header and payload fields at
 * offsets taken from PMConstants. The caller must already have set that length on the header, as
 * the dispatcher's send methods do before calling a generator. Each generator holds a lock on the
 * action object while reading it, so threads that lock the same object cannot change it mid-write.
 * Multi-byte numbers are written with BitConverter and follow the machine's byte order.
 */
using System;
using System.Text;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;

namespace PMClient
{
    internal partial class CommandDispatcher
    {
        #region Output Messages Generators

        /// <summary>
        /// Builds a subscribe request that lists several controls. After the header, each control
        /// takes one ControlIDSize slot, with its index number at the start of the slot and its
        /// type byte at ControlTypeOffset inside it. The header length comes from whoever built the
        /// SubscribeAction and is not recomputed here or in SendSubscribeCommand.
        /// </summary>
        static byte[] GenerateSubscribeRequestPacket(object c)
        {
            byte bType;
            byte bCommand;
            byte[] pArrBytes;
            byte[] pArrPacketLength;

            var subAction = c as SubscribeAction;

            if (null == subAction)
            {
                return null;
            }

            lock (subAction)
            {
                var packet = new byte[subAction.Header.PacketLength];

                // This generator writes the length bytes from index 0 and the command byte at
                // index 2 by fixed position.
                pArrPacketLength = BitConverter.GetBytes(subAction.Header.PacketLength);
                Array.Copy(pArrPacketLength, 0, packet, 0, pArrPacketLength.Length);

                bCommand = Convert.ToByte(subAction.Header.Command);
                packet[2] = bCommand;
                // Slot i starts at CMDHeaderSize + i*ControlIDSize, so the third control (i = 2)
                // starts two slots past the header. PacketLength must reach past the last slot, or
                // Array.Copy or the indexed write throws.
                for (var i = 0; i < subAction.ControlsInfo.Length; i++)
                {
                    pArrBytes = BitConverter.GetBytes(subAction.ControlsInfo[i].IndexNumber);
                    // Convert.ToByte throws OverflowException if the type's numeric value is above
                    // 255.
                    bType = Convert.ToByte(subAction.ControlsInfo[i].Type);

                    Array.Copy(pArrBytes, 0, packet, PMConstants.CMDHeaderSize + i*PMConstants.ControlIDSize, pArrBytes.Length);
                    packet[PMConstants.CMDHeaderSize + i*PMConstants.ControlIDSize + PMConstants.ControlTypeOffset] = bType;
                }

                return packet;
            }
        }

        /// <summary>
        /// Builds a string-value packet: header, one control id, then the value's UTF-8 bytes. When
        /// PacketLength was computed from the UTF-8 byte count, as SendText does, those bytes fill
        /// the rest of the buffer exactly.
        /// </summary>
        static byte[] GenerateStrValActionPacket(object c)
        {
            byte[] pArrPacketLength;
            byte bCommand;
            byte[] pPacketBytes;
            byte[] pArrBytes;
            byte bType;

            var strVal = c as StrValAction;

            if (null == strVal)
            {
                return null;
            }

            lock(strVal)
            {
                var fileRequest = new byte[strVal.Header.PacketLength];

                bCommand = Convert.ToByte(strVal.Header.Command);
                fileRequest[PMConstants.CMDOffset] = bCommand;

                pArrPacketLength = BitConverter.GetBytes(strVal.Header.PacketLength);

                Array.Copy(pArrPacketLength, 0, fileRequest, PMConstants.PacketLengthOffset, pArrPacketLength.Length);
                pArrBytes = BitConverter.GetBytes(strVal.ControlInfo.IndexNumber);
                Array.Copy(pArrBytes, 0, fileRequest, PMConstants.ControlIDOffset + PMConstants.IndexNumberOffset, pArrBytes.Length);

                bType = Convert.ToByte(strVal.ControlInfo.Type);
                fileRequest[PMConstants.ControlIDOffset + PMConstants.ControlTypeOffset] = bType;

                // The UTF-8 byte count can exceed the character count: "é" is one char but two
                // bytes, so the buffer size must come from the encoded length and not
                // string.Length. A null Value throws here.
                pPacketBytes = Encoding.UTF8.GetBytes(strVal.Value);

                Array.Copy(pPacketBytes, 0, fileRequest, (int) PMConstants.CMDHeaderSize + (int) PMConstants.ControlIDSize, pPacketBytes.Length);

                return fileRequest;
            }
        }

        /// <summary>
        /// Builds a button push/pull packet: a header with command and modifier bytes, then one
        /// control id and no payload, so PacketLength is the header plus one control id.
        /// </summary>
        static byte[] GenerateButtonActionPacket(object c)
        {
            PMControlType bControlType;
            byte bCommand;
            byte bModifiers;
            byte[] pArrPacketLength;
            byte[] pArrControlIndex;

            var bta = c as ButtonAction;
            if (null == bta)
            {
                return null;
            }

            lock (bta)
            {
                var fileRequest = new byte[bta.Header.PacketLength];

                pArrControlIndex = BitConverter.GetBytes(bta.ControlInfo.IndexNumber);
                bCommand = Convert.ToByte(bta.Header.Command);
                // The modifier byte is written only by this and the access-control generators; the
                // other packets leave it zero from the array allocation.
                bModifiers = Convert.ToByte(bta.Header.Modifiers);
                fileRequest[PMConstants.CMDOffset] = bCommand;
                fileRequest[PMConstants.CMDHeaderModifiersOffset] = bModifiers;
                pArrPacketLength = BitConverter.GetBytes(bta.Header.PacketLength);
                Array.Copy(pArrPacketLength, 0, fileRequest, (int) PMConstants.PacketLengthOffset, pArrPacketLength.Length);
                Array.Copy(pArrControlIndex, 0, fileRequest,
                            PMConstants.ControlIDOffset + PMConstants.IndexNumberOffset, pArrControlIndex.Length);
                bControlType = bta.ControlInfo.Type;
                fileRequest[PMConstants.ControlIDOffset + PMConstants.ControlTypeOffset] = Convert.ToByte(bControlType);
                return fileRequest;
            }
        }

        /// <summary>
        /// Builds a numeric-value packet: header, control id, then the value's BitConverter bytes.
        /// The modifier byte stays zero.
        /// </summary>
        static byte[] GenerateNumValActionPacket(object c)
        {
            PMControlType bControlType;
            byte bCommand;
            byte[] dControlValueBytes;
            byte[] pArrPacketLength;
            byte[] pArrControlIndex;
            int iIndex;
            var nva = c as NumValAction;

            if (null == nva)
            {
                return null;
            }

            lock(nva)
            {
                var fileRequest = new byte[nva.Header.PacketLength];

                pArrControlIndex = BitConverter.GetBytes(nva.ControlInfo.IndexNumber);
                bCommand = Convert.ToByte(nva.Header.Command);
                fileRequest[PMConstants.CMDOffset] = bCommand;
                pArrPacketLength = BitConverter.GetBytes(nva.Header.PacketLength);
                Array.Copy(pArrPacketLength, 0, fileRequest, (int)PMConstants.PacketLengthOffset, pArrPacketLength.Length);
                Array.Copy(pArrControlIndex, 0, fileRequest, PMConstants.ControlIDOffset + PMConstants.IndexNumberOffset, pArrControlIndex.Length);
                bControlType = nva.ControlInfo.Type;
                fileRequest[PMConstants.ControlIDOffset + PMConstants.ControlTypeOffset] = Convert.ToByte(bControlType);
                dControlValueBytes = BitConverter.GetBytes(nva.Value);
                // The value offset is measured from the start of the control id block, not from
                // the start of the buffer.
                iIndex = (int)PMConstants.ControlIDOffset + (int)PMConstants.ControlValueOffset;
                Array.Copy(dControlValueBytes, 0, fileRequest, iIndex, dControlValueBytes.Length);

                return fileRequest;
            }
        }

        /// <summary>
        /// Builds the file-ready packet. After the header its payload is file size, hash, file
        /// length, path length, then the UTF-8 path, each field starting where the previous
        /// fixed-size field ends. The path therefore begins at CMDHeaderSize + FileSizeFieldSize +
        /// HashSize + FileLengthFieldSize + FilePathLengthSize.
        /// </summary>
        static byte[] GenerateFileReadyPacket(object c)
        {
            byte bCommand;
            byte[] fileNameBytes;
            var fileReadyPacket = c as FileReadyAction;

            if (null == fileReadyPacket)
            {
                return null;
            }

            lock(fileReadyPacket)
            {
                var fileRequest = new byte[fileReadyPacket.Header.PacketLength];

                bCommand = Convert.ToByte(fileReadyPacket.Header.Command);
                fileRequest[PMConstants.CMDOffset] = bCommand;

                // Only the first FileSizeFieldSize bytes of the converted FileSize are copied; if
                // the field size is larger than the converted value, Array.Copy throws.
                Array.Copy(BitConverter.GetBytes(fileReadyPacket.FileSize), 0, fileRequest,
                            (int)PMConstants.CMDHeaderSize, (int)PMConstants.FileSizeFieldSize);
                Array.Copy(BitConverter.GetBytes(fileReadyPacket.Header.PacketLength), 0, fileRequest,
                            (int)PMConstants.PacketLengthOffset, (int)PMConstants.PacketLengthSize);
                // Hash must hold at least HashSize bytes or the copy throws; any extra bytes are
                // ignored.
                Array.Copy(fileReadyPacket.Hash, 0, fileRequest,
                            (int)PMConstants.CMDHeaderSize + (int)PMConstants.FileSizeFieldSize,
                            (int)PMConstants.HashSize);
                Array.Copy(BitConverter.GetBytes(fileReadyPacket.FileLength), 0, fileRequest,
                            (int)PMConstants.CMDHeaderSize + (int)PMConstants.FileSizeFieldSize + (int)PMConstants.HashSize,
                            (int)PMConstants.FileLengthFieldSize);
                Array.Copy(BitConverter.GetBytes(fileReadyPacket.FilePathLength), 0, fileRequest,
                            PMConstants.CMDHeaderSize + PMConstants.FileSizeFieldSize + PMConstants.HashSize +
                            PMConstants.FileLengthFieldSize,
                            (int)PMConstants.FilePathLengthSize);

                // FilePathLength must equal this UTF-8 byte count, as
                // SendRenderingPathToVisualizer sets it, so that the path ends exactly at the end
                // of the buffer.
                fileNameBytes = Encoding.UTF8.GetBytes(fileReadyPacket.FilePath);
                Array.Copy(fileNameBytes, 0, fileRequest,
                            PMConstants.CMDHeaderSize + PMConstants.FileSizeFieldSize + PMConstants.HashSize +
                            PMConstants.FileLengthFieldSize + PMConstants.FilePathLengthSize, fileNameBytes.Length);
                return fileRequest;
            }
        }

        /// <summary>
        /// Builds the access-control read-only packet: a header with command and modifier bytes,
        /// the hash at AccControlFirstHashOffset, then Readonly converted to a 4-byte Int32 placed
        /// directly after the hash.
        /// </summary>
        static byte[] GenerateAccControlSetReadonlyPacket(object c)
        {
            byte command;
            byte controlAttr;
            byte[] packetLength;

            var accControlSetMessage = c as AccessControlSetReadonlyAction;

            if (accControlSetMessage == null)
            {
                return null;
            }

            lock (accControlSetMessage)
            {
                var message = new byte[accControlSetMessage.Header.PacketLength];
                command = Convert.ToByte(accControlSetMessage.Header.Command);
                controlAttr = Convert.ToByte(accControlSetMessage.Header.Modifiers);
                message[PMConstants.CMDOffset] = command;
                message[PMConstants.CMDHeaderModifiersOffset] = controlAttr;
                packetLength = BitConverter.GetBytes(accControlSetMessage.Header.PacketLength);
                Array.Copy(packetLength, 0, message, (int)PMConstants.PacketLengthOffset, packetLength.Length);
                // The whole Hash array is copied, so its length decides where the flag goes. The
                // flag lands at AccControlFirstHashOffset + Hash.Length and must end within
                // PacketLength, or the next copy throws.
                Array.Copy(accControlSetMessage.Hash, 0, message, PMConstants.AccControlFirstHashOffset, accControlSetMessage.Hash.Length);
                Array.Copy(BitConverter.GetBytes(Convert.ToInt32(accControlSetMessage.Readonly)), 0, message, PMConstants.AccControlFirstHashOffset + accControlSetMessage.Hash.Length, 4);
                return message;
            }
        }

        /// <summary>
        /// Builds the password-change packet: a header, then the old and new hashes at their own
        /// fixed offsets, each copied as exactly HashSize bytes. A shorter hash array makes its
        /// copy throw.
        /// </summary>
        static byte[] GenerateAccControlChangePwdPacket(object c)
        {
            byte command;
            byte controlAttr;
            byte[] packetLength;

            var accControlSetMessage = c as AccessControlChangePwdAction;

            if (accControlSetMessage == null)
            {
                return null;
            }

            lock (accControlSetMessage)
            {
                var message = new byte[accControlSetMessage.Header.PacketLength];
                command = Convert.ToByte(accControlSetMessage.Header.Command);
                controlAttr = Convert.ToByte(accControlSetMessage.Header.Modifiers);
                message[PMConstants.CMDOffset] = command;
                message[PMConstants.CMDHeaderModifiersOffset] = controlAttr;
                packetLength = BitConverter.GetBytes(accControlSetMessage.Header.PacketLength);
                Array.Copy(packetLength, 0, message, (int)PMConstants.PacketLengthOffset, packetLength.Length);
                Array.Copy(accControlSetMessage.OldHash, 0, message, PMConstants.AccControlFirstHashOffset, (int)PMConstants.HashSize);
                Array.Copy(accControlSetMessage.NewHash, 0, message, PMConstants.AccControlSecondHashOffset, (int)PMConstants.HashSize);
                return message;
            }
        }
        #endregion
    }
}

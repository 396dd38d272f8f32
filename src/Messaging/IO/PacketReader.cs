/*
 * Reads length-prefixed UTF-8 strings from a network stream, the same layout
 * PacketBuilder.WriteString writes.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Raltetor.Src.Messaging.IO {
    public class PacketReader : BinaryReader {

        NetworkStream _ns;
        public PacketReader(NetworkStream ns) : base(ns) {
            _ns = ns;
        }

        public string ReadMessage() {
            int msgLength = ReadInt32();     //byte array is dynamic, e.g. read length (32 bit signed integer, 4 bytes) then read this given length for my bytes array.

            if (msgLength < 0) {
                // A negative prefix can't be a valid size, so reading stops here rather than
                // allocating.
                throw new InvalidDataException("Message length must not be negative.");
            }

            using MemoryStream msgBuffer = new MemoryStream();
            // The chunk is capped at 81920 bytes, so a huge declared length doesn't allocate that
            // much up front; a zero length gives an empty chunk and skips the loop.
            byte[] chunk = new byte[Math.Min(msgLength, 81920)];

            int totalRead = 0;
            while (totalRead < msgLength) {
                int read = _ns.Read(chunk, 0, Math.Min(chunk.Length, msgLength - totalRead));
                // Zero means the stream has ended; the loop stops and the decoded string is
                // shorter than declared.
                if (read == 0) {
                    break;
                }
                msgBuffer.Write(chunk, 0, read);
                totalRead += read;
            }

            // GetBuffer can be longer than the data written, so decoding is bounded by Length.
            var msg = Encoding.UTF8.GetString(msgBuffer.GetBuffer(), 0, (int)msgBuffer.Length);

            return msg;
        }
    }
}

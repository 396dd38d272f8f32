/*
 * Builds a binary packet in memory by appending fields in call order, then hands back everything
 * written as one byte array.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Raltetor.Src.Messaging.IO {
    public class PacketBuilder
    {
        MemoryStream _ms;
        public PacketBuilder()
        {
            _ms = new MemoryStream();
        }

        public void WriteOpCode(byte opcode)
        {
            _ms.WriteByte(opcode);
        }

        public void WriteString(string msg)
        {
            byte[] msgBytes = Encoding.UTF8.GetBytes(msg);
            int length = msgBytes.Length;
            // The prefix is the UTF-8 byte count, not the character count, so "Fußball" gets 8,
            // not 7; BitConverter writes it in the machine's byte order.
            _ms.Write(BitConverter.GetBytes(length));
            _ms.Write(msgBytes);
        }

        public byte[] GetPacketBytes()
        {
            return _ms.ToArray();
        }
    }
}

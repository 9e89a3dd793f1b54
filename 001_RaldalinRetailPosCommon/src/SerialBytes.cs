/*
 * Exposes fixed byte sequences as static properties. Each getter builds a fresh array on every
 * call, so changing a returned array affects no other caller.
 */
using System;

namespace Raldalin.RetailPos.Common
{
    public static class SerialBytes
    {
        public static Byte[] BytesTk
        {
            get { return new Byte[] { 0x3c, 0x54, 0x4B, 0x3e, 0x09 }; }
        }

        public static Byte[] BytesZk
        {
            get { return new Byte[] { 0x3c, 0x5A, 0x4B, 0x3e, 0x09 }; }
        }

        public static Byte[] BytesNoneStatus
        {
            // The four status arrays share their first two bytes and differ only in the third.
            get { return new Byte[] { 0x03, 0x04, 0x00 }; }
        }

        public static Byte[] BytesZkStatus
        {
            get { return new Byte[] { 0x03, 0x04, 0x10 }; }
        }

        public static Byte[] BytesTkStatus
        {
            get { return new Byte[] { 0x03, 0x04, 0x20 }; }
        }

        public static Byte[] BytesZKTkStatus
        {
            get { return new Byte[] { 0x03, 0x04, 0x30 }; }
        }

    }
}

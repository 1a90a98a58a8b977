// Stand-in for Google.Protobuf.CodedOutputStream (the trimmed flavour ET uses): writes the real protobuf wire format.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace Google.Protobuf
{
    /// <summary>
    /// Writes into a byte array (which must be large enough, e.g. sized by CalculateSize) or,
    /// through a buffer, into a stream (call Flush at the end).
    /// </summary>
    public sealed class CodedOutputStream
    {
        private readonly byte[] buffer;
        private readonly int limit;
        private readonly Stream output;
        private int position;

        public CodedOutputStream(byte[] buffer, int offset, int length)
        {
            this.buffer = buffer;
            this.position = offset;
            this.limit = offset + length;
        }

        /// <summary>
        /// Unlike Google.Protobuf's CodedOutputStream, this stub is not disposable, so nothing
        /// writes out the buffered bytes or closes the stream except an explicit Flush.
        /// </summary>
        public CodedOutputStream(Stream output)
        {
            this.output = output;
            this.buffer = new byte[4096];
            this.limit = this.buffer.Length;
        }

        public void Flush()
        {
            if (this.output != null)
            {
                this.output.Write(this.buffer, 0, this.position);
                this.position = 0;
                this.output.Flush();
            }
        }

        // ---- calls made by the generated code ----

        public void WriteRawTag(byte b1)
        {
            WriteRawByte(b1);
        }

        public void WriteRawTag(byte b1, byte b2)
        {
            WriteRawByte(b1);
            WriteRawByte(b2);
        }

        public void WriteInt32(int value)
        {
            // Negative int32 values are sign-extended to 64 bits: always 10 bytes on the wire.
            if (value >= 0)
            {
                WriteRawVarint64((uint)value);
            }
            else
            {
                WriteRawVarint64((ulong)(long)value);
            }
        }

        public void WriteInt64(long value)
        {
            WriteRawVarint64((ulong)value);
        }

        public void WriteBool(bool value)
        {
            WriteRawByte(value ? (byte)1 : (byte)0);
        }

        public void WriteFloat(float value)
        {
            Span<byte> bytes = stackalloc byte[4];
            BinaryPrimitives.WriteSingleLittleEndian(bytes, value);
            for (int i = 0; i < 4; i++)
            {
                WriteRawByte(bytes[i]);
            }
        }

        public void WriteString(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            WriteRawVarint64((uint)bytes.Length);
            for (int i = 0; i < bytes.Length; i++)
            {
                WriteRawByte(bytes[i]);
            }
        }

        /// <summary>
        /// A nested message: its length, then its fields.
        /// </summary>
        public void WriteMessage(IMessage value)
        {
            WriteRawVarint64((uint)value.CalculateSize());
            value.WriteTo(this);
        }

        public static int ComputeInt32Size(int value)
        {
            return value >= 0 ? ComputeRawVarint64Size((uint)value) : 10;
        }

        public static int ComputeInt64Size(long value)
        {
            return ComputeRawVarint64Size((ulong)value);
        }

        public static int ComputeStringSize(string value)
        {
            int length = Encoding.UTF8.GetByteCount(value);
            return ComputeRawVarint64Size((uint)length) + length;
        }

        public static int ComputeMessageSize(IMessage value)
        {
            int length = value.CalculateSize();
            return ComputeRawVarint64Size((uint)length) + length;
        }

        // ---- used by FieldCodec / RepeatedField ----

        internal void WriteTag(uint tag)
        {
            WriteRawVarint64(tag);
        }

        internal void WriteLength(int length)
        {
            WriteRawVarint64((uint)length);
        }

        internal static int ComputeRawVarint64Size(ulong value)
        {
            int size = 1;
            while (value >= 0x80)
            {
                value >>= 7;
                size++;
            }
            return size;
        }

        private void WriteRawVarint64(ulong value)
        {
            while (value >= 0x80)
            {
                WriteRawByte((byte)(value | 0x80));
                value >>= 7;
            }
            WriteRawByte((byte)value);
        }

        private void WriteRawByte(byte value)
        {
            if (this.position == this.limit)
            {
                if (this.output == null)
                {
                    // Google.Protobuf throws OutOfSpaceException, an IOException, when the target
                    // array is full; this stub throws InvalidOperationException instead.
                    throw new InvalidOperationException("CodedOutputStream: out of space in the target array.");
                }
                this.output.Write(this.buffer, 0, this.position);
                this.position = 0;
            }
            this.buffer[this.position++] = value;
        }
    }
}

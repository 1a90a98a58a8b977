// Stand-in for Google.Protobuf.CodedInputStream (the trimmed flavour ET uses): reads the real protobuf wire format.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace Google.Protobuf
{
    /// <summary>
    /// Reads from a byte range. Nested messages and packed
    /// lists are read inside a limit; ReadTag returns 0 at the limit or at the end of the data.
    /// </summary>
    public sealed class CodedInputStream
    {
        private const int WireVarint = 0;
        private const int WireFixed64 = 1;
        private const int WireLengthDelimited = 2;
        private const int WireStartGroup = 3;
        private const int WireEndGroup = 4;
        private const int WireFixed32 = 5;

        private readonly byte[] buffer;
        private int position;
        private int limit;
        private uint lastTag;

        public CodedInputStream(byte[] buffer) : this(buffer, 0, buffer.Length)
        {
        }

        public CodedInputStream(byte[] buffer, int offset, int length)
        {
            if (offset < 0 || length < 0 || offset + length > buffer.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(length));
            }
            this.buffer = buffer;
            this.position = offset;
            this.limit = offset + length;
        }

        // ---- calls made by the generated code ----

        public uint ReadTag()
        {
            if (this.position >= this.limit)
            {
                this.lastTag = 0;
                return 0;
            }
            this.lastTag = (uint)ReadRawVarint64();
            if ((this.lastTag >> 3) == 0)
            {
                // Malformed data throws InvalidDataException in this stub, unlike Google.Protobuf,
                // which throws InvalidProtocolBufferException, an IOException, so a caller that
                // catches IOException does not catch these errors here.
                throw new InvalidDataException("Protocol message contained an invalid tag (zero).");
            }
            return this.lastTag;
        }

        public int ReadInt32()
        {
            return (int)ReadRawVarint64();
        }

        public long ReadInt64()
        {
            return (long)ReadRawVarint64();
        }

        public bool ReadBool()
        {
            return ReadRawVarint64() != 0;
        }

        public float ReadFloat()
        {
            return BinaryPrimitives.ReadSingleLittleEndian(Take(4));
        }

        public string ReadString()
        {
            int length = ReadLength();
            return Encoding.UTF8.GetString(Take(length));
        }

        /// <summary>
        /// A nested message: reads its length and merges that many bytes into the instance.
        /// </summary>
        public void ReadMessage(IMessage message)
        {
            int length = ReadLength();
            // This stub puts no limit on how deeply messages may nest, unlike Google.Protobuf,
            // whose default recursion limit is 100.
            int oldLimit = PushLimit(length);
            message.MergeFrom(this);
            // Google.Protobuf throws a truncated-message error when the nested message stops
            // before its length; this stub skips the rest quietly in PopLimit.
            PopLimit(oldLimit);
        }

        /// <summary>
        /// Skips the field whose tag ReadTag returned last, by its wire type.
        /// </summary>
        public void SkipLastField()
        {
            switch ((int)(this.lastTag & 7))
            {
                case WireVarint:
                    ReadRawVarint64();
                    break;
                case WireFixed64:
                    Take(8);
                    break;
                case WireLengthDelimited:
                    Take(ReadLength());
                    break;
                case WireStartGroup:
                    uint endTag = (this.lastTag & ~7u) | WireEndGroup;
                    uint tag;
                    while ((tag = ReadTag()) != endTag)
                    {
                        if (tag == 0)
                        {
                            throw new InvalidDataException("Protocol message ended inside a group.");
                        }
                        SkipLastField();
                    }
                    break;
                case WireFixed32:
                    Take(4);
                    break;
                default:
                    throw new InvalidDataException("Protocol message contained a tag with an invalid wire type.");
            }
        }

        // ---- used by RepeatedField ----

        internal uint LastTag
        {
            get { return this.lastTag; }
        }

        internal bool ReachedLimit
        {
            get { return this.position >= this.limit; }
        }

        internal int ReadLength()
        {
            int length = (int)ReadRawVarint64();
            if (length < 0)
            {
                throw new InvalidDataException("Protocol message contained a negative length.");
            }
            return length;
        }

        internal int PushLimit(int length)
        {
            int newLimit = this.position + length;
            if (newLimit > this.limit)
            {
                throw new InvalidDataException("Protocol message was truncated.");
            }
            int oldLimit = this.limit;
            this.limit = newLimit;
            return oldLimit;
        }

        internal void PopLimit(int oldLimit)
        {
            // Anything a nested reader left unread inside its limit is skipped.
            this.position = this.limit;
            this.limit = oldLimit;
        }

        private ulong ReadRawVarint64()
        {
            ulong result = 0;
            for (int shift = 0; shift < 70; shift += 7)
            {
                if (this.position >= this.limit)
                {
                    throw new InvalidDataException("Protocol message was truncated inside a varint.");
                }
                byte b = this.buffer[this.position++];
                result |= (ulong)(b & 0x7F) << shift;
                if (b < 0x80)
                {
                    return result;
                }
            }
            throw new InvalidDataException("Protocol message contained a malformed varint.");
        }

        private ReadOnlySpan<byte> Take(int count)
        {
            if (count > this.limit - this.position)
            {
                throw new InvalidDataException("Protocol message was truncated.");
            }
            ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(this.buffer, this.position, count);
            this.position += count;
            return span;
        }
    }
}

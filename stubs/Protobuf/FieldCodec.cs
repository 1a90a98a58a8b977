// Stand-in for Google.Protobuf.FieldCodec (the trimmed flavour ET uses): how one repeated-field element is tagged, written, sized and read.
using System;

namespace Google.Protobuf
{
    public static class FieldCodec
    {
        // A tag with wire type 2 (length-delimited) on a varint type means the packed form.

        public static FieldCodec<int> ForInt32(uint tag)
        {
            return new FieldCodec<int>(tag, true, (o, v) => o.WriteInt32(v), i => i.ReadInt32(), CodedOutputStream.ComputeInt32Size);
        }

        public static FieldCodec<long> ForInt64(uint tag)
        {
            return new FieldCodec<long>(tag, true, (o, v) => o.WriteInt64(v), i => i.ReadInt64(), CodedOutputStream.ComputeInt64Size);
        }

        public static FieldCodec<bool> ForBool(uint tag)
        {
            return new FieldCodec<bool>(tag, true, (o, v) => o.WriteBool(v), i => i.ReadBool(), v => 1);
        }

        public static FieldCodec<string> ForString(uint tag)
        {
            return new FieldCodec<string>(tag, false, (o, v) => o.WriteString(v), i => i.ReadString(), CodedOutputStream.ComputeStringSize);
        }

        public static FieldCodec<T> ForMessage<T>(uint tag, MessageParser<T> parser) where T : IMessage
        {
            return new FieldCodec<T>(tag, false, (o, v) => o.WriteMessage(v),
                i =>
                {
                    T message = parser.CreateTemplate();
                    i.ReadMessage(message);
                    return message;
                },
                v => CodedOutputStream.ComputeMessageSize(v));
        }
    }

    public sealed class FieldCodec<T>
    {
        internal FieldCodec(uint tag, bool packable, Action<CodedOutputStream, T> writer, Func<CodedInputStream, T> reader, Func<T, int> sizer)
        {
            this.Tag = tag;
            this.Packed = packable && (tag & 7) == 2;
            this.Packable = packable;
            this.Writer = writer;
            this.Reader = reader;
            this.Sizer = sizer;
            this.TagSize = CodedOutputStream.ComputeRawVarint64Size(tag);
        }

        internal uint Tag { get; }

        internal int TagSize { get; }

        /// <summary>The element type is a varint that may come packed.</summary>
        internal bool Packable { get; }

        /// <summary>Written packed: one tag, one length, then the values.</summary>
        internal bool Packed { get; }

        internal Action<CodedOutputStream, T> Writer { get; }

        internal Func<CodedInputStream, T> Reader { get; }

        internal Func<T, int> Sizer { get; }
    }
}

// Stand-in for Google.Protobuf.Collections.RepeatedField<T> (the trimmed flavour ET uses): a list that reads and writes itself with a FieldCodec.
using System.Collections;
using System.Collections.Generic;

namespace Google.Protobuf.Collections
{
    /// <summary>
    /// Only IEnumerable&lt;T&gt; is implemented here, whereas Google.Protobuf's RepeatedField is
    /// also an IList&lt;T&gt;, so Insert, Remove, IndexOf and CopyTo are absent.
    /// </summary>
    public sealed class RepeatedField<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();

        public int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>
        /// Lower-case twin of Count; ET's trimmed copy exposes it and Window_Email reads it.
        /// </summary>
        public int count
        {
            get { return this.items.Count; }
        }

        public T this[int index]
        {
            get { return this.items[index]; }
            set { this.items[index] = value; }
        }

        /// <summary>
        /// A null item is stored here, and the indexer setter stores one too; Google.Protobuf's
        /// RepeatedField throws ArgumentNullException for either.
        /// </summary>
        public void Add(T item)
        {
            this.items.Add(item);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public bool Contains(T item)
        {
            return this.items.Contains(item);
        }

        public List<T>.Enumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        /// <summary>
        /// Reads the entry (or, for a packed varint field, the whole block) whose tag was just read.
        /// Either form is accepted whatever the codec writes.
        /// </summary>
        public void AddEntriesFrom(CodedInputStream input, FieldCodec<T> codec)
        {
            if (codec.Packable && (input.LastTag & 7) == 2)
            {
                int length = input.ReadLength();
                int oldLimit = input.PushLimit(length);
                while (!input.ReachedLimit)
                {
                    this.items.Add(codec.Reader(input));
                }
                input.PopLimit(oldLimit);
            }
            else
            {
                this.items.Add(codec.Reader(input));
            }
        }

        public void WriteTo(CodedOutputStream output, FieldCodec<T> codec)
        {
            if (this.items.Count == 0)
            {
                return;
            }
            if (codec.Packed)
            {
                output.WriteTag(codec.Tag);
                output.WriteLength(DataSize(codec));
                foreach (T item in this.items)
                {
                    codec.Writer(output, item);
                }
            }
            else
            {
                foreach (T item in this.items)
                {
                    output.WriteTag(codec.Tag);
                    codec.Writer(output, item);
                }
            }
        }

        public int CalculateSize(FieldCodec<T> codec)
        {
            if (this.items.Count == 0)
            {
                return 0;
            }
            int dataSize = DataSize(codec);
            if (codec.Packed)
            {
                return codec.TagSize + CodedOutputStream.ComputeRawVarint64Size((uint)dataSize) + dataSize;
            }
            return this.items.Count * codec.TagSize + dataSize;
        }

        private int DataSize(FieldCodec<T> codec)
        {
            int size = 0;
            foreach (T item in this.items)
            {
                size += codec.Sizer(item);
            }
            return size;
        }
    }
}

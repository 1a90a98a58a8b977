// Protobuf messages of the game protocol (ETHotfix), written in the style of the generated files.
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    /// <summary>
    /// Use a bag item (sent; the reply goes to Msg.UseItem).
    /// </summary>
    [ETModel.Message(ItemsOpcode.Actor_UseItem)]
    public class Actor_UseItem : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// The parser's factory takes instances from MessagePool instead of constructing new ones,
        /// so a parsed Actor_UseItem may be a reused object; this is why MergeFrom clears every
        /// field before it reads.
        /// </summary>
        private static readonly MessageParser<Actor_UseItem> _parser = new MessageParser<Actor_UseItem>(() => (Actor_UseItem)MessagePool.Instance.Fetch(typeof(Actor_UseItem)));

        public static MessageParser<Actor_UseItem> Parser { get { return _parser; } }

        /// <summary>
        /// ItemId, Num and Value are protobuf fields 1, 2 and 3, all varints. They match tags 8, 16
        /// and 24 in WriteTo and MergeFrom.
        /// </summary>
        public int ItemId { get; set; }
        public int Num { get; set; }
        public long Value { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        /// <summary>
        /// The backing field starts as "" so that Message.Length in WriteTo and CalculateSize has a
        /// string to read even when no message was ever set.
        /// </summary>
        private string message_ = "";
        /// <summary>
        /// The setter passes the value through ProtoPreconditions.CheckNotNull, which throws
        /// ArgumentNullException on null, so null can never be stored here.
        /// </summary>
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Proto3 style: a field still at its default of 0 is not written at all, so the
            // receiver cannot tell "sent as 0" from "not sent". Tag 8 is field 1 shifted left 3
            // bits with wire type 0 (varint).
            if (ItemId != 0) { output.WriteRawTag(8); output.WriteInt32(ItemId); }
            if (Num != 0) { output.WriteRawTag(16); output.WriteInt32(Num); }
            // Value is written as an int64 varint; any negative value takes the full 10 bytes on
            // the wire.
            if (Value != 0L) { output.WriteRawTag(24); output.WriteInt64(Value); }
            // The two raw bytes are the varint of tag 720, which is field 90 with wire type 0.
            // Worked: 720 & 127 = 80, and setting the continuation bit gives 208; 720 >> 7 = 5.
            // Fields 90 to 93 carry RpcId, Error, Message and ActorId in every message of this
            // file.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            // Tag 738 is field 92 with wire type 2 (length-delimited): 738 & 127 = 98, plus the
            // continuation bit gives 226, and the second byte is 5. An empty string is skipped
            // like a zero number.
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        /// <summary>
        /// Returns the exact byte count WriteTo produces. Each condition here must match the one in
        /// WriteTo, because a mismatch gives a wrong length prefix when this message is nested or
        /// framed.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            // The leading 1 counts the one-byte tag used by fields 1 to 15. Worked: ItemId = 300
            // needs a 2-byte varint, so this adds 1 + 2 = 3.
            if (ItemId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(ItemId); }
            if (Num != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Num); }
            if (Value != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Value); }
            // Fields 90 and up need two tag bytes, hence 2 +. A negative Error is sign-extended to
            // a 10-byte varint, so Error = -1 adds 2 + 10 = 12.
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Unlike a plain protobuf merge, this first resets every field to its default, so a pooled
        /// instance keeps nothing from its last use. After that, for scalars the last value read
        /// wins.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            ItemId = 0;
            Num = 0;
            Value = 0L;
            RpcId = 0;
            Error = 0;
            // The reset assigns the backing field directly; "" would pass the setter's null check
            // anyway.
            message_ = "";
            ActorId = 0L;
            uint tag;
            // ReadTag returns 0 at the end of the input (or of the current length limit), which
            // ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: ItemId = input.ReadInt32(); break;
                    case 16: Num = input.ReadInt32(); break;
                    case 24: Value = input.ReadInt64(); break;
                    // Tag 720 is field 90, RpcId. The two-byte tags 720, 728, 738 and 744 are
                    // handled the same way in every class of this file.
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // An unknown tag has its value skipped and discarded, so fields this class
                    // does not know about are dropped rather than kept for re-sending.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Bag contents (empty request; the reply's ItemInfos go to Msg.AllBagInfo).
    /// </summary>
    [ETModel.Message(ItemsOpcode.Actor_BagInfo)]
    public class Actor_BagInfo : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_BagInfo> _parser = new MessageParser<Actor_BagInfo>(() => (Actor_BagInfo)MessagePool.Instance.Fetch(typeof(Actor_BagInfo)));

        public static MessageParser<Actor_BagInfo> Parser { get { return _parser; } }

        /// <summary>
        /// Each ItemInfo is written as its own tag 10 (field 1, length-delimited), then a length,
        /// then the item's bytes.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_itemInfos_codec = FieldCodec.ForMessage(10, ItemInfo.Parser);
        public RepeatedField<ItemInfo> ItemInfos { get; set; } = new RepeatedField<ItemInfo>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // An empty list writes nothing. A list of n items writes tag 10 n times, in list
            // order.
            ItemInfos.WriteTo(output, _repeated_itemInfos_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // The repeated field's size already includes every element's tag byte and length
            // prefix, so no 1 + is added here.
            size += ItemInfos.CalculateSize(_repeated_itemInfos_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Hands the old ItemInfo elements back to MessagePool before the list is emptied, so
            // decoding into a reused message does not append to the previous contents.
            for (int i = 0; i < ItemInfos.Count; i++) { MessagePool.Instance.Recycle(ItemInfos[i]); }
            ItemInfos.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Reads the length-delimited ItemInfo at this tag, plus any entries with the
                    // same tag that follow it directly, and appends them. The list keeps the order
                    // seen on the wire.
                    case 10: ItemInfos.AddEntriesFrom(input, _repeated_itemInfos_codec); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Exchange catalogue and bound Alipay account (Msg.AllExchangeInfo).
    /// </summary>
    [ETModel.Message(ItemsOpcode.Actor_ExchangeInfo)]
    public class Actor_ExchangeInfo : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_ExchangeInfo> _parser = new MessageParser<Actor_ExchangeInfo>(() => (Actor_ExchangeInfo)MessagePool.Instance.Fetch(typeof(Actor_ExchangeInfo)));

        public static MessageParser<Actor_ExchangeInfo> Parser { get { return _parser; } }

        /// <summary>
        /// The codec uses tag 10 (field 1, length-delimited), matching case 10 in MergeFrom.
        /// </summary>
        private static readonly FieldCodec<ExchangeInfo> _repeated_exchangeInfos_codec = FieldCodec.ForMessage(10, ExchangeInfo.Parser);
        public RepeatedField<ExchangeInfo> ExchangeInfos { get; set; } = new RepeatedField<ExchangeInfo>();
        private string name_ = "";
        public string Name { get { return name_; } set { name_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string account_ = "";
        public string Account { get { return account_; } set { account_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            ExchangeInfos.WriteTo(output, _repeated_exchangeInfos_codec);
            // Name is field 2, a string: tag 18 is 2 shifted left 3 bits with wire type 2. It is
            // left out when empty.
            if (Name.Length != 0) { output.WriteRawTag(18); output.WriteString(Name); }
            // Account is field 3, tag 26, and is likewise left out when empty.
            if (Account.Length != 0) { output.WriteRawTag(26); output.WriteString(Account); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            size += ExchangeInfos.CalculateSize(_repeated_exchangeInfos_codec);
            // ComputeStringSize counts the UTF-8 bytes plus their length prefix. Worked: a
            // 5-character ASCII Name gives 1 + 5 = 6, plus 1 tag byte = 7.
            if (Name.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(Name); }
            if (Account.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(Account); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Returns the old ExchangeInfo elements to the pool before clearing, as in
            // Actor_BagInfo.
            for (int i = 0; i < ExchangeInfos.Count; i++) { MessagePool.Instance.Recycle(ExchangeInfos[i]); }
            ExchangeInfos.Clear();
            // The string backing fields are reset straight to "", so a Name or Account missing
            // from the input reads as empty, not as the old value.
            name_ = "";
            account_ = "";
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Appends the ExchangeInfo entries in wire order.
                    case 10: ExchangeInfos.AddEntriesFrom(input, _repeated_exchangeInfos_codec); break;
                    case 18: Name = input.ReadString(); break;
                    case 26: Account = input.ReadString(); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Exchange red diamonds for an item; Type 1 = WeChat, 2 = Alipay (Msg.ExchangeItem).
    /// </summary>
    [ETModel.Message(ItemsOpcode.Actor_ExchangeItem)]
    public class Actor_ExchangeItem : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_ExchangeItem> _parser = new MessageParser<Actor_ExchangeItem>(() => (Actor_ExchangeItem)MessagePool.Instance.Fetch(typeof(Actor_ExchangeItem)));

        public static MessageParser<Actor_ExchangeItem> Parser { get { return _parser; } }

        public int ExchangeId { get; set; }
        public int ExchangeNum { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// ItemInfo is the only singular nested message in this file. Null means absent: it is not
        /// written, and after MergeFrom it stays null unless tag 34 arrives.
        /// </summary>
        public ItemInfo ItemInfo { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (ExchangeId != 0) { output.WriteRawTag(8); output.WriteInt32(ExchangeId); }
            if (ExchangeNum != 0) { output.WriteRawTag(16); output.WriteInt32(ExchangeNum); }
            if (Type != 0) { output.WriteRawTag(24); output.WriteInt32(Type); }
            // Tag 34 is field 4, length-delimited. WriteMessage writes the nested message's length
            // and then its fields.
            if (ItemInfo != null) { output.WriteRawTag(34); output.WriteMessage(ItemInfo); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (ExchangeId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(ExchangeId); }
            if (ExchangeNum != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(ExchangeNum); }
            if (Type != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Type); }
            // ComputeMessageSize already counts the nested length prefix, so only the one tag byte
            // is added.
            if (ItemInfo != null) { size += 1 + CodedOutputStream.ComputeMessageSize(ItemInfo); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            ExchangeId = 0;
            ExchangeNum = 0;
            Type = 0;
            // The old nested ItemInfo goes back to the pool and is set to null, so input without
            // tag 34 leaves the field absent.
            if (ItemInfo != null) { MessagePool.Instance.Recycle(ItemInfo); ItemInfo = null; }
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: ExchangeId = input.ReadInt32(); break;
                    case 16: ExchangeNum = input.ReadInt32(); break;
                    case 24: Type = input.ReadInt32(); break;
                    case 34:
                        // A new ItemInfo is fetched only when none exists. If tag 34 appears
                        // twice, the second occurrence merges into the same instance, as protobuf
                        // requires for a singular message field.
                        if (ItemInfo == null) { ItemInfo = (ItemInfo)MessagePool.Instance.Fetch(typeof(ItemInfo)); }
                        // ReadMessage reads the length prefix and keeps the nested ItemInfo's
                        // parsing inside that many bytes.
                        input.ReadMessage(ItemInfo);
                        break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }
}

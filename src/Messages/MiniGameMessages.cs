// Protobuf messages of the game protocol (ETHotfix), written in the style of the generated files.
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    /// <summary>
    /// Lucky draw state (Msg.LuckyChouData).
    /// </summary>
    [ETModel.Message(17106)]
    public class Actor_GetLuckyChouData : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// The parser is static, so one instance serves every decode of this type. Its factory does
        /// not call the constructor. It takes an instance from MessagePool.Instance.Fetch and casts
        /// it, and MergeFrom then fills that instance from the input.
        /// </summary>
        private static readonly MessageParser<Actor_GetLuckyChouData> _parser = new MessageParser<Actor_GetLuckyChouData>(() => (Actor_GetLuckyChouData)MessagePool.Instance.Fetch(typeof(Actor_GetLuckyChouData)));

        /// <summary>
        /// Returns the same shared parser on every call. Callers that decode this type should go
        /// through it so that instances come from the pooled factory above.
        /// </summary>
        public static MessageParser<Actor_GetLuckyChouData> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 42 is (5 &lt;&lt; 3) | 2, which is field 5 with the length-delimited wire type. Each
        /// ItemInfo is written as its own length-prefixed entry, and ItemInfo.Parser builds each
        /// element when reading.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_luckyItems_codec = FieldCodec.ForMessage(42, ItemInfo.Parser);
        public int FreeCount { get; set; }
        public int LuckyValue { get; set; }
        public long OneLuckyCost { get; set; }
        public long TenLuckyCost { get; set; }
        /// <summary>
        /// The initializer gives a new instance an empty list. WriteTo, CalculateSize and MergeFrom
        /// call methods on it directly, without a null check.
        /// </summary>
        public RepeatedField<ItemInfo> LuckyItems { get; set; } = new RepeatedField<ItemInfo>();
        /// <summary>
        /// RpcId, Error, Message and ActorId form a trailer with field numbers 90 to 93. Every
        /// message class in this file carries it, so decoding them never collides with the low
        /// field numbers of the payload.
        /// </summary>
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        /// <summary>
        /// CheckNotNull throws ArgumentNullException for null. Message therefore stays non-null,
        /// and WriteTo and CalculateSize read Message.Length without guarding. The empty string
        /// counts as the default and is not written.
        /// </summary>
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        /// <summary>
        /// Fields are written in ascending field-number order, and a field holding its default (0,
        /// 0L, empty string or empty list) is skipped. A message with all defaults therefore
        /// produces no bytes at all.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            // The tag byte 8 is (1 << 3) | 0, which is field 1 as a varint. For example, FreeCount
            // = 3 is written as the two bytes 8, 3.
            if (FreeCount != 0) { output.WriteRawTag(8); output.WriteInt32(FreeCount); }
            if (LuckyValue != 0) { output.WriteRawTag(16); output.WriteInt32(LuckyValue); }
            if (OneLuckyCost != 0L) { output.WriteRawTag(24); output.WriteInt64(OneLuckyCost); }
            if (TenLuckyCost != 0L) { output.WriteRawTag(32); output.WriteInt64(TenLuckyCost); }
            // Unlike the scalar fields this has no guard, because RepeatedField.WriteTo writes
            // nothing for an empty list. Each item gets its own tag 42 followed by a length and
            // the item's bytes.
            LuckyItems.WriteTo(output, _repeated_luckyItems_codec);
            // The two bytes 208, 5 are the varint form of tag 720, which is (90 << 3) | 0. Trace:
            // 720 in its low 7 bits is 80, plus the continuation bit 128 gives 208, and 720 >> 7
            // is 5.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            // 226, 5 is the varint form of 738, which is (92 << 3) | 2: field 92 as a
            // length-delimited string. WriteString writes the UTF-8 byte length, then the bytes.
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        /// <summary>
        /// Must stay in step with WriteTo field by field, with the same default checks and the same
        /// tag widths. A length prefix computed from this size that differs from the bytes WriteTo
        /// actually emits would corrupt the enclosing stream.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            // Tags for fields 1 to 15 fit in one byte, hence the 1. A negative value such as
            // LuckyValue = -1 is sign-extended to a 10-byte varint by ComputeInt32Size, giving 11
            // bytes.
            if (FreeCount != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(FreeCount); }
            if (LuckyValue != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(LuckyValue); }
            if (OneLuckyCost != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(OneLuckyCost); }
            if (TenLuckyCost != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(TenLuckyCost); }
            size += LuckyItems.CalculateSize(_repeated_luckyItems_codec);
            // Fields 90 to 93 need a two-byte tag, matching the two raw bytes WriteTo emits for
            // them. For example, RpcId = 300 needs a 2-byte varint, so it adds 2 + 2 = 4.
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For Message = "ok"
            // that is 1 + 2 = 3, and with the tag the field adds 5.
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Every field is reset before reading, so this replaces the contents rather than merging
        /// into them. The parser's factory can hand back an instance taken from MessagePool, and
        /// without the reset a field absent from the input would keep a leftover value instead of
        /// its default.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            FreeCount = 0;
            LuckyValue = 0;
            OneLuckyCost = 0L;
            TenLuckyCost = 0L;
            // Each current element is passed to MessagePool.Instance.Recycle before Clear. This
            // order matters, because once Clear runs the list no longer holds references to those
            // elements.
            for (int i = 0; i < LuckyItems.Count; i++) { MessagePool.Instance.Recycle(LuckyItems[i]); }
            LuckyItems.Clear();
            RpcId = 0;
            Error = 0;
            // This assigns the backing field directly rather than going through the Message
            // setter. The value is a literal that is never null, so the null check is not needed.
            message_ = "";
            ActorId = 0L;
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in
            // any order, and a scalar seen twice keeps its last value.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: FreeCount = input.ReadInt32(); break;
                    case 16: LuckyValue = input.ReadInt32(); break;
                    case 24: OneLuckyCost = input.ReadInt64(); break;
                    case 32: TenLuckyCost = input.ReadInt64(); break;
                    // Each occurrence of tag 42 appends one ItemInfo built by ItemInfo.Parser.
                    // Entries accumulate in wire order, so LuckyItems[0] is the first one
                    // received.
                    case 42: LuckyItems.AddEntriesFrom(input, _repeated_luckyItems_codec); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Unknown tags are consumed and discarded rather than kept. Re-serializing an
                    // instance therefore drops fields this class does not list.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Draw 1 or 10 times; Index is the ring slot 1..12 (Msg.LuckyChouAction).
    /// </summary>
    [ETModel.Message(17107)]
    public class Actor_LuckyChouAction : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Like the other parsers in this file, the factory fetches a pooled Actor_LuckyChouAction
        /// instead of constructing one. MergeFrom is responsible for clearing whatever that
        /// instance held.
        /// </summary>
        private static readonly MessageParser<Actor_LuckyChouAction> _parser = new MessageParser<Actor_LuckyChouAction>(() => (Actor_LuckyChouAction)MessagePool.Instance.Fetch(typeof(Actor_LuckyChouAction)));

        public static MessageParser<Actor_LuckyChouAction> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 18 is (2 &lt;&lt; 3) | 2: Items is field 2 and is length-delimited. Count is field 1
        /// and Index is field 3, which is why the list sits between them on the wire.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_items_codec = FieldCodec.ForMessage(18, ItemInfo.Parser);
        public int Count { get; set; }
        public RepeatedField<ItemInfo> Items { get; set; } = new RepeatedField<ItemInfo>();
        public int Index { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // A Count of 0 is not written, and a reader also sees 0 when the field is missing. The
            // two cases cannot be told apart on the wire.
            if (Count != 0) { output.WriteRawTag(8); output.WriteInt32(Count); }
            // Written between Count and Index so the output keeps ascending field order, 1, 2, 3.
            // An empty Items list emits no bytes.
            Items.WriteTo(output, _repeated_items_codec);
            // Tag 24 is field 3 as a varint. Index 0 is omitted, so every slot in the documented
            // range is sent and 0 reads the same as not sent.
            if (Index != 0) { output.WriteRawTag(24); output.WriteInt32(Index); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (Count != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Count); }
            // An empty list adds 0. Each ItemInfo adds one tag byte, plus its length varint, plus
            // its own size.
            size += Items.CalculateSize(_repeated_items_codec);
            if (Index != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Index); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            Count = 0;
            // Recycling happens before Clear for the same reason as in the other list-holding
            // messages. Clear would drop the only references the loop needs.
            for (int i = 0; i < Items.Count; i++) { MessagePool.Instance.Recycle(Items[i]); }
            Items.Clear();
            Index = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: Count = input.ReadInt32(); break;
                    // Appends one ItemInfo per occurrence of tag 18, so a reply carrying ten items
                    // holds ten entries in the order received.
                    case 18: Items.AddEntriesFrom(input, _repeated_items_codec); break;
                    case 24: Index = input.ReadInt32(); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    // Tag 744 is (93 << 3) | 0: ActorId, read as a 64-bit varint.
                    case 744: ActorId = input.ReadInt64(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Gold-touch offer (Msg.DianShiChengJinData).
    /// </summary>
    [ETModel.Message(17104)]
    public class Actor_GetDianShiChengJinData : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// The factory takes pooled instances. All eleven fields are scalars, so MergeFrom has no
        /// nested messages to recycle.
        /// </summary>
        private static readonly MessageParser<Actor_GetDianShiChengJinData> _parser = new MessageParser<Actor_GetDianShiChengJinData>(() => (Actor_GetDianShiChengJinData)MessagePool.Instance.Fetch(typeof(Actor_GetDianShiChengJinData)));

        public static MessageParser<Actor_GetDianShiChengJinData> Parser { get { return _parser; } }

        /// <summary>
        /// Fields 1 to 7 run from CanBuyCount to RefreshCost, with tags 8, 16, 24, 32, 40, 48, 56,
        /// which is field number times 8 for the varint wire type. OldGold and NewGold are 64-bit,
        /// the rest 32-bit.
        /// </summary>
        public int CanBuyCount { get; set; }
        public int ChargeId { get; set; }
        public int FinalPrice { get; set; }
        public int FinalPercent { get; set; }
        public long OldGold { get; set; }
        public long NewGold { get; set; }
        public int RefreshCost { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Each scalar writes one tag byte and then its varint, and only when it differs from
            // zero. A reply with CanBuyCount = 0 carries no bytes for it at all.
            if (CanBuyCount != 0) { output.WriteRawTag(8); output.WriteInt32(CanBuyCount); }
            if (ChargeId != 0) { output.WriteRawTag(16); output.WriteInt32(ChargeId); }
            if (FinalPrice != 0) { output.WriteRawTag(24); output.WriteInt32(FinalPrice); }
            if (FinalPercent != 0) { output.WriteRawTag(32); output.WriteInt32(FinalPercent); }
            // OldGold and NewGold use WriteInt64, so values beyond the int range survive the round
            // trip. ComputeInt64Size in CalculateSize must match that width.
            if (OldGold != 0L) { output.WriteRawTag(40); output.WriteInt64(OldGold); }
            if (NewGold != 0L) { output.WriteRawTag(48); output.WriteInt64(NewGold); }
            if (RefreshCost != 0) { output.WriteRawTag(56); output.WriteInt32(RefreshCost); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (CanBuyCount != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(CanBuyCount); }
            if (ChargeId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(ChargeId); }
            if (FinalPrice != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(FinalPrice); }
            if (FinalPercent != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(FinalPercent); }
            // Worked size: OldGold = 1000000 is below 2^21, so its varint takes 3 bytes, and the
            // field adds 1 + 3 = 4.
            if (OldGold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(OldGold); }
            if (NewGold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(NewGold); }
            if (RefreshCost != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(RefreshCost); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// This resets all eleven fields before the read loop. A reply that omits RefreshCost, for
        /// example, leaves it at 0 rather than at a value from an earlier use of the instance.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            CanBuyCount = 0;
            ChargeId = 0;
            FinalPrice = 0;
            FinalPercent = 0;
            OldGold = 0L;
            NewGold = 0L;
            RefreshCost = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: CanBuyCount = input.ReadInt32(); break;
                    case 16: ChargeId = input.ReadInt32(); break;
                    case 24: FinalPrice = input.ReadInt32(); break;
                    case 32: FinalPercent = input.ReadInt32(); break;
                    case 40: OldGold = input.ReadInt64(); break;
                    case 48: NewGold = input.ReadInt64(); break;
                    // Tag 56 is (7 << 3) | 0, field 7. It is the highest payload field here.
                    case 56: RefreshCost = input.ReadInt32(); break;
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
    /// Re-roll the gold-touch offer (Msg.DianShiChengJinRefresh).
    /// </summary>
    [ETModel.Message(17105)]
    public class Actor_DianShiChengJinDataRefresh : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory, as for the other message types. This message has only two payload fields
        /// plus the shared trailer.
        /// </summary>
        private static readonly MessageParser<Actor_DianShiChengJinDataRefresh> _parser = new MessageParser<Actor_DianShiChengJinDataRefresh>(() => (Actor_DianShiChengJinDataRefresh)MessagePool.Instance.Fetch(typeof(Actor_DianShiChengJinDataRefresh)));

        public static MessageParser<Actor_DianShiChengJinDataRefresh> Parser { get { return _parser; } }

        /// <summary>
        /// FinalPrice and FinalPercent are fields 1 and 2 here, but fields 3 and 4 in
        /// Actor_GetDianShiChengJinData. Bytes of one type therefore do not decode into the
        /// same-named properties of the other.
        /// </summary>
        public int FinalPrice { get; set; }
        public int FinalPercent { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Tag 8 carries FinalPrice and tag 16 carries FinalPercent, each only when non-zero.
            if (FinalPrice != 0) { output.WriteRawTag(8); output.WriteInt32(FinalPrice); }
            if (FinalPercent != 0) { output.WriteRawTag(16); output.WriteInt32(FinalPercent); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Both payload fields use one-byte tags, so a reply with FinalPrice = 60 and
            // FinalPercent = 80 adds 2 + 2 bytes before the trailer.
            if (FinalPrice != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(FinalPrice); }
            if (FinalPercent != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(FinalPercent); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Six resets mirror the six fields. Adding a field to this class needs a line here as well
        /// as in WriteTo, CalculateSize and the switch.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            FinalPrice = 0;
            FinalPercent = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: FinalPrice = input.ReadInt32(); break;
                    case 16: FinalPercent = input.ReadInt32(); break;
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
    /// Rich-game bets, hand counts and multiples in tenths (Msg.RichGameDataGet).
    /// </summary>
    [ETModel.Message(17083)]
    public class Actor_RichGameDataGet : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory. The four repeated fields hold ints, so nothing here is recycled during
        /// MergeFrom.
        /// </summary>
        private static readonly MessageParser<Actor_RichGameDataGet> _parser = new MessageParser<Actor_RichGameDataGet>(() => (Actor_RichGameDataGet)MessagePool.Instance.Fetch(typeof(Actor_RichGameDataGet)));

        public static MessageParser<Actor_RichGameDataGet> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 10 is (1 &lt;&lt; 3) | 2, the length-delimited wire type for an int field, so these
        /// codecs write the lists in packed form. Tags 18, 26 and 34 do the same for fields 2, 3
        /// and 4.
        /// </summary>
        private static readonly FieldCodec<int> _repeated_goldBets_codec = FieldCodec.ForInt32(10);
        private static readonly FieldCodec<int> _repeated_redDiamondBets_codec = FieldCodec.ForInt32(18);
        private static readonly FieldCodec<int> _repeated_handCounts_codec = FieldCodec.ForInt32(26);
        private static readonly FieldCodec<int> _repeated_multipleReward_codec = FieldCodec.ForInt32(34);
        public RepeatedField<int> GoldBets { get; set; } = new RepeatedField<int>();
        public RepeatedField<int> RedDiamondBets { get; set; } = new RepeatedField<int>();
        public RepeatedField<int> HandCounts { get; set; } = new RepeatedField<int>();
        /// <summary>
        /// Per the summary, entries are tenths. For example, a stored 15 stands for 1.5 and 10 for
        /// 1.0, which keeps the wire type integral.
        /// </summary>
        public RepeatedField<int> MultipleReward { get; set; } = new RepeatedField<int>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Packed output example: GoldBets = [100, 200] becomes tag 10, length 3, then 100,
            // then 200 as the two bytes 200, 1. An empty list writes nothing.
            GoldBets.WriteTo(output, _repeated_goldBets_codec);
            RedDiamondBets.WriteTo(output, _repeated_redDiamondBets_codec);
            HandCounts.WriteTo(output, _repeated_handCounts_codec);
            MultipleReward.WriteTo(output, _repeated_multipleReward_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // For a packed list the size is the tag, plus the length varint, plus the sum of the
            // element varints. For the example above that is 1 + 1 + 3 = 5, and an empty list adds
            // 0.
            size += GoldBets.CalculateSize(_repeated_goldBets_codec);
            size += RedDiamondBets.CalculateSize(_repeated_redDiamondBets_codec);
            size += HandCounts.CalculateSize(_repeated_handCounts_codec);
            size += MultipleReward.CalculateSize(_repeated_multipleReward_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Clear is enough here because the elements are plain ints. The message-holding lists
            // elsewhere in this file also recycle their elements first.
            GoldBets.Clear();
            RedDiamondBets.Clear();
            HandCounts.Clear();
            MultipleReward.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Both tag forms of field 1 go to the same list. Tag 8 is one unpacked varint
                    // element, and tag 10 is a packed block. AddEntriesFrom handles either, so
                    // senders using either encoding decode alike.
                    case 8:
                    case 10: GoldBets.AddEntriesFrom(input, _repeated_goldBets_codec); break;
                    case 16:
                    case 18: RedDiamondBets.AddEntriesFrom(input, _repeated_redDiamondBets_codec); break;
                    case 24:
                    case 26: HandCounts.AddEntriesFrom(input, _repeated_handCounts_codec); break;
                    // Tags 32 and 34 are the unpacked and packed forms of field 4, MultipleReward.
                    // The same pairing holds for fields 2 and 3 above.
                    case 32:
                    case 34: MultipleReward.AddEntriesFrom(input, _repeated_multipleReward_codec); break;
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
    /// Start a rich game; SelectCoinType 1 gold, 2 red diamond; Cards[0] is the own hand (Msg.RichGameStart).
    /// </summary>
    [ETModel.Message(17084)]
    public class Actor_RichGameStart : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory. MergeFrom must recycle the CardList entries because they are nested
        /// messages.
        /// </summary>
        private static readonly MessageParser<Actor_RichGameStart> _parser = new MessageParser<Actor_RichGameStart>(() => (Actor_RichGameStart)MessagePool.Instance.Fetch(typeof(Actor_RichGameStart)));

        public static MessageParser<Actor_RichGameStart> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 34 is (4 &lt;&lt; 3) | 2. Each CardList is written as its own length-prefixed entry
        /// after the three scalar fields.
        /// </summary>
        private static readonly FieldCodec<CardList> _repeated_cards_codec = FieldCodec.ForMessage(34, CardList.Parser);
        /// <summary>
        /// A SelectCoinType of 0 matches neither documented value and is not written. A reader sees
        /// the same 0 whether it was sent or not.
        /// </summary>
        public int SelectCoinType { get; set; }
        public int SelectCoinNum { get; set; }
        public int SelectHandNum { get; set; }
        public RepeatedField<CardList> Cards { get; set; } = new RepeatedField<CardList>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (SelectCoinType != 0) { output.WriteRawTag(8); output.WriteInt32(SelectCoinType); }
            if (SelectCoinNum != 0) { output.WriteRawTag(16); output.WriteInt32(SelectCoinNum); }
            if (SelectHandNum != 0) { output.WriteRawTag(24); output.WriteInt32(SelectHandNum); }
            // Entries are written in list order and read back in the same order. Cards[0] is
            // therefore still the first element after a round trip.
            Cards.WriteTo(output, _repeated_cards_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (SelectCoinType != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(SelectCoinType); }
            if (SelectCoinNum != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(SelectCoinNum); }
            if (SelectHandNum != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(SelectHandNum); }
            // Each CardList adds one tag byte, plus its length varint, plus its own encoded size.
            // An empty Cards list adds nothing.
            size += Cards.CalculateSize(_repeated_cards_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            SelectCoinType = 0;
            SelectCoinNum = 0;
            SelectHandNum = 0;
            // Each CardList is passed to MessagePool.Instance.Recycle before Clear, while the list
            // still references it.
            for (int i = 0; i < Cards.Count; i++) { MessagePool.Instance.Recycle(Cards[i]); }
            Cards.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: SelectCoinType = input.ReadInt32(); break;
                    case 16: SelectCoinNum = input.ReadInt32(); break;
                    case 24: SelectHandNum = input.ReadInt32(); break;
                    // Appends one CardList per tag-34 occurrence. A reply with, say, three hands
                    // yields Cards.Count == 3, with the own hand first as sent.
                    case 34: Cards.AddEntriesFrom(input, _repeated_cards_codec); break;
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
    /// Lock or unlock a card, suit*100+rank (Msg.RichGameLockCard).
    /// </summary>
    [ETModel.Message(17085)]
    public class Actor_RichGameLockCard : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory. All fields are scalars, so there is nothing to recycle.
        /// </summary>
        private static readonly MessageParser<Actor_RichGameLockCard> _parser = new MessageParser<Actor_RichGameLockCard>(() => (Actor_RichGameLockCard)MessagePool.Instance.Fetch(typeof(Actor_RichGameLockCard)));

        public static MessageParser<Actor_RichGameLockCard> Parser { get { return _parser; } }

        /// <summary>
        /// Using the summary's encoding, suit 3 with rank 12 gives 3 * 100 + 12 = 312. That value
        /// needs a 2-byte varint, so the field adds 1 + 2 = 3 bytes.
        /// </summary>
        public int LockedCard { get; set; }
        public bool Result { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (LockedCard != 0) { output.WriteRawTag(8); output.WriteInt32(LockedCard); }
            // Tag 16 is field 2 as a varint. The bool is written only when true, as the single
            // byte 1, so false and absent decode the same.
            if (Result != false) { output.WriteRawTag(16); output.WriteBool(Result); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (LockedCard != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(LockedCard); }
            // One tag byte plus one value byte, since a true bool always encodes as the varint 1.
            if (Result != false) { size += 1 + 1; }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            LockedCard = 0;
            Result = false;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: LockedCard = input.ReadInt32(); break;
                    // ReadBool reads a varint and treats any non-zero value as true.
                    case 16: Result = input.ReadBool(); break;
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
    /// Blind-box data (Msg.BlindBoxData).
    /// </summary>
    [ETModel.Message(17081)]
    public class Actor_GetBlindBoxData : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory. This type has no payload fields, only the shared trailer of fields 90 to
        /// 93.
        /// </summary>
        private static readonly MessageParser<Actor_GetBlindBoxData> _parser = new MessageParser<Actor_GetBlindBoxData>(() => (Actor_GetBlindBoxData)MessagePool.Instance.Fetch(typeof(Actor_GetBlindBoxData)));

        public static MessageParser<Actor_GetBlindBoxData> Parser { get { return _parser; } }

        /// <summary>
        /// With only the trailer, a request whose four fields hold their defaults serializes to
        /// zero bytes and still decodes to an instance.
        /// </summary>
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            // Every term is guarded, so the size is 0 when all four fields are at their defaults.
            // Otherwise each present field costs two tag bytes plus its value.
            int size = 0;
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Any tag outside the four trailer tags, including fields 1 to 89, falls to SkipLastField.
        /// Extra payload a sender adds is read past and lost.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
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
    /// Blind-box reward (Msg.BlindBoxReward).
    /// </summary>
    [ETModel.Message(17082)]
    public class Actor_GetBlindBoxReward : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Same wire layout as Actor_GetBlindBoxData: only fields 90 to 93. The bytes alone do not
        /// show which of the two types they were written from.
        /// </summary>
        private static readonly MessageParser<Actor_GetBlindBoxReward> _parser = new MessageParser<Actor_GetBlindBoxReward>(() => (Actor_GetBlindBoxReward)MessagePool.Instance.Fetch(typeof(Actor_GetBlindBoxReward)));

        public static MessageParser<Actor_GetBlindBoxReward> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Only the trailer is written here, so any reward details the caller expects must
            // travel in Message or in another message.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Resets the four trailer fields and reads them back. Everything else on the wire is
        /// skipped.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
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
    /// Join a treasure loot (Msg.JoinTreasureLoot).
    /// </summary>
    [ETModel.Message(17079)]
    public class Actor_JoinTreasureLoot : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory for a message that carries only the shared trailer fields.
        /// </summary>
        private static readonly MessageParser<Actor_JoinTreasureLoot> _parser = new MessageParser<Actor_JoinTreasureLoot>(() => (Actor_JoinTreasureLoot)MessagePool.Instance.Fetch(typeof(Actor_JoinTreasureLoot)));

        public static MessageParser<Actor_JoinTreasureLoot> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // A successful reply with RpcId set and Error 0 writes only the RpcId field: tag bytes
            // 208, 5 plus its varint.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// As in the other trailer-only messages, resetting before the loop clears Error and
        /// Message left from an earlier use of a pooled instance.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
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
    /// Treasure loot state (Msg.TreasureLootData).
    /// </summary>
    [ETModel.Message(17078)]
    public class Actor_TreasureLootData : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory. The layout is the same four trailer fields as the other treasure-loot
        /// messages.
        /// </summary>
        private static readonly MessageParser<Actor_TreasureLootData> _parser = new MessageParser<Actor_TreasureLootData>(() => (Actor_TreasureLootData)MessagePool.Instance.Fetch(typeof(Actor_TreasureLootData)));

        public static MessageParser<Actor_TreasureLootData> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Error is written only when non-zero, under tag bytes 216, 5, which is 728 = (91 <<
            // 3) | 0. A reader sees 0 when it is absent.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Fields 1 to 89 are not recognised and are skipped, so the only state this type carries
        /// through decoding is the trailer.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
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
    /// Treasure loot history (Msg.TreasureLootHistoryData).
    /// </summary>
    [ETModel.Message(17080)]
    public class Actor_TreasureLootHistoryData : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory for another trailer-only layout, byte-for-byte the same format as
        /// Actor_TreasureLootData.
        /// </summary>
        private static readonly MessageParser<Actor_TreasureLootHistoryData> _parser = new MessageParser<Actor_TreasureLootHistoryData>(() => (Actor_TreasureLootHistoryData)MessagePool.Instance.Fetch(typeof(Actor_TreasureLootHistoryData)));

        public static MessageParser<Actor_TreasureLootHistoryData> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            // Message is written only when non-empty. An empty string and an absent field decode
            // the same, because MergeFrom resets message_ to "".
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// This reads the same four tags as every other trailer-only type in this file. Each
        /// ReadTag call also gives 0 at end of input, which stops the loop.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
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
    /// Charge rebates and today's charge (Msg.GetChargeFanLiData).
    /// </summary>
    [ETModel.Message(17108)]
    public class Actor_GetChargeFanLiData : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory. MergeFrom must recycle the ChargeFanLiData entries because they are
        /// nested messages.
        /// </summary>
        private static readonly MessageParser<Actor_GetChargeFanLiData> _parser = new MessageParser<Actor_GetChargeFanLiData>(() => (Actor_GetChargeFanLiData)MessagePool.Instance.Fetch(typeof(Actor_GetChargeFanLiData)));

        public static MessageParser<Actor_GetChargeFanLiData> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 10 is field 1 with the length-delimited wire type. Here it carries whole
        /// ChargeFanLiData messages, one per tag occurrence, rather than a packed int block as in
        /// Actor_RichGameDataGet.
        /// </summary>
        private static readonly FieldCodec<ChargeFanLiData> _repeated_chargeFanLiDatas_codec = FieldCodec.ForMessage(10, ChargeFanLiData.Parser);
        public RepeatedField<ChargeFanLiData> ChargeFanLiDatas { get; set; } = new RepeatedField<ChargeFanLiData>();
        public int TodayCharge { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Field 1 comes before TodayCharge, field 2, to keep ascending field order. An empty
            // list writes nothing.
            ChargeFanLiDatas.WriteTo(output, _repeated_chargeFanLiDatas_codec);
            if (TodayCharge != 0) { output.WriteRawTag(16); output.WriteInt32(TodayCharge); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            size += ChargeFanLiDatas.CalculateSize(_repeated_chargeFanLiDatas_codec);
            if (TodayCharge != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(TodayCharge); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Each element is passed to MessagePool.Instance.Recycle before Clear removes the
            // list's references to it.
            for (int i = 0; i < ChargeFanLiDatas.Count; i++) { MessagePool.Instance.Recycle(ChargeFanLiDatas[i]); }
            ChargeFanLiDatas.Clear();
            TodayCharge = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Only the length-delimited tag is accepted, because message elements have no
                    // packed form. Each occurrence appends one ChargeFanLiData parsed by its
                    // Parser.
                    case 10: ChargeFanLiDatas.AddEntriesFrom(input, _repeated_chargeFanLiDatas_codec); break;
                    // Tag 16 is (2 << 3) | 0. A TodayCharge of 0 is neither written nor
                    // distinguishable from absent.
                    case 16: TodayCharge = input.ReadInt32(); break;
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
    /// Claim a charge rebate (Msg.GetChargeFanLiReward).
    /// </summary>
    [ETModel.Message(17109)]
    public class Actor_GetChargeFanLiReward : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory. Items holds nested ItemInfo messages that MergeFrom recycles.
        /// </summary>
        private static readonly MessageParser<Actor_GetChargeFanLiReward> _parser = new MessageParser<Actor_GetChargeFanLiReward>(() => (Actor_GetChargeFanLiReward)MessagePool.Instance.Fetch(typeof(Actor_GetChargeFanLiReward)));

        public static MessageParser<Actor_GetChargeFanLiReward> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 34 is (4 &lt;&lt; 3) | 2, so Items is field 4, after the three 64-bit scalars in
        /// fields 1 to 3.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_items_codec = FieldCodec.ForMessage(34, ItemInfo.Parser);
        public long FanLiId { get; set; }
        public long Gold { get; set; }
        public long RedDiamond { get; set; }
        public RepeatedField<ItemInfo> Items { get; set; } = new RepeatedField<ItemInfo>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // FanLiId, Gold and RedDiamond are written with WriteInt64 under tags 8, 16 and 24,
            // each only when non-zero.
            if (FanLiId != 0L) { output.WriteRawTag(8); output.WriteInt64(FanLiId); }
            if (Gold != 0L) { output.WriteRawTag(16); output.WriteInt64(Gold); }
            if (RedDiamond != 0L) { output.WriteRawTag(24); output.WriteInt64(RedDiamond); }
            Items.WriteTo(output, _repeated_items_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (FanLiId != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(FanLiId); }
            // For example, Gold = 5000 fits in a 2-byte varint (5000 < 16384), so it adds 1 + 2 =
            // 3 bytes.
            if (Gold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Gold); }
            if (RedDiamond != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(RedDiamond); }
            size += Items.CalculateSize(_repeated_items_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            FanLiId = 0L;
            Gold = 0L;
            RedDiamond = 0L;
            // Items are recycled before Clear, so elements decoded for an earlier use of this
            // pooled instance are handed back before new ones are appended.
            for (int i = 0; i < Items.Count; i++) { MessagePool.Instance.Recycle(Items[i]); }
            Items.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: FanLiId = input.ReadInt64(); break;
                    case 16: Gold = input.ReadInt64(); break;
                    case 24: RedDiamond = input.ReadInt64(); break;
                    // Appends one ItemInfo per tag-34 occurrence, keeping the order they arrived
                    // in.
                    case 34: Items.AddEntriesFrom(input, _repeated_items_codec); break;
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
    /// Equip a skin, 0 = none; the reply's Message is shown as a tip.
    /// </summary>
    [ETModel.Message(17110)]
    public class Actor_PlayerSkinEquip : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled factory. SkinId is the only payload field.
        /// </summary>
        private static readonly MessageParser<Actor_PlayerSkinEquip> _parser = new MessageParser<Actor_PlayerSkinEquip>(() => (Actor_PlayerSkinEquip)MessagePool.Instance.Fetch(typeof(Actor_PlayerSkinEquip)));

        public static MessageParser<Actor_PlayerSkinEquip> Parser { get { return _parser; } }

        /// <summary>
        /// SkinId 0 is the default, so selecting none sends no SkinId bytes. The receiver reads the
        /// missing field as 0, which matches the summary's meaning.
        /// </summary>
        public int SkinId { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Tag 8 is field 1 as a varint, written only for a non-zero SkinId.
            if (SkinId != 0) { output.WriteRawTag(8); output.WriteInt32(SkinId); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // For example, SkinId = 200 takes a 2-byte varint, so the field adds 1 + 2 = 3 bytes.
            if (SkinId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(SkinId); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// The reset clears Message before reading. A reply that sends no Message leaves it as ""
        /// rather than showing an earlier tip.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            SkinId = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: SkinId = input.ReadInt32(); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    // ReadString goes through the Message setter. The setter's null check cannot
                    // fail here, because ReadString returns a string (empty for a zero length).
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Unknown fields are skipped. An equip reply carrying extra data still decodes
                    // SkinId and the trailer.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }
}

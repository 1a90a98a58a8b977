// Protobuf messages of the game protocol (ETHotfix), written in the style of the generated files.
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    /// <summary>
    /// Server configuration (Msg.Actor_GetServerConfig).
    /// </summary>
    [ETModel.Message(17228)]
    public class Actor_GetServerConfig : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// The parser's factory gets each instance from MessagePool.Instance.Fetch rather than
        /// constructing it, so a parsed object may be a reused one; that is why MergeFrom below
        /// resets every field before reading.
        /// </summary>
        private static readonly MessageParser<Actor_GetServerConfig> _parser = new MessageParser<Actor_GetServerConfig>(() => (Actor_GetServerConfig)MessagePool.Instance.Fetch(typeof(Actor_GetServerConfig)));

        public static MessageParser<Actor_GetServerConfig> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 34 is field 4 with wire type 2 (4 &lt;&lt; 3 | 2 = 34), so each VipData element is
        /// written as its own tagged, length-prefixed submessage and read back through
        /// VipData.Parser.
        /// </summary>
        private static readonly FieldCodec<VipData> _repeated_vipInfo_codec = FieldCodec.ForMessage(34, VipData.Parser);
        /// <summary>
        /// Tag 42 is 5 &lt;&lt; 3 | 2, field 5, with one length-delimited MonsterConfigData
        /// submessage per element.
        /// </summary>
        private static readonly FieldCodec<MonsterConfigData> _repeated_monsterInfos_codec = FieldCodec.ForMessage(42, MonsterConfigData.Parser);
        private string gameId_ = "";
        /// <summary>
        /// ProtoPreconditions.CheckNotNull throws ArgumentNullException on null, so the string
        /// fields never hold null and the Length checks in WriteTo and CalculateSize need no null
        /// guard.
        /// </summary>
        public string GameId { get { return gameId_; } set { gameId_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string listAddress_ = "";
        public string ListAddress { get { return listAddress_; } set { listAddress_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string orderAddress_ = "";
        public string OrderAddress { get { return orderAddress_; } set { orderAddress_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public RepeatedField<VipData> VipInfo { get; set; } = new RepeatedField<VipData>();
        public RepeatedField<MonsterConfigData> MonsterInfos { get; set; } = new RepeatedField<MonsterConfigData>();
        /// <summary>
        /// RpcId, Error, Message and ActorId use field numbers 90 to 93 and the same tags in all
        /// four messages here, so code that reads them works the same whichever message carries
        /// them.
        /// </summary>
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        /// <summary>
        /// A scalar or string is written only when it differs from 0 or "". MergeFrom restores that
        /// default for any field that is absent, so an omitted field and a default-valued field
        /// read back the same. Fields are written in field-number order.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (GameId.Length != 0) { output.WriteRawTag(10); output.WriteString(GameId); }
            if (ListAddress.Length != 0) { output.WriteRawTag(18); output.WriteString(ListAddress); }
            if (OrderAddress.Length != 0) { output.WriteRawTag(26); output.WriteString(OrderAddress); }
            VipInfo.WriteTo(output, _repeated_vipInfo_codec);
            MonsterInfos.WriteTo(output, _repeated_monsterInfos_codec);
            // The bytes 208, 5 are the varint of tag 720. The low seven bits of 720 are 0x50, and
            // with the continuation bit set they give 208; the rest, 720 >> 7, is 5. Since 720 >>
            // 3 = 90 and 720 & 7 = 0, this is field 90 as a varint.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            // In the same way, 216, 5 is 728 (field 91, varint), 226, 5 is 738 (field 92,
            // length-delimited) and 232, 5 is 744 (field 93, varint).
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        /// <summary>
        /// This must count exactly the bytes WriteTo emits, using the same skip conditions; the
        /// leading 1 or 2 is the tag length. For example, RpcId = 300 adds 2 for the tag plus
        /// ComputeInt32Size(300) = 2, so 4 bytes. Under protobuf rules a negative int32 takes a
        /// ten-byte varint.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so "abc" gives 1 +
            // 3 = 4, and the tag brings it to 5.
            if (GameId.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(GameId); }
            if (ListAddress.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(ListAddress); }
            if (OrderAddress.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(OrderAddress); }
            // The repeated-field sizes already include each element's tag, so no extra tag byte is
            // added here.
            size += VipInfo.CalculateSize(_repeated_vipInfo_codec);
            size += MonsterInfos.CalculateSize(_repeated_monsterInfos_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// The object is reset before reading, so this call replaces the contents rather than
        /// merging into them. Any field added to the class must also be reset here, or a reused
        /// pooled instance keeps a stale value when that field is absent from the input.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            gameId_ = "";
            listAddress_ = "";
            orderAddress_ = "";
            // Old elements are passed to MessagePool.Instance.Recycle before Clear drops the
            // list's references to them, so any reference kept elsewhere to an element from before
            // this call points at a recycled object.
            for (int i = 0; i < VipInfo.Count; i++) { MessagePool.Instance.Recycle(VipInfo[i]); }
            VipInfo.Clear();
            for (int i = 0; i < MonsterInfos.Count; i++) { MessagePool.Instance.Recycle(MonsterInfos[i]); }
            MonsterInfos.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in
            // any order; a repeated occurrence of a scalar field overwrites the earlier value,
            // while repeated fields append.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10: GameId = input.ReadString(); break;
                    case 18: ListAddress = input.ReadString(); break;
                    case 26: OrderAddress = input.ReadString(); break;
                    // AddEntriesFrom reads one length-delimited entry for each occurrence of tag
                    // 34, parses it with VipData.Parser and appends it.
                    case 34: VipInfo.AddEntriesFrom(input, _repeated_vipInfo_codec); break;
                    case 42: MonsterInfos.AddEntriesFrom(input, _repeated_monsterInfos_codec); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Unknown tags are skipped and discarded, so they do not survive if the
                    // message is written out again.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Goods bought today / ever and the total charge (Msg.UserChargeDetails).
    /// </summary>
    [ETModel.Message(17229)]
    public class Actor_GetUserChargeDetails : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Uses the same pooled factory as Actor_GetServerConfig, so MergeFrom here also resets
        /// everything first.
        /// </summary>
        private static readonly MessageParser<Actor_GetUserChargeDetails> _parser = new MessageParser<Actor_GetUserChargeDetails>(() => (Actor_GetUserChargeDetails)MessagePool.Instance.Fetch(typeof(Actor_GetUserChargeDetails)));

        public static MessageParser<Actor_GetUserChargeDetails> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 10 is field 1 with wire type 2, so the ints are written packed: one length-prefixed
        /// block of varints. For example, the values 3 and 5 are written as the bytes 10, 2, 3, 5.
        /// </summary>
        private static readonly FieldCodec<int> _repeated_dayBuyChargeGoods_codec = FieldCodec.ForInt32(10);
        /// <summary>
        /// Tag 18 is field 2, also packed.
        /// </summary>
        private static readonly FieldCodec<int> _repeated_lifeBuyChargeGoods_codec = FieldCodec.ForInt32(18);
        public RepeatedField<int> DayBuyChargeGoods { get; set; } = new RepeatedField<int>();
        public RepeatedField<int> LifeBuyChargeGoods { get; set; } = new RepeatedField<int>();
        public int TotalCharge { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // An empty list writes nothing, not even a tag.
            DayBuyChargeGoods.WriteTo(output, _repeated_dayBuyChargeGoods_codec);
            LifeBuyChargeGoods.WriteTo(output, _repeated_lifeBuyChargeGoods_codec);
            if (TotalCharge != 0) { output.WriteRawTag(24); output.WriteInt32(TotalCharge); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // For a packed list the size is the tag, the length prefix and all the varints; for
            // the values 3 and 5 that is 1 + 1 + 2 = 4.
            size += DayBuyChargeGoods.CalculateSize(_repeated_dayBuyChargeGoods_codec);
            size += LifeBuyChargeGoods.CalculateSize(_repeated_lifeBuyChargeGoods_codec);
            if (TotalCharge != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(TotalCharge); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // The lists hold plain ints, so unlike the first message nothing is handed to the pool
            // before clearing.
            DayBuyChargeGoods.Clear();
            LifeBuyChargeGoods.Clear();
            TotalCharge = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Tag 8 is field 1 as a single unpacked varint and tag 10 is the packed form.
                    // Both go to AddEntriesFrom, which decodes either encoding, so input written
                    // either way is accepted.
                    case 8:
                    case 10: DayBuyChargeGoods.AddEntriesFrom(input, _repeated_dayBuyChargeGoods_codec); break;
                    case 16:
                    case 18: LifeBuyChargeGoods.AddEntriesFrom(input, _repeated_lifeBuyChargeGoods_codec); break;
                    // Tag 24 is field 3 as a varint (3 << 3 | 0).
                    case 24: TotalCharge = input.ReadInt32(); break;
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
    /// Piggy-bank offer (UI payload of Win_Popout message 12).
    /// </summary>
    [ETModel.Message(17230)]
    public class Actor_GetUserCunQianBoxInfo : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Same pooled factory pattern; the reset at the top of MergeFrom keeps earlier values from
        /// surviving a reuse.
        /// </summary>
        private static readonly MessageParser<Actor_GetUserCunQianBoxInfo> _parser = new MessageParser<Actor_GetUserCunQianBoxInfo>(() => (Actor_GetUserCunQianBoxInfo)MessagePool.Instance.Fetch(typeof(Actor_GetUserCunQianBoxInfo)));

        public static MessageParser<Actor_GetUserCunQianBoxInfo> Parser { get { return _parser; } }

        public int GoodId { get; set; }
        public long Gold { get; set; }
        public long LimitGold { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (GoodId != 0) { output.WriteRawTag(8); output.WriteInt32(GoodId); }
            // Tag 16 is field 2 as a varint, and tag 24 below is field 3; both hold int64 values.
            if (Gold != 0L) { output.WriteRawTag(16); output.WriteInt64(Gold); }
            if (LimitGold != 0L) { output.WriteRawTag(24); output.WriteInt64(LimitGold); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (GoodId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(GoodId); }
            // For example, Gold = 1000 needs a two-byte varint, so the field adds 1 + 2 = 3 bytes.
            if (Gold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Gold); }
            if (LimitGold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(LimitGold); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // The reset covers every field, so an input with no tags at all yields an all-zero
            // message.
            GoodId = 0;
            Gold = 0L;
            LimitGold = 0L;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Each tag here is field << 3 with wire type 0; a field number that matches
                    // but arrives with another wire type reaches the default branch and is
                    // skipped.
                    case 8: GoodId = input.ReadInt32(); break;
                    case 16: Gold = input.ReadInt64(); break;
                    case 24: LimitGold = input.ReadInt64(); break;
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
    /// Charge order result (Msg.QueryChargeOrder).
    /// </summary>
    [ETModel.Message(17231)]
    public class Actor_QueryChargeOrder : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Same pooled factory pattern; this message carries only the four fields it shares with
        /// the others.
        /// </summary>
        private static readonly MessageParser<Actor_QueryChargeOrder> _parser = new MessageParser<Actor_QueryChargeOrder>(() => (Actor_QueryChargeOrder)MessagePool.Instance.Fetch(typeof(Actor_QueryChargeOrder)));

        public static MessageParser<Actor_QueryChargeOrder> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        /// <summary>
        /// When all four fields hold their defaults nothing is written, and CalculateSize returns 0
        /// for this empty body.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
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
        /// The four fields are reset and then read by the same tags as in the other messages; any
        /// other tag is skipped.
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
}

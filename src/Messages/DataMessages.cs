// Protobuf messages of the game protocol (ETHotfix), written in the style of the generated files.
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    /// <summary>
    /// An item and its count; ItemId 1 = gold, 2 = red diamond, 101-104 = skill cards.
    /// </summary>
    [ETModel.Message(18001)]
    public class ItemInfo : IMessage
    {
        /// <summary>
        /// The parser's factory takes instances from MessagePool.Instance instead of constructing
        /// them, so a parsed ItemInfo may be a reused object. The resets at the start of MergeFrom
        /// are what make such an instance start again from zero.
        /// </summary>
        private static readonly MessageParser<ItemInfo> _parser = new MessageParser<ItemInfo>(() => (ItemInfo)MessagePool.Instance.Fetch(typeof(ItemInfo)));

        /// <summary>
        /// Parsing through this static Parser creates an instance with the factory above and then
        /// fills it with MergeFrom. Every caller shares the one parser.
        /// </summary>
        public static MessageParser<ItemInfo> Parser { get { return _parser; } }

        /// <summary>
        /// ItemId is field 1 and Num is field 2, both int64 varints. Nothing here checks the value,
        /// so any id, including zero or a negative one, passes through unchanged.
        /// </summary>
        public long ItemId { get; set; }
        public long Num { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Tag 8 is field 1 with wire type 0 (varint): (1 << 3) | 0. Zero values are skipped,
            // as proto3 does for scalars, so a reader keeps its reset value of 0. A zero field and
            // a missing field therefore decode the same.
            if (ItemId != 0L) { output.WriteRawTag(8); output.WriteInt64(ItemId); }
            if (Num != 0L) { output.WriteRawTag(16); output.WriteInt64(Num); }
        }

        /// <summary>
        /// CalculateSize must mirror WriteTo field for field. Its result becomes the length prefix
        /// when this message is nested, as in ExchangeInfo or a mail's ItemRewards, so a mismatch
        /// corrupts the surrounding stream. Example: ItemId 1 and Num 300 give (1 + 1) + (1 + 2) =
        /// 5 bytes, because 300 needs two varint bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            // The leading 1 is the tag byte. Field numbers 1 to 15 always encode their tag in a
            // single byte.
            if (ItemId != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(ItemId); }
            if (Num != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Num); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Resetting before the read loop makes MergeFrom replace rather than merge. A field
            // absent from the input ends at 0 instead of keeping an earlier value. This matters
            // for pooled instances and differs from the usual protobuf merge behaviour.
            ItemId = 0L;
            Num = 0L;
            uint tag;
            // ReadTag returns 0 at the end of the input, or at the end of a nested message's
            // length limit, and that ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: ItemId = input.ReadInt64(); break;
                    case 16: Num = input.ReadInt64(); break;
                    // Unknown tags are skipped and discarded, including a known field number that
                    // arrives with a different wire type. Senders may therefore add fields, but
                    // re-encoding this object drops them.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// A player.
    /// </summary>
    [ETModel.Message(18002)]
    public class User : IMessage
    {
        private static readonly MessageParser<User> _parser = new MessageParser<User>(() => (User)MessagePool.Instance.Fetch(typeof(User)));

        public static MessageParser<User> Parser { get { return _parser; } }

        /// <summary>
        /// UserId, Gold and RedDiamond are int64 varints in fields 1 to 3. Large balances cost more
        /// bytes: a value of 2^35 takes 6 varint bytes plus the tag.
        /// </summary>
        public long UserId { get; set; }
        public long Gold { get; set; }
        public long RedDiamond { get; set; }
        /// <summary>
        /// VIP is an int32 varint. A negative value is sign-extended to 10 bytes by WriteInt32, and
        /// ComputeInt32Size counts the same 10, so sizes stay consistent.
        /// </summary>
        public int VIP { get; set; }
        public bool IsRealName { get; set; }
        private string icon_ = "";
        /// <summary>
        /// Setting Icon or NickName to null throws from ProtoPreconditions.CheckNotNull. The empty
        /// string is the absent value and is never written.
        /// </summary>
        public string Icon { get { return icon_; } set { icon_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string nickName_ = "";
        public string NickName { get { return nickName_; } set { nickName_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

        public void WriteTo(CodedOutputStream output)
        {
            if (UserId != 0L) { output.WriteRawTag(8); output.WriteInt64(UserId); }
            if (Gold != 0L) { output.WriteRawTag(16); output.WriteInt64(Gold); }
            if (RedDiamond != 0L) { output.WriteRawTag(24); output.WriteInt64(RedDiamond); }
            if (VIP != 0) { output.WriteRawTag(32); output.WriteInt32(VIP); }
            // Tag 40 is field 5 as a varint. A bool is written only when true, as the single value
            // byte 1.
            if (IsRealName != false) { output.WriteRawTag(40); output.WriteBool(IsRealName); }
            // Tag 50 = (6 << 3) | 2, length-delimited. It is followed by the UTF-8 byte count as a
            // varint and then the bytes. Only an empty string is skipped.
            if (Icon.Length != 0) { output.WriteRawTag(50); output.WriteString(Icon); }
            if (NickName.Length != 0) { output.WriteRawTag(58); output.WriteString(NickName); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (UserId != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(UserId); }
            if (Gold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Gold); }
            if (RedDiamond != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(RedDiamond); }
            if (VIP != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(VIP); }
            // A true bool costs the tag byte plus one value byte, hence the constant 1 + 1.
            if (IsRealName != false) { size += 1 + 1; }
            if (Icon.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(Icon); }
            // ComputeStringSize includes the length prefix and counts UTF-8 bytes, not chars.
            // NickName "abc" costs 1 + (1 + 3) = 5 bytes, while each character outside ASCII takes
            // two to four bytes.
            if (NickName.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(NickName); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            UserId = 0L;
            Gold = 0L;
            RedDiamond = 0L;
            VIP = 0;
            IsRealName = false;
            // The backing fields are reset directly, without the setters' null check. The empty
            // string assigned here matches the field initializers.
            icon_ = "";
            nickName_ = "";
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: UserId = input.ReadInt64(); break;
                    case 16: Gold = input.ReadInt64(); break;
                    case 24: RedDiamond = input.ReadInt64(); break;
                    case 32: VIP = input.ReadInt32(); break;
                    case 40: IsRealName = input.ReadBool(); break;
                    // ReadString yields a string, never null, so the setter's check passes for
                    // decoded data.
                    case 50: Icon = input.ReadString(); break;
                    case 58: NickName = input.ReadString(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// An exchange catalogue entry; Num is the red-diamond price.
    /// </summary>
    [ETModel.Message(18003)]
    public class ExchangeInfo : IMessage
    {
        private static readonly MessageParser<ExchangeInfo> _parser = new MessageParser<ExchangeInfo>(() => (ExchangeInfo)MessagePool.Instance.Fetch(typeof(ExchangeInfo)));

        public static MessageParser<ExchangeInfo> Parser { get { return _parser; } }

        public int ExchangeId { get; set; }
        /// <summary>
        /// ItemInfo is a nested message field with no default instance, so null means absent.
        /// Readers must check for null after decoding an entry that carries no item.
        /// </summary>
        public ItemInfo ItemInfo { get; set; }
        public long Num { get; set; }
        private string exchangeName_ = "";
        public string ExchangeName { get { return exchangeName_; } set { exchangeName_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        /// <summary>
        /// Stock and VipLimit are int32 varints in fields 5 and 6. A value of 0 is not sent, so a
        /// decoder cannot tell zero stock from a missing Stock.
        /// </summary>
        public int Stock { get; set; }
        public int VipLimit { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (ExchangeId != 0) { output.WriteRawTag(8); output.WriteInt32(ExchangeId); }
            // Tag 18 = (2 << 3) | 2. WriteMessage writes the nested size, taken from
            // ItemInfo.CalculateSize, as a varint and then the nested fields. An ItemInfo with
            // both fields zero is still written as the two bytes 18, 0 and decodes to a non-null,
            // all-zero ItemInfo.
            if (ItemInfo != null) { output.WriteRawTag(18); output.WriteMessage(ItemInfo); }
            if (Num != 0L) { output.WriteRawTag(24); output.WriteInt64(Num); }
            if (ExchangeName.Length != 0) { output.WriteRawTag(34); output.WriteString(ExchangeName); }
            if (Stock != 0) { output.WriteRawTag(40); output.WriteInt32(Stock); }
            if (VipLimit != 0) { output.WriteRawTag(48); output.WriteInt32(VipLimit); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (ExchangeId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(ExchangeId); }
            // ComputeMessageSize adds the nested length prefix to the nested size. With ItemId 1
            // and Num 300 (5 bytes), this field costs 1 + 1 + 5 = 7 bytes.
            if (ItemInfo != null) { size += 1 + CodedOutputStream.ComputeMessageSize(ItemInfo); }
            if (Num != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Num); }
            if (ExchangeName.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(ExchangeName); }
            if (Stock != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Stock); }
            if (VipLimit != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(VipLimit); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            ExchangeId = 0;
            // The old nested ItemInfo is handed back to MessagePool before decoding, so this
            // ExchangeInfo owns its ItemInfo. A caller must not keep using a reference to the
            // previous ItemInfo once this object is decoded again.
            if (ItemInfo != null) { MessagePool.Instance.Recycle(ItemInfo); ItemInfo = null; }
            Num = 0L;
            exchangeName_ = "";
            Stock = 0;
            VipLimit = 0;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: ExchangeId = input.ReadInt32(); break;
                    case 18:
                        // The nested instance is fetched from the pool only when field 2 first
                        // appears. ReadMessage then limits the stream to the nested length and
                        // runs ItemInfo.MergeFrom inside it.
                        if (ItemInfo == null) { ItemInfo = (ItemInfo)MessagePool.Instance.Fetch(typeof(ItemInfo)); }
                        // Because ItemInfo.MergeFrom resets its fields first, a second occurrence
                        // of field 2 in one input replaces the first instead of merging into it.
                        input.ReadMessage(ItemInfo);
                        break;
                    case 24: Num = input.ReadInt64(); break;
                    case 34: ExchangeName = input.ReadString(); break;
                    case 40: Stock = input.ReadInt32(); break;
                    case 48: VipLimit = input.ReadInt32(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// A monster shown in the HP bar.
    /// </summary>
    [ETModel.Message(18004)]
    public class Monster : IMessage
    {
        /// <summary>
        /// Same pooled-parser pattern as the other messages, so MergeFrom below must clear every
        /// field.
        /// </summary>
        private static readonly MessageParser<Monster> _parser = new MessageParser<Monster>(() => (Monster)MessagePool.Instance.Fetch(typeof(Monster)));

        public static MessageParser<Monster> Parser { get { return _parser; } }

        public int Level { get; set; }
        private string name_ = "";
        public string Name { get { return name_; } set { name_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        /// <summary>
        /// IsBoos is field 3, a varint bool. Only true reaches the wire, so an ordinary monster
        /// sends no field 3 at all.
        /// </summary>
        public bool IsBoos { get; set; }
        public int LiveTime { get; set; }
        /// <summary>
        /// HP is an int64 varint in field 5. A value of 10^12 needs 40 bits, which is 6 varint
        /// bytes, so with its tag it costs 7 bytes.
        /// </summary>
        public long HP { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (Level != 0) { output.WriteRawTag(8); output.WriteInt32(Level); }
            // Name uses tag 18 here as a string, the same tag value ExchangeInfo uses for its
            // nested item. Tags only have meaning within one message type.
            if (Name.Length != 0) { output.WriteRawTag(18); output.WriteString(Name); }
            if (IsBoos != false) { output.WriteRawTag(24); output.WriteBool(IsBoos); }
            if (LiveTime != 0) { output.WriteRawTag(32); output.WriteInt32(LiveTime); }
            if (HP != 0L) { output.WriteRawTag(40); output.WriteInt64(HP); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (Level != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Level); }
            if (Name.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(Name); }
            if (IsBoos != false) { size += 1 + 1; }
            if (LiveTime != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(LiveTime); }
            if (HP != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(HP); }
            // Example: Level 3, Name "Ab", IsBoos true and the rest zero give (1 + 1) + (1 + 1 +
            // 2) + (1 + 1) = 8 bytes.
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            Level = 0;
            name_ = "";
            IsBoos = false;
            LiveTime = 0;
            HP = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: Level = input.ReadInt32(); break;
                    case 18: Name = input.ReadString(); break;
                    case 24: IsBoos = input.ReadBool(); break;
                    case 32: LiveTime = input.ReadInt32(); break;
                    case 40: HP = input.ReadInt64(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// A cannon multiple; Level is the gold cost per shot.
    /// </summary>
    [ETModel.Message(18005)]
    public class CannonMultipleInfo : IMessage
    {
        private static readonly MessageParser<CannonMultipleInfo> _parser = new MessageParser<CannonMultipleInfo>(() => (CannonMultipleInfo)MessagePool.Instance.Fetch(typeof(CannonMultipleInfo)));

        public static MessageParser<CannonMultipleInfo> Parser { get { return _parser; } }

        public int CannonMultipleId { get; set; }
        /// <summary>
        /// Level is int64 while CannonMultipleId is int32. Both are varints, so equal non-negative
        /// values give identical bytes, but the declared C# type decides which Read call is used.
        /// </summary>
        public long Level { get; set; }
        public bool IsUnLock { get; set; }
        /// <summary>
        /// IsUnLock and IsEquip are independent flags. Nothing here ties IsEquip to IsUnLock, so
        /// any combination encodes and decodes as sent.
        /// </summary>
        public bool IsEquip { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (CannonMultipleId != 0) { output.WriteRawTag(8); output.WriteInt32(CannonMultipleId); }
            if (Level != 0L) { output.WriteRawTag(16); output.WriteInt64(Level); }
            if (IsUnLock != false) { output.WriteRawTag(24); output.WriteBool(IsUnLock); }
            if (IsEquip != false) { output.WriteRawTag(32); output.WriteBool(IsEquip); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (CannonMultipleId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(CannonMultipleId); }
            if (Level != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Level); }
            if (IsUnLock != false) { size += 1 + 1; }
            if (IsEquip != false) { size += 1 + 1; }
            // Example: CannonMultipleId 2, Level 100, unlocked and equipped give (1 + 1) + (1 + 1)
            // + 2 + 2 = 8 bytes.
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            CannonMultipleId = 0;
            Level = 0L;
            IsUnLock = false;
            IsEquip = false;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: CannonMultipleId = input.ReadInt32(); break;
                    case 16: Level = input.ReadInt64(); break;
                    case 24: IsUnLock = input.ReadBool(); break;
                    case 32: IsEquip = input.ReadBool(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// A scheduled plane; StartTime/EndTime in ticks.
    /// </summary>
    [ETModel.Message(18006)]
    public class PlaneData : IMessage
    {
        private static readonly MessageParser<PlaneData> _parser = new MessageParser<PlaneData>(() => (PlaneData)MessagePool.Instance.Fetch(typeof(PlaneData)));

        public static MessageParser<PlaneData> Parser { get { return _parser; } }

        public int PlaneId { get; set; }
        public int RouteId { get; set; }
        public int Speed { get; set; }
        /// <summary>
        /// StartTime and EndTime are int64 varints taking 7 bits per byte, so large tick counts run
        /// to many bytes. A value of 2^56 already needs 9 bytes before the tag. Nothing here checks
        /// that EndTime follows StartTime.
        /// </summary>
        public long StartTime { get; set; }
        public long EndTime { get; set; }
        private string objectId_ = "";
        public string ObjectId { get { return objectId_; } set { objectId_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string planePrefab_ = "";
        /// <summary>
        /// ObjectId (field 6, tag 50) and PlanePrefab (field 7, tag 58) are plain strings. Neither
        /// is parsed or validated here.
        /// </summary>
        public string PlanePrefab { get { return planePrefab_; } set { planePrefab_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public int Level { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (PlaneId != 0) { output.WriteRawTag(8); output.WriteInt32(PlaneId); }
            if (RouteId != 0) { output.WriteRawTag(16); output.WriteInt32(RouteId); }
            if (Speed != 0) { output.WriteRawTag(24); output.WriteInt32(Speed); }
            if (StartTime != 0L) { output.WriteRawTag(32); output.WriteInt64(StartTime); }
            if (EndTime != 0L) { output.WriteRawTag(40); output.WriteInt64(EndTime); }
            if (ObjectId.Length != 0) { output.WriteRawTag(50); output.WriteString(ObjectId); }
            if (PlanePrefab.Length != 0) { output.WriteRawTag(58); output.WriteString(PlanePrefab); }
            // Level is field 8. Its tag 64 = 8 << 3 still fits in one byte, which is why the size
            // below adds 1 for it.
            if (Level != 0) { output.WriteRawTag(64); output.WriteInt32(Level); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (PlaneId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(PlaneId); }
            if (RouteId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(RouteId); }
            if (Speed != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Speed); }
            if (StartTime != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(StartTime); }
            if (EndTime != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(EndTime); }
            if (ObjectId.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(ObjectId); }
            if (PlanePrefab.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(PlanePrefab); }
            if (Level != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Level); }
            return size;
        }

        /// <summary>
        /// Every field, including both strings via their backing fields, is reset before reading. A
        /// reused PlaneData therefore never shows the previous plane's route or times.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            PlaneId = 0;
            RouteId = 0;
            Speed = 0;
            StartTime = 0L;
            EndTime = 0L;
            objectId_ = "";
            planePrefab_ = "";
            Level = 0;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: PlaneId = input.ReadInt32(); break;
                    case 16: RouteId = input.ReadInt32(); break;
                    case 24: Speed = input.ReadInt32(); break;
                    case 32: StartTime = input.ReadInt64(); break;
                    case 40: EndTime = input.ReadInt64(); break;
                    case 50: ObjectId = input.ReadString(); break;
                    case 58: PlanePrefab = input.ReadString(); break;
                    case 64: Level = input.ReadInt32(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// One boss damage rank; CurrencyType is the boss id.
    /// </summary>
    [ETModel.Message(18007)]
    public class RankData : IMessage
    {
        private static readonly MessageParser<RankData> _parser = new MessageParser<RankData>(() => (RankData)MessagePool.Instance.Fetch(typeof(RankData)));

        public static MessageParser<RankData> Parser { get { return _parser; } }

        /// <summary>
        /// CurrencyType is field 1, Damage field 2 and Index field 3. Index is an int32 varint, so
        /// rank values of 1 to 127 cost one byte each plus the tag.
        /// </summary>
        public int CurrencyType { get; set; }
        public long Damage { get; set; }
        public int Index { get; set; }
        private string photo_ = "";
        public string Photo { get { return photo_; } set { photo_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string userName_ = "";
        public string UserName { get { return userName_; } set { userName_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

        public void WriteTo(CodedOutputStream output)
        {
            if (CurrencyType != 0) { output.WriteRawTag(8); output.WriteInt32(CurrencyType); }
            if (Damage != 0L) { output.WriteRawTag(16); output.WriteInt64(Damage); }
            if (Index != 0) { output.WriteRawTag(24); output.WriteInt32(Index); }
            // Photo is field 4 (tag 34 = 4 << 3 | 2) and UserName is field 5 (tag 42). Both are
            // length-delimited UTF-8 strings.
            if (Photo.Length != 0) { output.WriteRawTag(34); output.WriteString(Photo); }
            if (UserName.Length != 0) { output.WriteRawTag(42); output.WriteString(UserName); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (CurrencyType != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(CurrencyType); }
            if (Damage != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Damage); }
            if (Index != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Index); }
            if (Photo.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(Photo); }
            if (UserName.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(UserName); }
            // Example: CurrencyType 1, Damage 5000, Index 1 and UserName "ab" give 2 + (1 + 2) + 2
            // + (1 + 1 + 2) = 11 bytes, because 5000 needs two varint bytes.
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            CurrencyType = 0;
            Damage = 0L;
            Index = 0;
            photo_ = "";
            userName_ = "";
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: CurrencyType = input.ReadInt32(); break;
                    case 16: Damage = input.ReadInt64(); break;
                    case 24: Index = input.ReadInt32(); break;
                    case 34: Photo = input.ReadString(); break;
                    case 42: UserName = input.ReadString(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// A VIP level and the charge it needs.
    /// </summary>
    [ETModel.Message(18008)]
    public class VipData : IMessage
    {
        private static readonly MessageParser<VipData> _parser = new MessageParser<VipData>(() => (VipData)MessagePool.Instance.Fetch(typeof(VipData)));

        public static MessageParser<VipData> Parser { get { return _parser; } }

        /// <summary>
        /// Price is field 1 and Level field 2, both int32 varints. Nothing here orders levels by
        /// price.
        /// </summary>
        public int Price { get; set; }
        public int Level { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (Price != 0) { output.WriteRawTag(8); output.WriteInt32(Price); }
            if (Level != 0) { output.WriteRawTag(16); output.WriteInt32(Level); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (Price != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Price); }
            if (Level != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Level); }
            // Example: Price 1000 and Level 1 give (1 + 2) + (1 + 1) = 5 bytes. A level with Price
            // 0 sends only its Level field.
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            Price = 0;
            Level = 0;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: Price = input.ReadInt32(); break;
                    case 16: Level = input.ReadInt32(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// A monster configuration entry (no field is read by the client).
    /// </summary>
    [ETModel.Message(18009)]
    public class MonsterConfigData : IMessage
    {
        private static readonly MessageParser<MonsterConfigData> _parser = new MessageParser<MonsterConfigData>(() => (MonsterConfigData)MessagePool.Instance.Fetch(typeof(MonsterConfigData)));

        public static MessageParser<MonsterConfigData> Parser { get { return _parser; } }


        /// <summary>
        /// No fields are declared, so WriteTo emits nothing and CalculateSize is always 0. Any
        /// instance therefore encodes as zero bytes.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
        }

        public int CalculateSize()
        {
            int size = 0;
            return size;
        }

        /// <summary>
        /// Every tag goes to SkipLastField. The loop still consumes whatever a sender writes,
        /// leaving the stream positioned after this message while keeping nothing.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// A new-user activity level and the exp it needs.
    /// </summary>
    [ETModel.Message(18010)]
    public class NewUserActivityData : IMessage
    {
        private static readonly MessageParser<NewUserActivityData> _parser = new MessageParser<NewUserActivityData>(() => (NewUserActivityData)MessagePool.Instance.Fetch(typeof(NewUserActivityData)));

        public static MessageParser<NewUserActivityData> Parser { get { return _parser; } }

        public int Level { get; set; }
        /// <summary>
        /// Exp is an int64 varint in field 2. Example: Level 3 with Exp 0 encodes as just the two
        /// bytes 8, 3.
        /// </summary>
        public long Exp { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (Level != 0) { output.WriteRawTag(8); output.WriteInt32(Level); }
            if (Exp != 0L) { output.WriteRawTag(16); output.WriteInt64(Exp); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (Level != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Level); }
            if (Exp != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Exp); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            Level = 0;
            Exp = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: Level = input.ReadInt32(); break;
                    case 16: Exp = input.ReadInt64(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// A mail; Type 0 = system.
    /// </summary>
    [ETModel.Message(18011)]
    public class ProtoUserMail : IMessage
    {
        private static readonly MessageParser<ProtoUserMail> _parser = new MessageParser<ProtoUserMail>(() => (ProtoUserMail)MessagePool.Instance.Fetch(typeof(ProtoUserMail)));

        public static MessageParser<ProtoUserMail> Parser { get { return _parser; } }

        /// <summary>
        /// The codec fixes tag 66 = (8 &lt;&lt; 3) | 2 for every ItemRewards element and parses
        /// each element with ItemInfo.Parser. Decoded rewards therefore also come from MessagePool.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_itemRewards_codec = FieldCodec.ForMessage(66, ItemInfo.Parser);
        public long MailId { get; set; }
        /// <summary>
        /// Type is an int32 varint. A mail of type 0 is never written with field 2 and decodes back
        /// to 0 through the reset.
        /// </summary>
        public int Type { get; set; }
        private string title_ = "";
        public string Title { get { return title_; } set { title_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string time_ = "";
        /// <summary>
        /// Time is carried as a string. No date or number format is parsed or checked here.
        /// </summary>
        public string Time { get { return time_; } set { time_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string description_ = "";
        public string Description { get { return description_; } set { description_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long Gold { get; set; }
        public long RedDiamond { get; set; }
        /// <summary>
        /// ItemRewards is field 8 and is never null by default. An empty list writes nothing and
        /// costs nothing in CalculateSize.
        /// </summary>
        public RepeatedField<ItemInfo> ItemRewards { get; set; } = new RepeatedField<ItemInfo>();
        public bool IsGet { get; set; }
        public bool IsRead { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (MailId != 0L) { output.WriteRawTag(8); output.WriteInt64(MailId); }
            if (Type != 0) { output.WriteRawTag(16); output.WriteInt32(Type); }
            if (Title.Length != 0) { output.WriteRawTag(26); output.WriteString(Title); }
            if (Time.Length != 0) { output.WriteRawTag(34); output.WriteString(Time); }
            if (Description.Length != 0) { output.WriteRawTag(42); output.WriteString(Description); }
            if (Gold != 0L) { output.WriteRawTag(48); output.WriteInt64(Gold); }
            if (RedDiamond != 0L) { output.WriteRawTag(56); output.WriteInt64(RedDiamond); }
            // Each element is written as its own tag-66 record with a length prefix. The list sits
            // between RedDiamond (field 7) and IsGet (field 9), following field order.
            ItemRewards.WriteTo(output, _repeated_itemRewards_codec);
            // IsGet is field 9 (tag 72) and IsRead is field 10 (tag 80). Both fields stay below
            // 16, so their tags are one byte.
            if (IsGet != false) { output.WriteRawTag(72); output.WriteBool(IsGet); }
            if (IsRead != false) { output.WriteRawTag(80); output.WriteBool(IsRead); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (MailId != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(MailId); }
            if (Type != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Type); }
            if (Title.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(Title); }
            if (Time.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(Time); }
            if (Description.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(Description); }
            if (Gold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Gold); }
            if (RedDiamond != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(RedDiamond); }
            // The repeated field's size sums tag, length prefix and body for each element. Two
            // rewards of 5 bytes each add 2 * (1 + 1 + 5) = 14 bytes.
            size += ItemRewards.CalculateSize(_repeated_itemRewards_codec);
            if (IsGet != false) { size += 1 + 1; }
            if (IsRead != false) { size += 1 + 1; }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            MailId = 0L;
            Type = 0;
            title_ = "";
            time_ = "";
            description_ = "";
            Gold = 0L;
            RedDiamond = 0L;
            // Each old reward is returned to MessagePool before the list is cleared, so the mail
            // owns its reward elements. References to them must not be kept once the mail is
            // decoded again.
            for (int i = 0; i < ItemRewards.Count; i++) { MessagePool.Instance.Recycle(ItemRewards[i]); }
            ItemRewards.Clear();
            IsGet = false;
            IsRead = false;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: MailId = input.ReadInt64(); break;
                    case 16: Type = input.ReadInt32(); break;
                    case 26: Title = input.ReadString(); break;
                    case 34: Time = input.ReadString(); break;
                    case 42: Description = input.ReadString(); break;
                    case 48: Gold = input.ReadInt64(); break;
                    case 56: RedDiamond = input.ReadInt64(); break;
                    // Elements are appended in wire order. Repeated entries with the same ItemId
                    // are kept as separate items, not combined.
                    case 66: ItemRewards.AddEntriesFrom(input, _repeated_itemRewards_codec); break;
                    case 72: IsGet = input.ReadBool(); break;
                    case 80: IsRead = input.ReadBool(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// A task and its progress.
    /// </summary>
    [ETModel.Message(18012)]
    public class UserTaskData : IMessage
    {
        private static readonly MessageParser<UserTaskData> _parser = new MessageParser<UserTaskData>(() => (UserTaskData)MessagePool.Instance.Fetch(typeof(UserTaskData)));

        public static MessageParser<UserTaskData> Parser { get { return _parser; } }

        public int TaskId { get; set; }
        public bool IsGet { get; set; }
        private string taskName_ = "";
        public string TaskName { get { return taskName_; } set { taskName_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string taskDescription_ = "";
        public string TaskDescription { get { return taskDescription_; } set { taskDescription_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        /// <summary>
        /// CurrentValue and FocusValue are int32 varints in fields 5 and 6. No relation between
        /// them is enforced here, so a CurrentValue above FocusValue passes unchanged.
        /// </summary>
        public int CurrentValue { get; set; }
        public int FocusValue { get; set; }
        public long GoldReward { get; set; }
        public int LivenessReward { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (TaskId != 0) { output.WriteRawTag(8); output.WriteInt32(TaskId); }
            // IsGet is field 2 (tag 16). An unclaimed task sends no field 2 and decodes as false.
            if (IsGet != false) { output.WriteRawTag(16); output.WriteBool(IsGet); }
            if (TaskName.Length != 0) { output.WriteRawTag(26); output.WriteString(TaskName); }
            if (TaskDescription.Length != 0) { output.WriteRawTag(34); output.WriteString(TaskDescription); }
            if (CurrentValue != 0) { output.WriteRawTag(40); output.WriteInt32(CurrentValue); }
            if (FocusValue != 0) { output.WriteRawTag(48); output.WriteInt32(FocusValue); }
            if (GoldReward != 0L) { output.WriteRawTag(56); output.WriteInt64(GoldReward); }
            if (LivenessReward != 0) { output.WriteRawTag(64); output.WriteInt32(LivenessReward); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (TaskId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(TaskId); }
            if (IsGet != false) { size += 1 + 1; }
            if (TaskName.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(TaskName); }
            if (TaskDescription.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(TaskDescription); }
            if (CurrentValue != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(CurrentValue); }
            if (FocusValue != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(FocusValue); }
            if (GoldReward != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(GoldReward); }
            if (LivenessReward != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(LivenessReward); }
            // Example: TaskId 7, TaskName "a", FocusValue 10 and GoldReward 200 give 2 + (1 + 1 +
            // 1) + 2 + (1 + 2) = 10 bytes, because 200 needs two varint bytes.
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            TaskId = 0;
            IsGet = false;
            taskName_ = "";
            taskDescription_ = "";
            CurrentValue = 0;
            FocusValue = 0;
            GoldReward = 0L;
            LivenessReward = 0;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: TaskId = input.ReadInt32(); break;
                    case 16: IsGet = input.ReadBool(); break;
                    case 26: TaskName = input.ReadString(); break;
                    case 34: TaskDescription = input.ReadString(); break;
                    case 40: CurrentValue = input.ReadInt32(); break;
                    case 48: FocusValue = input.ReadInt32(); break;
                    case 56: GoldReward = input.ReadInt64(); break;
                    case 64: LivenessReward = input.ReadInt32(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// A red-packet damage threshold.
    /// </summary>
    [ETModel.Message(18013)]
    public class RedPocketConfigData : IMessage
    {
        private static readonly MessageParser<RedPocketConfigData> _parser = new MessageParser<RedPocketConfigData>(() => (RedPocketConfigData)MessagePool.Instance.Fetch(typeof(RedPocketConfigData)));

        public static MessageParser<RedPocketConfigData> Parser { get { return _parser; } }

        /// <summary>
        /// RedPocketCodition is the only field, an int64 varint in field 1. A threshold of 0
        /// encodes as an empty message.
        /// </summary>
        public long RedPocketCodition { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (RedPocketCodition != 0L) { output.WriteRawTag(8); output.WriteInt64(RedPocketCodition); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (RedPocketCodition != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(RedPocketCodition); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            RedPocketCodition = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Any other tag is skipped. An input holding field 1 twice ends with the last
                    // value read, because each read overwrites the previous one.
                    case 8: RedPocketCodition = input.ReadInt64(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }
}

// Protobuf messages of the game protocol (ETHotfix), written in the style of the generated files.
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    /// <summary>
    /// Own bullet hit (sent with PlaneObjectId); the reply is the hit/kill result (Msg.AttackMonster).
    /// </summary>
    [ETModel.Message(17201)]
    public class Actor_AttackMonster : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// The parser's factory takes instances from MessagePool instead of constructing them, so a
        /// parsed Actor_AttackMonster may be a reused object that still holds values from an
        /// earlier use. MergeFrom resets every field before reading, and that reset is what makes
        /// such an instance start from defaults.
        /// </summary>
        private static readonly MessageParser<Actor_AttackMonster> _parser = new MessageParser<Actor_AttackMonster>(() => (Actor_AttackMonster)MessagePool.Instance.Fetch(typeof(Actor_AttackMonster)));

        /// <summary>
        /// One static parser serves every parse of this type. Each call yields a pooled instance
        /// filled by MergeFrom.
        /// </summary>
        public static MessageParser<Actor_AttackMonster> Parser { get { return _parser; } }

        /// <summary>
        /// Codec tag 114 is protobuf field 14 with wire type 2 (14 × 8 + 2). Each ItemInfo is
        /// written under its own tag as a length-prefixed embedded message and is read back through
        /// ItemInfo.Parser.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_dropItems_codec = FieldCodec.ForMessage(114, ItemInfo.Parser);
        /// <summary>
        /// 122 = 15 × 8 + 2: field 15, length-delimited. It must stay equal to the case label in
        /// MergeFrom, or percent drops would be read as an unknown field and skipped.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_percentDropItems_codec = FieldCodec.ForMessage(122, ItemInfo.Parser);
        /// <summary>
        /// 130 = 16 × 8 + 2. Because it is above 127, the tag takes two varint bytes on the wire
        /// (130, 1), and the repeated-field helpers count both bytes.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_killDropItems_codec = FieldCodec.ForMessage(130, ItemInfo.Parser);
        /// <summary>
        /// The backing string starts as "" rather than null, so WriteTo and CalculateSize can read
        /// Length with no null test.
        /// </summary>
        private string planeObjectId_ = "";
        /// <summary>
        /// The setter passes the value through ProtoPreconditions.CheckNotNull, which throws
        /// ArgumentNullException on null. Assign "" to clear the field.
        /// </summary>
        public string PlaneObjectId { get { return planeObjectId_; } set { planeObjectId_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        /// <summary>
        /// Numeric fields are plain auto-properties with no range checks. Because WriteTo omits
        /// zeros, a value of 0 cannot be told apart on the wire from a field that was never set.
        /// </summary>
        public long UserId { get; set; }
        public long MonsterId { get; set; }
        public long MonsterHp { get; set; }
        public long MonsterVariationHp { get; set; }
        public int PerTime { get; set; }
        private string totalRunTime_ = "";
        /// <summary>
        /// TotalRunTime travels as a string, not a number. Its format is whatever the sender
        /// writes, and nothing here parses or checks it.
        /// </summary>
        public string TotalRunTime { get { return totalRunTime_; } set { totalRunTime_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long RedDiamond { get; set; }
        public bool IsOneKill { get; set; }
        public bool IsDead { get; set; }
        /// <summary>
        /// BossActionPercent is sent as a fixed four-byte float. Only an exact 0F is left out; any
        /// other value, however small, is written.
        /// </summary>
        public float BossActionPercent { get; set; }
        public long Gold { get; set; }
        public int Level { get; set; }
        /// <summary>
        /// Each list is created together with the instance and kept for its lifetime. MergeFrom
        /// empties it in place rather than replacing it.
        /// </summary>
        public RepeatedField<ItemInfo> DropItems { get; set; } = new RepeatedField<ItemInfo>();
        public RepeatedField<ItemInfo> PercentDropItems { get; set; } = new RepeatedField<ItemInfo>();
        public RepeatedField<ItemInfo> KillDropItems { get; set; } = new RepeatedField<ItemInfo>();
        public long SkinGold { get; set; }
        public int SkinId { get; set; }
        /// <summary>
        /// RpcId, Error, Message and ActorId use field numbers 90 to 93 in every class of this
        /// file. Keep those numbers identical when adding a message, so that these four fields are
        /// encoded the same way in every type.
        /// </summary>
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        /// <summary>
        /// Fields are emitted in ascending field-number order, and any field at its default (0,
        /// false, 0F or "") is skipped. An instance with every field at its default therefore
        /// writes zero bytes.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            // Raw tag 10 is field 1 with wire type 2 (1 × 8 + 2). The string follows as a varint
            // byte length and then its UTF-8 bytes.
            if (PlaneObjectId.Length != 0) { output.WriteRawTag(10); output.WriteString(PlaneObjectId); }
            // Tag 16 is field 2 as a varint. Int64 values use plain varints, not zigzag, so any
            // negative value takes ten bytes.
            if (UserId != 0L) { output.WriteRawTag(16); output.WriteInt64(UserId); }
            if (MonsterId != 0L) { output.WriteRawTag(24); output.WriteInt64(MonsterId); }
            if (MonsterHp != 0L) { output.WriteRawTag(32); output.WriteInt64(MonsterHp); }
            if (MonsterVariationHp != 0L) { output.WriteRawTag(40); output.WriteInt64(MonsterVariationHp); }
            if (PerTime != 0) { output.WriteRawTag(48); output.WriteInt32(PerTime); }
            if (TotalRunTime.Length != 0) { output.WriteRawTag(58); output.WriteString(TotalRunTime); }
            if (RedDiamond != 0L) { output.WriteRawTag(64); output.WriteInt64(RedDiamond); }
            // Tag 72 is field 9 as a varint. Only true is ever written, as the single byte 1.
            if (IsOneKill != false) { output.WriteRawTag(72); output.WriteBool(IsOneKill); }
            if (IsDead != false) { output.WriteRawTag(80); output.WriteBool(IsDead); }
            // Tag 93 is field 11 with wire type 5 (11 × 8 + 5), a fixed 32-bit little-endian
            // float. NaN compares unequal to 0F, so it is written.
            if (BossActionPercent != 0F) { output.WriteRawTag(93); output.WriteFloat(BossActionPercent); }
            if (Gold != 0L) { output.WriteRawTag(96); output.WriteInt64(Gold); }
            if (Level != 0) { output.WriteRawTag(104); output.WriteInt32(Level); }
            // Every element of DropItems gets its own tag 114 and length prefix. An empty list
            // writes nothing at all.
            DropItems.WriteTo(output, _repeated_dropItems_codec);
            PercentDropItems.WriteTo(output, _repeated_percentDropItems_codec);
            KillDropItems.WriteTo(output, _repeated_killDropItems_codec);
            // Field 17 as a varint has tag 17 × 8 = 136. That needs two varint bytes: 136 (low
            // seven bits 8, plus the continuation bit 128), then 1.
            if (SkinGold != 0L) { output.WriteRawTag(136, 1); output.WriteInt64(SkinGold); }
            if (SkinId != 0) { output.WriteRawTag(144, 1); output.WriteInt32(SkinId); }
            // Field 90 as a varint has tag 720, encoded as 208 (720 & 127 = 80, plus 128) followed
            // by 5 (720 >> 7).
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            // Field 92 is length-delimited: 92 × 8 + 2 = 738, encoded as the bytes 226 and 5.
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            // Field 93 as a varint has tag 744, encoded as 232 and 5.
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        /// <summary>
        /// This method mirrors WriteTo branch for branch: each present field adds its tag bytes
        /// plus its payload bytes. The two methods must agree exactly, because a length prefix
        /// computed from this result would otherwise disagree with the bytes actually written.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            // ComputeStringSize includes the string's own length prefix. For a five-character
            // ASCII id it returns 1 + 5 = 6, so the field costs 7 bytes once the tag is added.
            if (PlaneObjectId.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(PlaneObjectId); }
            // Worked example: UserId = 300 is a two-byte varint, so this line adds 1 + 2 = 3.
            if (UserId != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(UserId); }
            if (MonsterId != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(MonsterId); }
            if (MonsterHp != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(MonsterHp); }
            if (MonsterVariationHp != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(MonsterVariationHp); }
            if (PerTime != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(PerTime); }
            if (TotalRunTime.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(TotalRunTime); }
            if (RedDiamond != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(RedDiamond); }
            // A bool always has a one-byte payload, hence the constant 1 + 1.
            if (IsOneKill != false) { size += 1 + 1; }
            if (IsDead != false) { size += 1 + 1; }
            // A float payload is four bytes whatever its value, so one tag byte plus 4.
            if (BossActionPercent != 0F) { size += 1 + 4; }
            if (Gold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Gold); }
            if (Level != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Level); }
            // The repeated-field size counts tag, length prefix and body for each element. Three
            // drop items therefore add three tags, not one.
            size += DropItems.CalculateSize(_repeated_dropItems_codec);
            size += PercentDropItems.CalculateSize(_repeated_percentDropItems_codec);
            size += KillDropItems.CalculateSize(_repeated_killDropItems_codec);
            // Field numbers 16 and above give tags of at least 128, which need two bytes. That is
            // why the constant is 2 on this line and every line below it.
            if (SkinGold != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(SkinGold); }
            if (SkinId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(SkinId); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Every field is returned to its default before reading, so this method replaces the
        /// message's contents instead of merging into them. Any field absent from the input ends up
        /// at its default.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            // The string backing fields are reset directly to "", which keeps the non-null state
            // that WriteTo and CalculateSize rely on.
            planeObjectId_ = "";
            UserId = 0L;
            MonsterId = 0L;
            MonsterHp = 0L;
            MonsterVariationHp = 0L;
            PerTime = 0;
            totalRunTime_ = "";
            RedDiamond = 0L;
            IsOneKill = false;
            IsDead = false;
            BossActionPercent = 0F;
            Gold = 0L;
            Level = 0;
            // Each ItemInfo held before the parse is handed back to MessagePool before the list is
            // cleared, so the pool owns those objects afterwards. A reference to an old drop item
            // kept elsewhere may later see that object reused for a different message.
            for (int i = 0; i < DropItems.Count; i++) { MessagePool.Instance.Recycle(DropItems[i]); }
            // Clear keeps the same list object, so a reference to DropItems taken before parsing
            // sees the new contents afterwards.
            DropItems.Clear();
            for (int i = 0; i < PercentDropItems.Count; i++) { MessagePool.Instance.Recycle(PercentDropItems[i]); }
            PercentDropItems.Clear();
            for (int i = 0; i < KillDropItems.Count; i++) { MessagePool.Instance.Recycle(KillDropItems[i]); }
            KillDropItems.Clear();
            SkinGold = 0L;
            SkinId = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            // tag holds the whole wire tag (field number × 8 + wire type). That is why the case
            // labels below are those combined values rather than bare field numbers.
            uint tag;
            // ReadTag returns 0 at the end of the input or at the current length limit, which ends
            // the loop. A message with no fields leaves every value at the defaults set above.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // If a scalar field appears more than once in the input, each occurrence
                    // overwrites the last, so the final value wins.
                    case 10: PlaneObjectId = input.ReadString(); break;
                    case 16: UserId = input.ReadInt64(); break;
                    case 24: MonsterId = input.ReadInt64(); break;
                    case 32: MonsterHp = input.ReadInt64(); break;
                    case 40: MonsterVariationHp = input.ReadInt64(); break;
                    case 48: PerTime = input.ReadInt32(); break;
                    case 58: TotalRunTime = input.ReadString(); break;
                    case 64: RedDiamond = input.ReadInt64(); break;
                    case 72: IsOneKill = input.ReadBool(); break;
                    case 80: IsDead = input.ReadBool(); break;
                    // This case expects wire type 5. The same field number sent as a varint would
                    // carry tag 88, match no case, and go to SkipLastField instead.
                    case 93: BossActionPercent = input.ReadFloat(); break;
                    case 96: Gold = input.ReadInt64(); break;
                    case 104: Level = input.ReadInt32(); break;
                    // AddEntriesFrom appends one parsed ItemInfo per occurrence of tag 114.
                    // Occurrences need not be adjacent, and all are kept in arrival order.
                    case 114: DropItems.AddEntriesFrom(input, _repeated_dropItems_codec); break;
                    case 122: PercentDropItems.AddEntriesFrom(input, _repeated_percentDropItems_codec); break;
                    case 130: KillDropItems.AddEntriesFrom(input, _repeated_killDropItems_codec); break;
                    // The two tag bytes 136 and 1, read back as one varint, give 136, which is the
                    // value matched here.
                    case 136: SkinGold = input.ReadInt64(); break;
                    case 144: SkinId = input.ReadInt32(); break;
                    // 720 is the decoded value of the bytes 208 and 5 that WriteTo emits for
                    // RpcId.
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Unknown tags are consumed and discarded, so input carrying extra fields
                    // still parses. That extra data is not kept and is not written back by
                    // WriteTo.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// One plane enters the map (Msg.NewPlane).
    /// </summary>
    [ETModel.Message(17202)]
    public class Actor_NewPlane : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Built the same way as the other parsers in this file: instances come from MessagePool
        /// and rely on MergeFrom's reset to drop any old values.
        /// </summary>
        private static readonly MessageParser<Actor_NewPlane> _parser = new MessageParser<Actor_NewPlane>(() => (Actor_NewPlane)MessagePool.Instance.Fetch(typeof(Actor_NewPlane)));

        public static MessageParser<Actor_NewPlane> Parser { get { return _parser; } }

        /// <summary>
        /// PlaneId, RouteId and Speed are plain ints with no range checks. A 0 is not sent and
        /// reads back as 0.
        /// </summary>
        public int PlaneId { get; set; }
        public int RouteId { get; set; }
        public int Speed { get; set; }
        /// <summary>
        /// StartTime and EndTime are strings whose format is set by the sender. This class neither
        /// parses nor compares them.
        /// </summary>
        private string startTime_ = "";
        public string StartTime { get { return startTime_; } set { startTime_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string endTime_ = "";
        public string EndTime { get { return endTime_; } set { endTime_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string objectId_ = "";
        public string ObjectId { get { return objectId_; } set { objectId_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string planePrefab_ = "";
        public string PlanePrefab { get { return planePrefab_; } set { planePrefab_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public int Level { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Field 1 here uses tag 8 (1 × 8 + 0) because it is a varint. The string field 1 of
            // Actor_AttackMonster uses tag 10 because of its different wire type.
            if (PlaneId != 0) { output.WriteRawTag(8); output.WriteInt32(PlaneId); }
            if (RouteId != 0) { output.WriteRawTag(16); output.WriteInt32(RouteId); }
            if (Speed != 0) { output.WriteRawTag(24); output.WriteInt32(Speed); }
            if (StartTime.Length != 0) { output.WriteRawTag(34); output.WriteString(StartTime); }
            if (EndTime.Length != 0) { output.WriteRawTag(42); output.WriteString(EndTime); }
            if (ObjectId.Length != 0) { output.WriteRawTag(50); output.WriteString(ObjectId); }
            // Tag 58 is field 7, length-delimited. The same byte value appears for TotalRunTime in
            // Actor_AttackMonster, which is fine because tags are only interpreted within one
            // message type.
            if (PlanePrefab.Length != 0) { output.WriteRawTag(58); output.WriteString(PlanePrefab); }
            if (Level != 0) { output.WriteRawTag(64); output.WriteInt32(Level); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        /// <summary>
        /// Worked example: PlaneId 5, RouteId 0 and Speed 200 give (1 + 1) + 0 + (1 + 2) = 5 bytes,
        /// since 200 needs a two-byte varint.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            // A negative Int32 is sign-extended to 64 bits before varint encoding, so
            // ComputeInt32Size(-1) returns 10, not 5.
            if (PlaneId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(PlaneId); }
            if (RouteId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(RouteId); }
            if (Speed != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Speed); }
            if (StartTime.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(StartTime); }
            if (EndTime.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(EndTime); }
            if (ObjectId.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(ObjectId); }
            if (PlanePrefab.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(PlanePrefab); }
            if (Level != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Level); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// As in the other messages, all fields are reset first and then filled from the input, so
        /// absent fields come back as defaults.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            // Each field WriteTo may skip needs a reset here. A field left out of this reset would
            // keep the pooled instance's old value whenever the input does not carry it.
            PlaneId = 0;
            RouteId = 0;
            Speed = 0;
            startTime_ = "";
            endTime_ = "";
            objectId_ = "";
            planePrefab_ = "";
            Level = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            // Tags are read until ReadTag yields 0. Fields may arrive in any order, and each is
            // matched on its own.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: PlaneId = input.ReadInt32(); break;
                    case 16: RouteId = input.ReadInt32(); break;
                    case 24: Speed = input.ReadInt32(); break;
                    case 34: StartTime = input.ReadString(); break;
                    case 42: EndTime = input.ReadString(); break;
                    case 50: ObjectId = input.ReadString(); break;
                    case 58: PlanePrefab = input.ReadString(); break;
                    case 64: Level = input.ReadInt32(); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Tags not listed above are skipped whole, whatever their wire type.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Planes scheduled by server time in ticks (Msg.NewPlaneGroup).
    /// </summary>
    [ETModel.Message(17203)]
    public class Actor_NewPlaneGroup : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser for the group message, built the same way as the others.
        /// </summary>
        private static readonly MessageParser<Actor_NewPlaneGroup> _parser = new MessageParser<Actor_NewPlaneGroup>(() => (Actor_NewPlaneGroup)MessagePool.Instance.Fetch(typeof(Actor_NewPlaneGroup)));

        public static MessageParser<Actor_NewPlaneGroup> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 18 is field 2, length-delimited (2 × 8 + 2). Each PlaneData is decoded with
        /// PlaneData.Parser.
        /// </summary>
        private static readonly FieldCodec<PlaneData> _repeated_planeDatas_codec = FieldCodec.ForMessage(18, PlaneData.Parser);
        /// <summary>
        /// ServerTime is a 64-bit varint at field 1. Because 0 is omitted, a receiver cannot tell a
        /// real time of 0 from a time that was never set.
        /// </summary>
        public long ServerTime { get; set; }
        public RepeatedField<PlaneData> PlaneDatas { get; set; } = new RepeatedField<PlaneData>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (ServerTime != 0L) { output.WriteRawTag(8); output.WriteInt64(ServerTime); }
            // Plane entries follow ServerTime in field order. An empty group writes only
            // ServerTime and whichever common fields are nonzero.
            PlaneDatas.WriteTo(output, _repeated_planeDatas_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (ServerTime != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(ServerTime); }
            // Worked example: two PlaneData entries with 6-byte bodies add (1 tag + 1 length + 6)
            // × 2 = 16.
            size += PlaneDatas.CalculateSize(_repeated_planeDatas_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            ServerTime = 0L;
            // Old PlaneData objects go back to the pool before the list is cleared. Callers must
            // not keep using them once this instance has been parsed into again.
            for (int i = 0; i < PlaneDatas.Count; i++) { MessagePool.Instance.Recycle(PlaneDatas[i]); }
            PlaneDatas.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: ServerTime = input.ReadInt64(); break;
                    // Each tag-18 occurrence appends one entry, so entries build up in stream
                    // order.
                    case 18: PlaneDatas.AddEntriesFrom(input, _repeated_planeDatas_codec); break;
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
    /// A plane left the map or died (Msg.PlaneOutOrDie).
    /// </summary>
    [ETModel.Message(17204)]
    public class Actor_PlaneOutOrDie : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser for the plane-removal message.
        /// </summary>
        private static readonly MessageParser<Actor_PlaneOutOrDie> _parser = new MessageParser<Actor_PlaneOutOrDie>(() => (Actor_PlaneOutOrDie)MessagePool.Instance.Fetch(typeof(Actor_PlaneOutOrDie)));

        public static MessageParser<Actor_PlaneOutOrDie> Parser { get { return _parser; } }

        /// <summary>
        /// ObjectId is the only payload field here: field 1, carried as a string.
        /// </summary>
        private string objectId_ = "";
        public string ObjectId { get { return objectId_; } set { objectId_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // An empty ObjectId is not written, and the receiver reads "" back from MergeFrom's
            // reset.
            if (ObjectId.Length != 0) { output.WriteRawTag(10); output.WriteString(ObjectId); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Worked example: a ten-character ASCII ObjectId costs 1 tag + 1 length + 10 = 12
            // bytes.
            if (ObjectId.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(ObjectId); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Fields are reset before reading, so a message without ObjectId leaves it at "".
            objectId_ = "";
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // If ObjectId appears more than once, the last occurrence wins.
                    case 10: ObjectId = input.ReadString(); break;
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
    /// Clear every plane (Msg.PlaneClear).
    /// </summary>
    [ETModel.Message(17205)]
    public class Actor_PlaneClear : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// This message carries only the four common fields and no payload of its own. An instance
        /// with all four at defaults encodes to zero bytes.
        /// </summary>
        private static readonly MessageParser<Actor_PlaneClear> _parser = new MessageParser<Actor_PlaneClear>(() => (Actor_PlaneClear)MessagePool.Instance.Fetch(typeof(Actor_PlaneClear)));

        public static MessageParser<Actor_PlaneClear> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Common fields are written in field order 90, 91, 92, 93. Each has a two-byte tag.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Every field in this message has a two-byte tag, so the smallest nonzero size is 3:
            // for example, RpcId = 1 gives 2 + 1.
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Only the common fields are reset, since they are the only state this class has.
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
                    // Any payload fields a sender adds are dropped here and never reach the
                    // instance.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Treasure-bowl plane killed (Msg.JuBaoPen).
    /// </summary>
    [ETModel.Message(17206)]
    public class Actor_JuBaoPenDeath : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Same wire layout as Actor_PlaneClear, only the common fields; the two classes differ
        /// only in the number given to their Message attribute.
        /// </summary>
        private static readonly MessageParser<Actor_JuBaoPenDeath> _parser = new MessageParser<Actor_JuBaoPenDeath>(() => (Actor_JuBaoPenDeath)MessagePool.Instance.Fetch(typeof(Actor_JuBaoPenDeath)));

        public static MessageParser<Actor_JuBaoPenDeath> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Only nonzero or non-empty common fields are written, in ascending field order.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Worked example: Error = 200 needs a two-byte varint, so this line adds 2 + 2 = 4.
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Resets the common fields, then reads whichever of them the input carries.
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
                    // 720 (bytes 208, 5) is field 90 as a varint.
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Unknown tags are skipped so that the rest of the input can still be read.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Treasure reward (Msg.Treasure).
    /// </summary>
    [ETModel.Message(17207)]
    public class Actor_TreasureReward : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser for a message that, like the death message above, has only the common
        /// fields.
        /// </summary>
        private static readonly MessageParser<Actor_TreasureReward> _parser = new MessageParser<Actor_TreasureReward>(() => (Actor_TreasureReward)MessagePool.Instance.Fetch(typeof(Actor_TreasureReward)));

        public static MessageParser<Actor_TreasureReward> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // With RpcId at 0 nothing is written for it, and the reader restores 0 from its reset.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Worked example: RpcId = 1000 is a two-byte varint, so this line adds 2 + 2 = 4.
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Replaces rather than merges: every common field is reset before the tag loop.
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
                    // Field 92, length-delimited (92 × 8 + 2 = 738). Assignment goes through the
                    // non-null setter.
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Money-tree reward (Msg.YaoQianShu).
    /// </summary>
    [ETModel.Message(17208)]
    public class Actor_YaoQianShuReward : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser. The class has the same wire layout as the other messages that carry only
        /// the common fields.
        /// </summary>
        private static readonly MessageParser<Actor_YaoQianShuReward> _parser = new MessageParser<Actor_YaoQianShuReward>(() => (Actor_YaoQianShuReward)MessagePool.Instance.Fetch(typeof(Actor_YaoQianShuReward)));

        public static MessageParser<Actor_YaoQianShuReward> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Writes the common fields only. An all-default instance produces an empty body.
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
            // Worked example: Message = "ok" costs 2 tag bytes + 1 length byte + 2 bytes of text =
            // 5.
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// The reset-then-read order matches every other class in this file.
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
                    // Unrecognised fields are skipped without error.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Skill on/off; SkillId 101 berserk, 102 freeze, 103 spread; SkillState 0 on, 1 off; Dealy in seconds (Msg.AyncSkill).
    /// </summary>
    [ETModel.Message(17103)]
    public class Actor_AyncSkill : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser for the skill-state message.
        /// </summary>
        private static readonly MessageParser<Actor_AyncSkill> _parser = new MessageParser<Actor_AyncSkill>(() => (Actor_AyncSkill)MessagePool.Instance.Fetch(typeof(Actor_AyncSkill)));

        public static MessageParser<Actor_AyncSkill> Parser { get { return _parser; } }

        /// <summary>
        /// UserId is field 1 as a 64-bit varint (tag 8).
        /// </summary>
        public long UserId { get; set; }
        public int SkillId { get; set; }
        public int SkillState { get; set; }
        /// <summary>
        /// Dealy is field 4 as a varint (tag 32). A value of 0 is omitted.
        /// </summary>
        public int Dealy { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (UserId != 0L) { output.WriteRawTag(8); output.WriteInt64(UserId); }
            if (SkillId != 0) { output.WriteRawTag(16); output.WriteInt32(SkillId); }
            // A SkillState of 0 is never put on the wire, because zeros are skipped. The receiver
            // gets 0 only from MergeFrom's reset.
            if (SkillState != 0) { output.WriteRawTag(24); output.WriteInt32(SkillState); }
            if (Dealy != 0) { output.WriteRawTag(32); output.WriteInt32(Dealy); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Worked example: UserId 123456 is a three-byte varint, adding 1 + 3 = 4. SkillId 101
            // fits in one byte, adding 1 + 1 = 2 on the next line.
            if (UserId != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(UserId); }
            if (SkillId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(SkillId); }
            if (SkillState != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(SkillState); }
            if (Dealy != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Dealy); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // All eight fields are reset, so a message carrying only SkillId leaves UserId,
            // SkillState and Dealy at 0.
            UserId = 0L;
            SkillId = 0;
            SkillState = 0;
            Dealy = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: UserId = input.ReadInt64(); break;
                    case 16: SkillId = input.ReadInt32(); break;
                    // Tag 24 is field 3 as a varint. If it appears more than once, the last value
                    // wins.
                    case 24: SkillState = input.ReadInt32(); break;
                    case 32: Dealy = input.ReadInt32(); break;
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
    /// New gold balance (service "UpdateGold", Msg.UpdateGold).
    /// </summary>
    [ETModel.Message(17209)]
    public class Actor_UpdateUserGold : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser for the gold-balance message.
        /// </summary>
        private static readonly MessageParser<Actor_UpdateUserGold> _parser = new MessageParser<Actor_UpdateUserGold>(() => (Actor_UpdateUserGold)MessagePool.Instance.Fetch(typeof(Actor_UpdateUserGold)));

        public static MessageParser<Actor_UpdateUserGold> Parser { get { return _parser; } }

        /// <summary>
        /// AllGold is field 1 as a 64-bit varint. A balance of 0 is omitted and reads back as 0.
        /// </summary>
        public long AllGold { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Tag 8 is field 1 with wire type 0.
            if (AllGold != 0L) { output.WriteRawTag(8); output.WriteInt64(AllGold); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Worked example: AllGold = 1,000,000 is below 2^21, so it takes three varint bytes
            // and this line adds 1 + 3 = 4.
            if (AllGold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(AllGold); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Reset before reading, so a reply without AllGold yields 0.
            AllGold = 0L;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Assigns the balance straight from the varint, with no range check.
                    case 8: AllGold = input.ReadInt64(); break;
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
    /// New red-diamond balance (service "UpdateRedDiamond", Msg.UpdateRedDiamond).
    /// </summary>
    [ETModel.Message(17210)]
    public class Actor_UpdateUserRedDiamond : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser for the red-diamond balance message.
        /// </summary>
        private static readonly MessageParser<Actor_UpdateUserRedDiamond> _parser = new MessageParser<Actor_UpdateUserRedDiamond>(() => (Actor_UpdateUserRedDiamond)MessagePool.Instance.Fetch(typeof(Actor_UpdateUserRedDiamond)));

        public static MessageParser<Actor_UpdateUserRedDiamond> Parser { get { return _parser; } }

        /// <summary>
        /// AllRedDiamond has the same field number and encoding as AllGold in Actor_UpdateUserGold,
        /// so the two messages have identical wire layouts.
        /// </summary>
        public long AllRedDiamond { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Field 1 as a varint, written only when the value is nonzero.
            if (AllRedDiamond != 0L) { output.WriteRawTag(8); output.WriteInt64(AllRedDiamond); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // A negative AllRedDiamond would take ten varint bytes, giving 1 + 10 = 11.
            if (AllRedDiamond != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(AllRedDiamond); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Clears the balance and the common fields before reading.
            AllRedDiamond = 0L;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // The last AllRedDiamond in the input wins if it appears more than once.
                    case 8: AllRedDiamond = input.ReadInt64(); break;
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
    /// Ask for a monster refresh; the reply's Monsters go to service "ManualRefreshMonster".
    /// </summary>
    [ETModel.Message(17211)]
    public class Actor_ManualRefreshMonster : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser for the manual monster-refresh message.
        /// </summary>
        private static readonly MessageParser<Actor_ManualRefreshMonster> _parser = new MessageParser<Actor_ManualRefreshMonster>(() => (Actor_ManualRefreshMonster)MessagePool.Instance.Fetch(typeof(Actor_ManualRefreshMonster)));

        public static MessageParser<Actor_ManualRefreshMonster> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 10 is field 1, length-delimited. Each Monster is written as an embedded message and
        /// decoded with Monster.Parser.
        /// </summary>
        private static readonly FieldCodec<Monster> _repeated_monsters_codec = FieldCodec.ForMessage(10, Monster.Parser);
        /// <summary>
        /// The list is created with the instance and emptied in place by MergeFrom.
        /// </summary>
        public RepeatedField<Monster> Monsters { get; set; } = new RepeatedField<Monster>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Monsters come first, keeping ascending field order ahead of the common fields 90 to
            // 93.
            Monsters.WriteTo(output, _repeated_monsters_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Counts a tag, a length prefix and a body for every Monster. An empty list adds 0.
            size += Monsters.CalculateSize(_repeated_monsters_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Previously held Monster objects are returned to MessagePool before the list is
            // cleared. References to them kept elsewhere must not be used after this call.
            for (int i = 0; i < Monsters.Count; i++) { MessagePool.Instance.Recycle(Monsters[i]); }
            Monsters.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Each tag-10 occurrence appends one Monster in arrival order.
                    case 10: Monsters.AddEntriesFrom(input, _repeated_monsters_codec); break;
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
    /// Server-pushed monster list; its Monsters go to service "AutoRefreshMonster".
    /// </summary>
    [ETModel.Message(17212)]
    public class Actor_AutoRefreshMonster : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Same wire layout as Actor_ManualRefreshMonster, so bytes written by one parse as the
        /// other. Only the number given to the Message attribute differs.
        /// </summary>
        private static readonly MessageParser<Actor_AutoRefreshMonster> _parser = new MessageParser<Actor_AutoRefreshMonster>(() => (Actor_AutoRefreshMonster)MessagePool.Instance.Fetch(typeof(Actor_AutoRefreshMonster)));

        public static MessageParser<Actor_AutoRefreshMonster> Parser { get { return _parser; } }

        /// <summary>
        /// This class has its own codec instance, with the same tag 10 and Monster.Parser as the
        /// manual-refresh message.
        /// </summary>
        private static readonly FieldCodec<Monster> _repeated_monsters_codec = FieldCodec.ForMessage(10, Monster.Parser);
        public RepeatedField<Monster> Monsters { get; set; } = new RepeatedField<Monster>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Writes each Monster under tag 10, then the nonzero common fields.
            Monsters.WriteTo(output, _repeated_monsters_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // List size plus the two-byte-tag common fields, the same formula as in the
            // manual-refresh message.
            size += Monsters.CalculateSize(_repeated_monsters_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Returns old Monster objects to the pool before clearing, so ownership passes back to
            // MessagePool.
            for (int i = 0; i < Monsters.Count; i++) { MessagePool.Instance.Recycle(Monsters[i]); }
            Monsters.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Appends parsed monsters. Together with the clear above, the list ends up
                    // holding only this input's entries.
                    case 10: Monsters.AddEntriesFrom(input, _repeated_monsters_codec); break;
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
    /// Attack the boss (sent, no reply handling).
    /// </summary>
    [ETModel.Message(17213)]
    public class Actor_AttackBossMonster : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser for a message with no payload fields of its own.
        /// </summary>
        private static readonly MessageParser<Actor_AttackBossMonster> _parser = new MessageParser<Actor_AttackBossMonster>(() => (Actor_AttackBossMonster)MessagePool.Instance.Fetch(typeof(Actor_AttackBossMonster)));

        public static MessageParser<Actor_AttackBossMonster> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Only the common fields exist, so an all-default instance has an empty body.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Each present common field costs its two tag bytes plus its payload.
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Resets the common fields, then reads whichever of them are present.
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
                    // Field 90 as a varint, decoded from the bytes 208 and 5.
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
    /// Enter a map room; MapType 2 = red-packet room, MaxCount players.
    /// </summary>
    [ETModel.Message(17214)]
    public class Actor_StartMapRefresh : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser for the map-entry message.
        /// </summary>
        private static readonly MessageParser<Actor_StartMapRefresh> _parser = new MessageParser<Actor_StartMapRefresh>(() => (Actor_StartMapRefresh)MessagePool.Instance.Fetch(typeof(Actor_StartMapRefresh)));

        public static MessageParser<Actor_StartMapRefresh> Parser { get { return _parser; } }

        /// <summary>
        /// MapType and MaxCount are plain ints at fields 1 and 2 with no range checks. A MapType of
        /// 0 is never sent and reads back as 0.
        /// </summary>
        public int MapType { get; set; }
        public int MaxCount { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Tag 8 is field 1 and tag 16 is field 2, both varints.
            if (MapType != 0) { output.WriteRawTag(8); output.WriteInt32(MapType); }
            if (MaxCount != 0) { output.WriteRawTag(16); output.WriteInt32(MaxCount); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Worked example: MapType 2 and MaxCount 4 add (1 + 1) + (1 + 1) = 4 bytes before the
            // common fields.
            if (MapType != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(MapType); }
            if (MaxCount != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(MaxCount); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Resets both room fields and the common fields, so an input without MaxCount yields
            // 0.
            MapType = 0;
            MaxCount = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // The last MapType in the input wins.
                    case 8: MapType = input.ReadInt32(); break;
                    case 16: MaxCount = input.ReadInt32(); break;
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
    /// Leave the map room (sent).
    /// </summary>
    [ETModel.Message(17215)]
    public class Actor_ExitMapRefresh : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Pooled parser for the room-exit message, which carries only the common fields.
        /// </summary>
        private static readonly MessageParser<Actor_ExitMapRefresh> _parser = new MessageParser<Actor_ExitMapRefresh>(() => (Actor_ExitMapRefresh)MessagePool.Instance.Fetch(typeof(Actor_ExitMapRefresh)));

        public static MessageParser<Actor_ExitMapRefresh> Parser { get { return _parser; } }

        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // With every common field at its default, nothing is written and the body is empty.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Same sizing as the other messages with only common fields: 2 tag bytes plus the
            // payload for each field present.
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Reset then read, in the same order used throughout this file.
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
                    // 720 is field 90 with wire type 0.
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Unknown tags are skipped, so any extra fields a sender adds are ignored.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }
}

// Protobuf messages of the game protocol (ETHotfix), written in the style of the generated files.
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    /// <summary>
    /// Equip a cannon multiple (Msg.EquipCannonMultiple).
    /// </summary>
    [ETModel.Message(17216)]
    public class Actor_CannonMultipleEquip : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// The parser's factory takes each instance from MessagePool.Instance.Fetch instead of
        /// calling new, and MergeFrom then fills it. That is why MergeFrom resets every field
        /// before reading: nothing set on the instance earlier survives into the parsed result.
        /// </summary>
        private static readonly MessageParser<Actor_CannonMultipleEquip> _parser = new MessageParser<Actor_CannonMultipleEquip>(() => (Actor_CannonMultipleEquip)MessagePool.Instance.Fetch(typeof(Actor_CannonMultipleEquip)));

        /// <summary>
        /// The one shared parser of this type; each message below follows the same pattern.
        /// </summary>
        public static MessageParser<Actor_CannonMultipleEquip> Parser { get { return _parser; } }

        /// <summary>
        /// Field 1, a varint. Like every scalar here it follows proto3 rules: 0 is the default and
        /// is not written, so an id of 0 cannot be told from an absent one.
        /// </summary>
        public int CannonMultipleId { get; set; }
        /// <summary>
        /// RpcId, Error, Message and ActorId are fields 90, 91, 92 and 93 here and in each other
        /// message of this file. Their tags take two bytes; the own fields, numbered below 16, take
        /// one.
        /// </summary>
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        /// <summary>
        /// The setter throws ArgumentNullException on null through ProtoPreconditions.CheckNotNull,
        /// so the string is never null. An empty string is the default and is left off the wire.
        /// </summary>
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        /// <summary>
        /// Writes the set fields in ascending field number, each as tag then value, and skips every
        /// field that holds its default. A message with all defaults writes nothing.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            // Tag 8 is field 1 shifted left three bits with wire type 0 (varint): 1 << 3 | 0 = 8.
            // An id of 3 goes out as the two bytes 8, 3.
            if (CannonMultipleId != 0) { output.WriteRawTag(8); output.WriteInt32(CannonMultipleId); }
            // The raw tag 208, 5 is the varint 720. 208 has the high bit set and carries 208 - 128
            // = 80, and the next byte adds 5 × 128 = 640. 720 = 90 << 3 | 0, so this is field 90
            // as a varint. In the same way 216, 5 is 728 (field 91), 226, 5 is 738 (field 92, wire
            // type 2, length-delimited) and 232, 5 is 744 (field 93).
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            // A string goes out as tag, varint byte length, then its UTF-8 bytes, so a Message
            // "ok" takes 2 + 1 + 2 = 5 bytes.
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        /// <summary>
        /// Returns exactly the number of bytes WriteTo writes, so each check here mirrors one
        /// there. A field added to one method and not to the other makes the two disagree.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            // One tag byte plus the varint of the value. An id of 3 costs 1 + 1 = 2 bytes; an id
            // of 300 costs 1 + 2 = 3, since 300 needs two seven-bit groups.
            if (CannonMultipleId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(CannonMultipleId); }
            // Two tag bytes for fields 90 and up. A negative int32 is sign-extended to 64 bits on
            // the wire, so ComputeInt32Size gives 10 and an Error of -1 costs 12 bytes.
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            // With CannonMultipleId 3, RpcId 7 and the rest at their defaults, this returns (1 +
            // 1) + (2 + 1) = 5.
            return size;
        }

        /// <summary>
        /// Resets each field to its default first, then reads tag after tag. A field absent from
        /// the input therefore ends at its default, and a field present twice keeps its last value.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            CannonMultipleId = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop; 0 is never a valid
            // tag, since field numbers start at 1.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // The cases use the decimal tags: 8 here, and 720, 728, 738 and 744 below,
                    // which are WriteTo's two-byte tags read back as one number.
                    case 8: CannonMultipleId = input.ReadInt32(); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    // Goes through the Message setter, so a parsed string also passes the null
                    // check; the resets above assign message_ directly.
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // A tag of a field this class does not know is skipped together with its
                    // value, so it neither fails the parse nor lands in a field.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Unlock a cannon multiple (Msg.UnLockCannonMultiple).
    /// </summary>
    [ETModel.Message(17217)]
    public class Actor_CannonMultipleUnLock : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Same fields, numbers and tags as the equip message. On the wire the two are alike byte
        /// for byte, and only the message id on the attribute tells them apart.
        /// </summary>
        private static readonly MessageParser<Actor_CannonMultipleUnLock> _parser = new MessageParser<Actor_CannonMultipleUnLock>(() => (Actor_CannonMultipleUnLock)MessagePool.Instance.Fetch(typeof(Actor_CannonMultipleUnLock)));

        public static MessageParser<Actor_CannonMultipleUnLock> Parser { get { return _parser; } }

        /// <summary>
        /// Field 1, varint, written with tag 8 only when it is not 0.
        /// </summary>
        public int CannonMultipleId { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Unlock id 12 is written as 8, 12: two bytes, matching the 1 + 1 that CalculateSize
            // counts for it.
            if (CannonMultipleId != 0) { output.WriteRawTag(8); output.WriteInt32(CannonMultipleId); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            // Field 92 is the only shared field with wire type 2: tag 738 is 92 << 3 | 2.
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (CannonMultipleId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(CannonMultipleId); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Resets first, as in the equip message, so an unlock read into an instance that held
            // other values keeps none of them.
            CannonMultipleId = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: CannonMultipleId = input.ReadInt32(); break;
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
    /// Every cannon multiple (Msg.CannonMultipleInfos).
    /// </summary>
    [ETModel.Message(17218)]
    public class Actor_GetCannonMultipleInfo : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_GetCannonMultipleInfo> _parser = new MessageParser<Actor_GetCannonMultipleInfo>(() => (Actor_GetCannonMultipleInfo)MessagePool.Instance.Fetch(typeof(Actor_GetCannonMultipleInfo)));

        public static MessageParser<Actor_GetCannonMultipleInfo> Parser { get { return _parser; } }

        /// <summary>
        /// Field 1 with wire type 2: 1 &lt;&lt; 3 | 2 = 10. The codec writes each element as its
        /// own tag 10, a length and the element's bytes, and reads them back with
        /// CannonMultipleInfo.Parser.
        /// </summary>
        private static readonly FieldCodec<CannonMultipleInfo> _repeated_cannonMultipleInfos_codec = FieldCodec.ForMessage(10, CannonMultipleInfo.Parser);
        /// <summary>
        /// Starts empty; an empty list writes nothing and reads back as empty.
        /// </summary>
        public RepeatedField<CannonMultipleInfo> CannonMultipleInfos { get; set; } = new RepeatedField<CannonMultipleInfo>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        /// <summary>
        /// The shared fields follow the list in both WriteTo and CalculateSize, which keeps the
        /// fields in ascending order.
        /// </summary>
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Elements are written in list order, so MergeFrom rebuilds the list in the order the
            // sender built it.
            CannonMultipleInfos.WriteTo(output, _repeated_cannonMultipleInfos_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Counts tag, length and body for each element: two infos of 4 bytes each add 2 × (1 +
            // 1 + 4) = 12.
            size += CannonMultipleInfos.CalculateSize(_repeated_cannonMultipleInfos_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Each old element is handed to MessagePool.Instance.Recycle before the list is
            // cleared; the scalar fields below only need their defaults.
            for (int i = 0; i < CannonMultipleInfos.Count; i++) { MessagePool.Instance.Recycle(CannonMultipleInfos[i]); }
            CannonMultipleInfos.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Each occurrence of tag 10 appends one parsed element, in wire order. All of
                    // them land in the list, even when other fields come between them in the
                    // input.
                    case 10: CannonMultipleInfos.AddEntriesFrom(input, _repeated_cannonMultipleInfos_codec); break;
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
    /// Progress to the next cannon level (Msg.PaoTaiUnLockInfo).
    /// </summary>
    [ETModel.Message(17219)]
    public class Actor_PaoTaiUnLockPercent : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Like every parser in this file, takes its instance from MessagePool.Instance.Fetch and
        /// relies on MergeFrom's resets.
        /// </summary>
        private static readonly MessageParser<Actor_PaoTaiUnLockPercent> _parser = new MessageParser<Actor_PaoTaiUnLockPercent>(() => (Actor_PaoTaiUnLockPercent)MessagePool.Instance.Fetch(typeof(Actor_PaoTaiUnLockPercent)));

        public static MessageParser<Actor_PaoTaiUnLockPercent> Parser { get { return _parser; } }

        /// <summary>
        /// NextLevel is field 1 (tag 8), CurrentDamage field 2 (tag 16) and FocusDamage field 3
        /// (tag 24), all varints.
        /// </summary>
        public int NextLevel { get; set; }
        public long CurrentDamage { get; set; }
        public long FocusDamage { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (NextLevel != 0) { output.WriteRawTag(8); output.WriteInt32(NextLevel); }
            // Tag 16 is 2 << 3 | 0. A damage of 1,000,000 lies between 2^14 and 2^21 and needs
            // three seven-bit groups, so it goes out as 16 followed by three bytes.
            if (CurrentDamage != 0L) { output.WriteRawTag(16); output.WriteInt64(CurrentDamage); }
            if (FocusDamage != 0L) { output.WriteRawTag(24); output.WriteInt64(FocusDamage); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (NextLevel != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(NextLevel); }
            // 1 + ComputeInt64Size: for 1,000,000 that is 1 + 3 = 4 bytes; for a negative long it
            // is 1 + 10.
            if (CurrentDamage != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(CurrentDamage); }
            if (FocusDamage != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(FocusDamage); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // A damage of 0 is never written. It arrives as an absent field and becomes 0 only
            // through this reset.
            NextLevel = 0;
            CurrentDamage = 0L;
            FocusDamage = 0L;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: NextLevel = input.ReadInt32(); break;
                    case 16: CurrentDamage = input.ReadInt64(); break;
                    case 24: FocusDamage = input.ReadInt64(); break;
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
    /// Boss help 1..3 (Msg.GameBossHelp).
    /// </summary>
    [ETModel.Message(17220)]
    public class Actor_GameBossHelp : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_GameBossHelp> _parser = new MessageParser<Actor_GameBossHelp>(() => (Actor_GameBossHelp)MessagePool.Instance.Fetch(typeof(Actor_GameBossHelp)));

        public static MessageParser<Actor_GameBossHelp> Parser { get { return _parser; } }

        /// <summary>
        /// BossHelpId is field 1 (tag 8) and Gold is field 2 (tag 16), a 64-bit varint.
        /// </summary>
        public int BossHelpId { get; set; }
        public long Gold { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (BossHelpId != 0) { output.WriteRawTag(8); output.WriteInt32(BossHelpId); }
            // A Gold of 0 is left out. Whether 0 was sent or nothing at all, the reset in
            // MergeFrom gives 0.
            if (Gold != 0L) { output.WriteRawTag(16); output.WriteInt64(Gold); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (BossHelpId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(BossHelpId); }
            // Gold 5,000 needs two varint bytes (128 ≤ 5,000 < 16,384), so this adds 1 + 2 = 3.
            if (Gold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Gold); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            BossHelpId = 0;
            Gold = 0L;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Cases 8 and 16 mirror the tags WriteTo uses for fields 1 and 2; any other
                    // own tag falls to the default and is skipped.
                    case 8: BossHelpId = input.ReadInt32(); break;
                    // Read as a signed 64-bit varint, the counterpart of WriteInt64 in WriteTo.
                    case 16: Gold = input.ReadInt64(); break;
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
    /// World boss hit points (Msg.WorldBossHpUpdate).
    /// </summary>
    [ETModel.Message(17077)]
    public class Actor_WorldBossHpUpdate : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_WorldBossHpUpdate> _parser = new MessageParser<Actor_WorldBossHpUpdate>(() => (Actor_WorldBossHpUpdate)MessagePool.Instance.Fetch(typeof(Actor_WorldBossHpUpdate)));

        public static MessageParser<Actor_WorldBossHpUpdate> Parser { get { return _parser; } }

        /// <summary>
        /// BossId (tag 8), CurrentHp (tag 16) and MaxHp (tag 24) are fields 1 to 3, all varints.
        /// </summary>
        public int BossId { get; set; }
        public long CurrentHp { get; set; }
        public long MaxHp { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (BossId != 0) { output.WriteRawTag(8); output.WriteInt32(BossId); }
            // A boss at 0 hit points sends no CurrentHp at all; the 0 the reader sees comes from
            // the reset in MergeFrom.
            if (CurrentHp != 0L) { output.WriteRawTag(16); output.WriteInt64(CurrentHp); }
            if (MaxHp != 0L) { output.WriteRawTag(24); output.WriteInt64(MaxHp); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (BossId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(BossId); }
            // Hit points of 2,000,000,000 take five varint bytes (2^28 ≤ value < 2^35), so this
            // adds 1 + 5 = 6.
            if (CurrentHp != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(CurrentHp); }
            if (MaxHp != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(MaxHp); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Resets the hit points too, so an update that carries only MaxHp reads with CurrentHp
            // 0 and not with an older value.
            BossId = 0;
            CurrentHp = 0L;
            MaxHp = 0L;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: BossId = input.ReadInt32(); break;
                    case 16: CurrentHp = input.ReadInt64(); break;
                    // The switch accepts the fields in any order, and if a field occurs twice the
                    // last occurrence wins.
                    case 24: MaxHp = input.ReadInt64(); break;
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
    /// Boss damage ranks; SelfBossIndex/SelfBossDamage are indexed by BossId - 1000 (Msg.Rank).
    /// </summary>
    [ETModel.Message(17221)]
    public class Actor_GetRank : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_GetRank> _parser = new MessageParser<Actor_GetRank>(() => (Actor_GetRank)MessagePool.Instance.Fetch(typeof(Actor_GetRank)));

        public static MessageParser<Actor_GetRank> Parser { get { return _parser; } }

        /// <summary>
        /// Boss is field 1, a message list with tag 10.
        /// </summary>
        private static readonly FieldCodec<RankData> _repeated_boss_codec = FieldCodec.ForMessage(10, RankData.Parser);
        /// <summary>
        /// SelfBossIndex is field 2 and SelfBossDamage field 3, both written packed. Tag 18 is 2
        /// &lt;&lt; 3 | 2 and tag 26 is 3 &lt;&lt; 3 | 2; wire type 2 because the whole run of
        /// values goes in one length-delimited block.
        /// </summary>
        private static readonly FieldCodec<int> _repeated_selfBossIndex_codec = FieldCodec.ForInt32(18);
        private static readonly FieldCodec<long> _repeated_selfBossDamage_codec = FieldCodec.ForInt64(26);
        public RepeatedField<RankData> Boss { get; set; } = new RepeatedField<RankData>();
        public RepeatedField<int> SelfBossIndex { get; set; } = new RepeatedField<int>();
        public RepeatedField<long> SelfBossDamage { get; set; } = new RepeatedField<long>();
        /// <summary>
        /// SelfPhoto is field 4 (tag 34) and SelfName field 5 (tag 42), both strings.
        /// </summary>
        private string selfPhoto_ = "";
        public string SelfPhoto { get { return selfPhoto_; } set { selfPhoto_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        private string selfName_ = "";
        public string SelfName { get { return selfName_; } set { selfName_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            Boss.WriteTo(output, _repeated_boss_codec);
            // Packed form: one tag, one length, then every value's varint. SelfBossIndex [1, 2]
            // goes out as 18, 2, 1, 2; an empty list writes nothing, not even the tag.
            SelfBossIndex.WriteTo(output, _repeated_selfBossIndex_codec);
            SelfBossDamage.WriteTo(output, _repeated_selfBossDamage_codec);
            if (SelfPhoto.Length != 0) { output.WriteRawTag(34); output.WriteString(SelfPhoto); }
            if (SelfName.Length != 0) { output.WriteRawTag(42); output.WriteString(SelfName); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            size += Boss.CalculateSize(_repeated_boss_codec);
            // Counts the packed block: for [1, 2] that is 1 tag + 1 length + 2 values = 4 bytes.
            size += SelfBossIndex.CalculateSize(_repeated_selfBossIndex_codec);
            size += SelfBossDamage.CalculateSize(_repeated_selfBossDamage_codec);
            // One tag byte each, since fields 4 and 5 are numbered below 16.
            if (SelfPhoto.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(SelfPhoto); }
            if (SelfName.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(SelfName); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Only Boss holds messages to hand back to the pool; the two number lists are just
            // cleared.
            for (int i = 0; i < Boss.Count; i++) { MessagePool.Instance.Recycle(Boss[i]); }
            Boss.Clear();
            SelfBossIndex.Clear();
            SelfBossDamage.Clear();
            // The string backing fields are reset directly, without the null check, which an empty
            // string would pass anyway.
            selfPhoto_ = "";
            selfName_ = "";
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10: Boss.AddEntriesFrom(input, _repeated_boss_codec); break;
                    // 16 and 24 are the unpacked forms (one value per tag, wire type 0) and 18 and
                    // 26 the packed ones. AddEntriesFrom takes either, so the lists read the same
                    // whichever form the sender used.
                    case 16:
                    case 18: SelfBossIndex.AddEntriesFrom(input, _repeated_selfBossIndex_codec); break;
                    case 24:
                    case 26: SelfBossDamage.AddEntriesFrom(input, _repeated_selfBossDamage_codec); break;
                    case 34: SelfPhoto = input.ReadString(); break;
                    case 42: SelfName = input.ReadString(); break;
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
    /// Marquee text (Msg.GlobalMessage).
    /// </summary>
    [ETModel.Message(17222)]
    public class Actor_GlobalMessage : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_GlobalMessage> _parser = new MessageParser<Actor_GlobalMessage>(() => (Actor_GlobalMessage)MessagePool.Instance.Fetch(typeof(Actor_GlobalMessage)));

        public static MessageParser<Actor_GlobalMessage> Parser { get { return _parser; } }

        /// <summary>
        /// Info is field 1, a string with tag 10 (1 &lt;&lt; 3 | 2); an empty Info is not written.
        /// </summary>
        private string info_ = "";
        public string Info { get { return info_; } set { info_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // An Info of "" is skipped, so a reader cannot tell an empty marquee text from a
            // missing one.
            if (Info.Length != 0) { output.WriteRawTag(10); output.WriteString(Info); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Info "abc" costs 1 tag + 1 length + 3 = 5 bytes; a text of 128 UTF-8 bytes or more
            // needs two length bytes.
            if (Info.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(Info); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            info_ = "";
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10: Info = input.ReadString(); break;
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
    /// Login reward result, Error only (Msg.LoginReward).
    /// </summary>
    [ETModel.Message(17223)]
    public class Actor_GetLoginReward : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_GetLoginReward> _parser = new MessageParser<Actor_GetLoginReward>(() => (Actor_GetLoginReward)MessagePool.Instance.Fetch(typeof(Actor_GetLoginReward)));

        public static MessageParser<Actor_GetLoginReward> Parser { get { return _parser; } }

        /// <summary>
        /// Carries only the shared fields 90 to 93 and nothing of its own.
        /// </summary>
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // A reply with RpcId 0, Error 0, an empty Message and ActorId 0 writes zero bytes, and
            // CalculateSize then returns 0 as well.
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

        public void MergeFrom(CodedInputStream input)
        {
            // There is nothing of its own to reset; only the shared fields return to their
            // defaults.
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // With no own fields, any tag below 720 is unknown here and is skipped by the
                    // default case.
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
    /// New-user activity reward ready (Msg.NewUserActivityRewardNotify).
    /// </summary>
    [ETModel.Message(17224)]
    public class Actor_NewUserActivityRewardNotify : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_NewUserActivityRewardNotify> _parser = new MessageParser<Actor_NewUserActivityRewardNotify>(() => (Actor_NewUserActivityRewardNotify)MessagePool.Instance.Fetch(typeof(Actor_NewUserActivityRewardNotify)));

        public static MessageParser<Actor_NewUserActivityRewardNotify> Parser { get { return _parser; } }

        /// <summary>
        /// HasRedPacket is field 1, a bool sent as a varint with tag 8.
        /// </summary>
        public bool HasRedPacket { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Only true is written, as the bytes 8, 1. False is left out and reads back as false
            // from the reset.
            if (HasRedPacket != false) { output.WriteRawTag(8); output.WriteBool(HasRedPacket); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // A bool's value is always one varint byte, so the field costs a fixed 1 + 1 = 2
            // bytes.
            if (HasRedPacket != false) { size += 1 + 1; }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // False is the default, so a notify without field 1 reads as HasRedPacket false.
            HasRedPacket = false;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: HasRedPacket = input.ReadBool(); break;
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
    /// New-user activity state (Msg.GetNewUserActivity).
    /// </summary>
    [ETModel.Message(17225)]
    public class Actor_GetNewUserActivity : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_GetNewUserActivity> _parser = new MessageParser<Actor_GetNewUserActivity>(() => (Actor_GetNewUserActivity)MessagePool.Instance.Fetch(typeof(Actor_GetNewUserActivity)));

        public static MessageParser<Actor_GetNewUserActivity> Parser { get { return _parser; } }

        /// <summary>
        /// NewUserActivitys is field 2, so its element tag is 18 (2 &lt;&lt; 3 | 2), not the 10
        /// used by the lists that are field 1.
        /// </summary>
        private static readonly FieldCodec<NewUserActivityData> _repeated_newUserActivitys_codec = FieldCodec.ForMessage(18, NewUserActivityData.Parser);
        /// <summary>
        /// Level is field 1 (tag 8), Exp field 3 (tag 24), RedPacket field 4 (tag 32, varint) and
        /// ExpiredTime field 5 (tag 42, string).
        /// </summary>
        public int Level { get; set; }
        public RepeatedField<NewUserActivityData> NewUserActivitys { get; set; } = new RepeatedField<NewUserActivityData>();
        public long Exp { get; set; }
        public int RedPacket { get; set; }
        private string expiredTime_ = "";
        public string ExpiredTime { get { return expiredTime_; } set { expiredTime_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (Level != 0) { output.WriteRawTag(8); output.WriteInt32(Level); }
            // The list sits between Level and Exp to keep the fields in ascending order; each
            // element is written as tag 18, length and body.
            NewUserActivitys.WriteTo(output, _repeated_newUserActivitys_codec);
            if (Exp != 0L) { output.WriteRawTag(24); output.WriteInt64(Exp); }
            if (RedPacket != 0) { output.WriteRawTag(32); output.WriteInt32(RedPacket); }
            // ExpiredTime goes out as a string with tag 42 (5 << 3 | 2); an empty text is left
            // out.
            if (ExpiredTime.Length != 0) { output.WriteRawTag(42); output.WriteString(ExpiredTime); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (Level != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Level); }
            // An empty list adds 0; a single 10-byte element adds 1 + 1 + 10 = 12.
            size += NewUserActivitys.CalculateSize(_repeated_newUserActivitys_codec);
            if (Exp != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Exp); }
            if (RedPacket != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(RedPacket); }
            // One tag byte, since field 5 is numbered below 16: a 19-character ASCII text costs 1
            // + 1 + 19 = 21.
            if (ExpiredTime.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(ExpiredTime); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            Level = 0;
            // Old elements go back to MessagePool before Clear, as in the other message lists of
            // this file.
            for (int i = 0; i < NewUserActivitys.Count; i++) { MessagePool.Instance.Recycle(NewUserActivitys[i]); }
            NewUserActivitys.Clear();
            Exp = 0L;
            RedPacket = 0;
            expiredTime_ = "";
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: Level = input.ReadInt32(); break;
                    // Tag 18 here belongs to the list. In Actor_GetRank the same tag 18 is the
                    // packed SelfBossIndex, because a tag only means something within its own
                    // message.
                    case 18: NewUserActivitys.AddEntriesFrom(input, _repeated_newUserActivitys_codec); break;
                    case 24: Exp = input.ReadInt64(); break;
                    // RedPacket is read as an int32 varint, matching WriteInt32 in WriteTo.
                    case 32: RedPacket = input.ReadInt32(); break;
                    case 42: ExpiredTime = input.ReadString(); break;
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
    /// Red-packet thresholds and the user's damage (Msg.RedPocketProgress).
    /// </summary>
    [ETModel.Message(17226)]
    public class Actor_GetRedPocketProgress : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_GetRedPocketProgress> _parser = new MessageParser<Actor_GetRedPocketProgress>(() => (Actor_GetRedPocketProgress)MessagePool.Instance.Fetch(typeof(Actor_GetRedPocketProgress)));

        public static MessageParser<Actor_GetRedPocketProgress> Parser { get { return _parser; } }

        /// <summary>
        /// RedPocketConfig is field 1, a message list with tag 10; UserHarm is field 2, a 64-bit
        /// varint with tag 16.
        /// </summary>
        private static readonly FieldCodec<RedPocketConfigData> _repeated_redPocketConfig_codec = FieldCodec.ForMessage(10, RedPocketConfigData.Parser);
        public RepeatedField<RedPocketConfigData> RedPocketConfig { get; set; } = new RepeatedField<RedPocketConfigData>();
        public long UserHarm { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // The config entries go out first, each as tag 10, length and body, then UserHarm if
            // it is not 0.
            RedPocketConfig.WriteTo(output, _repeated_redPocketConfig_codec);
            if (UserHarm != 0L) { output.WriteRawTag(16); output.WriteInt64(UserHarm); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            size += RedPocketConfig.CalculateSize(_repeated_redPocketConfig_codec);
            // A UserHarm of 100 fits in one varint byte (below 128), so it adds 1 + 1 = 2; a value
            // of 128 already needs 1 + 2 = 3.
            if (UserHarm != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(UserHarm); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Hands the old config entries to MessagePool and clears them, so a reply never mixes
            // in thresholds from an earlier read.
            for (int i = 0; i < RedPocketConfig.Count; i++) { MessagePool.Instance.Recycle(RedPocketConfig[i]); }
            RedPocketConfig.Clear();
            UserHarm = 0L;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Entries are appended in wire order, which is the order the thresholds are
                    // kept in.
                    case 10: RedPocketConfig.AddEntriesFrom(input, _repeated_redPocketConfig_codec); break;
                    case 16: UserHarm = input.ReadInt64(); break;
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
    /// Red-packet shot count (Msg.RedPocketProgressEx).
    /// </summary>
    [ETModel.Message(17227)]
    public class Actor_GetRedPocketProgressEx : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_GetRedPocketProgressEx> _parser = new MessageParser<Actor_GetRedPocketProgressEx>(() => (Actor_GetRedPocketProgressEx)MessagePool.Instance.Fetch(typeof(Actor_GetRedPocketProgressEx)));

        public static MessageParser<Actor_GetRedPocketProgressEx> Parser { get { return _parser; } }

        /// <summary>
        /// TotalFireCount is field 1, an int32 varint with tag 8.
        /// </summary>
        public int TotalFireCount { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // A count of 0 is not written. A count of 150 goes out as 8, 150, 1, because the
            // varint of 150 takes two bytes.
            if (TotalFireCount != 0) { output.WriteRawTag(8); output.WriteInt32(TotalFireCount); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // So a count of 150 costs 1 + 2 = 3 bytes.
            if (TotalFireCount != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(TotalFireCount); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Resets the count first. A count of 0 is never sent, so it reads as 0 only through
            // this reset.
            TotalFireCount = 0;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // This is the only own field; any other tag below 720 is skipped by the
                    // default case.
                    case 8: TotalFireCount = input.ReadInt32(); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Unknown fields are skipped here as in every message of this file, so extra
                    // fields in the input do not stop the count from being read.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }
}

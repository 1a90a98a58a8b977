// Protobuf messages of the game protocol (ETHotfix), written in the style of the generated files.
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    /// <summary>
    /// Task list and liveness boxes (Msg.Task).
    /// </summary>
    [ETModel.Message(17232)]
    public class Actor_GetUserTask : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Instances come from MessagePool.Instance.Fetch, so a parsed object may already hold list
        /// elements and values, which MergeFrom clears first.
        /// </summary>
        private static readonly MessageParser<Actor_GetUserTask> _parser = new MessageParser<Actor_GetUserTask>(() => (Actor_GetUserTask)MessagePool.Instance.Fetch(typeof(Actor_GetUserTask)));

        public static MessageParser<Actor_GetUserTask> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 10 is field 1 shifted three bits plus wire type 2. Repeated messages are not packed,
        /// so every element gets its own tag, its length and its bytes.
        /// </summary>
        private static readonly FieldCodec<UserTaskData> _repeated_userTasks_codec = FieldCodec.ForMessage(10, UserTaskData.Parser);
        /// <summary>
        /// Tag 34 is field 4 with wire type 2, so this codec writes the bools packed: one tag, a
        /// length, then one byte per value. The tags 42, 50 and 58 do the same for fields 5, 6 and
        /// 7.
        /// </summary>
        private static readonly FieldCodec<bool> _repeated_dayBoxGetStates_codec = FieldCodec.ForBool(34);
        private static readonly FieldCodec<bool> _repeated_weekBoxGetStates_codec = FieldCodec.ForBool(42);
        /// <summary>
        /// Each packed int32 value is its own varint, and a negative one takes ten bytes in the
        /// packed run.
        /// </summary>
        private static readonly FieldCodec<int> _repeated_dayBoxLivenessValue_codec = FieldCodec.ForInt32(50);
        private static readonly FieldCodec<int> _repeated_weekBoxLivenessValue_codec = FieldCodec.ForInt32(58);
        /// <summary>
        /// WriteTo, CalculateSize and MergeFrom use each list without a null test, so a list
        /// property must never be set to null.
        /// </summary>
        public RepeatedField<UserTaskData> UserTasks { get; set; } = new RepeatedField<UserTaskData>();
        /// <summary>
        /// TodayLiveness and WeekLiveness are fields 2 and 3, with one-byte tags 16 and 24.
        /// </summary>
        public int TodayLiveness { get; set; }
        public int WeekLiveness { get; set; }
        public RepeatedField<bool> DayBoxGetStates { get; set; } = new RepeatedField<bool>();
        public RepeatedField<bool> WeekBoxGetStates { get; set; } = new RepeatedField<bool>();
        public RepeatedField<int> DayBoxLivenessValue { get; set; } = new RepeatedField<int>();
        public RepeatedField<int> WeekBoxLivenessValue { get; set; } = new RepeatedField<int>();
        /// <summary>
        /// The shared header keeps field numbers 90 to 93, far above this message's own fields 1 to
        /// 7, so the two sets never clash.
        /// </summary>
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Fields go out in field-number order, 1 to 7 and then 90 to 93. An empty list writes
            // nothing, not even its tag.
            UserTasks.WriteTo(output, _repeated_userTasks_codec);
            // Tag 16 is 2 times 8 plus 0, which is one byte, since field numbers below 16 fit a
            // single tag byte.
            if (TodayLiveness != 0) { output.WriteRawTag(16); output.WriteInt32(TodayLiveness); }
            if (WeekLiveness != 0) { output.WriteRawTag(24); output.WriteInt32(WeekLiveness); }
            // For DayBoxGetStates of true, false, true, the packed form is tag 34, length 3 and
            // the bytes 1, 0, 1, five bytes in all.
            DayBoxGetStates.WriteTo(output, _repeated_dayBoxGetStates_codec);
            WeekBoxGetStates.WriteTo(output, _repeated_weekBoxGetStates_codec);
            DayBoxLivenessValue.WriteTo(output, _repeated_dayBoxLivenessValue_codec);
            WeekBoxLivenessValue.WriteTo(output, _repeated_weekBoxLivenessValue_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Each UserTaskData adds one tag byte, the varint of its own CalculateSize and that
            // size, so an element of 20 bytes costs 1 + 1 + 20 = 22.
            size += UserTasks.CalculateSize(_repeated_userTasks_codec);
            if (TodayLiveness != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(TodayLiveness); }
            if (WeekLiveness != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(WeekLiveness); }
            // The packed list counts tag, length varint and values together. The five-byte example
            // in WriteTo gives 5 here, and an empty list gives 0.
            size += DayBoxGetStates.CalculateSize(_repeated_dayBoxGetStates_codec);
            size += WeekBoxGetStates.CalculateSize(_repeated_weekBoxGetStates_codec);
            size += DayBoxLivenessValue.CalculateSize(_repeated_dayBoxLivenessValue_codec);
            size += WeekBoxLivenessValue.CalculateSize(_repeated_weekBoxLivenessValue_codec);
            // Each header field adds 2 for its two-byte tag, unlike the 1 added for fields 2 and 3
            // above.
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// Everything is reset before reading, so MergeFrom replaces the content rather than adding
        /// to it. Calling it twice leaves only the second stream's data.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            // Old UserTaskData elements are passed to MessagePool.Instance.Recycle before the list
            // is cleared. Code must not keep using an element it took from an earlier parse once
            // this runs.
            for (int i = 0; i < UserTasks.Count; i++) { MessagePool.Instance.Recycle(UserTasks[i]); }
            UserTasks.Clear();
            TodayLiveness = 0;
            WeekLiveness = 0;
            // The bool and int lists hold plain values, not pooled messages, so Clear is enough
            // for them.
            DayBoxGetStates.Clear();
            WeekBoxGetStates.Clear();
            DayBoxLivenessValue.Clear();
            WeekBoxLivenessValue.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Each tag 10 appends one UserTaskData built by UserTaskData.Parser, in the
                    // order the elements arrive.
                    case 10: UserTasks.AddEntriesFrom(input, _repeated_userTasks_codec); break;
                    case 16: TodayLiveness = input.ReadInt32(); break;
                    case 24: WeekLiveness = input.ReadInt32(); break;
                    // 32 is field 4 as a single unpacked varint, and 34 is its packed form.
                    // AddEntriesFrom reads both, so a sender using either encoding fills the same
                    // list. The pairs 40/42, 48/50 and 56/58 repeat this for fields 5 to 7.
                    case 32:
                    case 34: DayBoxGetStates.AddEntriesFrom(input, _repeated_dayBoxGetStates_codec); break;
                    case 40:
                    case 42: WeekBoxGetStates.AddEntriesFrom(input, _repeated_weekBoxGetStates_codec); break;
                    case 48:
                    case 50: DayBoxLivenessValue.AddEntriesFrom(input, _repeated_dayBoxLivenessValue_codec); break;
                    case 56:
                    case 58: WeekBoxLivenessValue.AddEntriesFrom(input, _repeated_weekBoxLivenessValue_codec); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Unknown fields are skipped and dropped, so they do not survive a read and
                    // write.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Claim one task's reward (Msg.FinishTask).
    /// </summary>
    [ETModel.Message(17233)]
    public class Actor_FinishTask : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_FinishTask> _parser = new MessageParser<Actor_FinishTask>(() => (Actor_FinishTask)MessagePool.Instance.Fetch(typeof(Actor_FinishTask)));

        public static MessageParser<Actor_FinishTask> Parser { get { return _parser; } }

        /// <summary>
        /// ItemRewards is field 4 here, tag 34, after TaskId, Gold and Liveness on fields 1 to 3.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_itemRewards_codec = FieldCodec.ForMessage(34, ItemInfo.Parser);
        public int TaskId { get; set; }
        /// <summary>
        /// Gold is an int64 and goes through WriteInt64, ReadInt64 and ComputeInt64Size. Changing
        /// its type means changing all three places together.
        /// </summary>
        public long Gold { get; set; }
        public int Liveness { get; set; }
        public RepeatedField<ItemInfo> ItemRewards { get; set; } = new RepeatedField<ItemInfo>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (TaskId != 0) { output.WriteRawTag(8); output.WriteInt32(TaskId); }
            // A negative Gold is written as a ten-byte varint, as any negative int64 is.
            if (Gold != 0L) { output.WriteRawTag(16); output.WriteInt64(Gold); }
            if (Liveness != 0) { output.WriteRawTag(24); output.WriteInt32(Liveness); }
            ItemRewards.WriteTo(output, _repeated_itemRewards_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (TaskId != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(TaskId); }
            if (Gold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Gold); }
            if (Liveness != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Liveness); }
            size += ItemRewards.CalculateSize(_repeated_itemRewards_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            TaskId = 0;
            Gold = 0L;
            Liveness = 0;
            // Old ItemInfo elements go to MessagePool.Instance.Recycle before Clear, so references
            // to them from an earlier parse should not be used afterwards.
            for (int i = 0; i < ItemRewards.Count; i++) { MessagePool.Instance.Recycle(ItemRewards[i]); }
            ItemRewards.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: TaskId = input.ReadInt32(); break;
                    case 16: Gold = input.ReadInt64(); break;
                    case 24: Liveness = input.ReadInt32(); break;
                    // Only tag 34 is accepted for ItemRewards. Messages are never packed, so there
                    // is no second form to handle.
                    case 34: ItemRewards.AddEntriesFrom(input, _repeated_itemRewards_codec); break;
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
    /// Claim every task reward (Msg.OnekeyGetTaskReward).
    /// </summary>
    [ETModel.Message(17234)]
    public class Actor_OnkeyGetTaskReward : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_OnkeyGetTaskReward> _parser = new MessageParser<Actor_OnkeyGetTaskReward>(() => (Actor_OnkeyGetTaskReward)MessagePool.Instance.Fetch(typeof(Actor_OnkeyGetTaskReward)));

        public static MessageParser<Actor_OnkeyGetTaskReward> Parser { get { return _parser; } }

        /// <summary>
        /// The numbering differs from Actor_FinishTask. Gold is field 1 here but field 2 there,
        /// Liveness is 2 instead of 3, and ItemRewards is 3 instead of 4, so neither body can be
        /// parsed as the other.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_itemRewards_codec = FieldCodec.ForMessage(26, ItemInfo.Parser);
        public long Gold { get; set; }
        public int Liveness { get; set; }
        public RepeatedField<ItemInfo> ItemRewards { get; set; } = new RepeatedField<ItemInfo>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Tag 8 is field 1 with wire type 0, the lowest one-byte tag.
            if (Gold != 0L) { output.WriteRawTag(8); output.WriteInt64(Gold); }
            if (Liveness != 0) { output.WriteRawTag(16); output.WriteInt32(Liveness); }
            ItemRewards.WriteTo(output, _repeated_itemRewards_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (Gold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Gold); }
            if (Liveness != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Liveness); }
            // An empty ItemRewards adds nothing. Each element adds one tag byte, a length varint
            // and its CalculateSize.
            size += ItemRewards.CalculateSize(_repeated_itemRewards_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            Gold = 0L;
            Liveness = 0;
            // As in the other classes, old ItemInfo elements go back to the pool before the list
            // is emptied.
            for (int i = 0; i < ItemRewards.Count; i++) { MessagePool.Instance.Recycle(ItemRewards[i]); }
            ItemRewards.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: Gold = input.ReadInt64(); break;
                    case 16: Liveness = input.ReadInt32(); break;
                    // Tag 26 is 3 times 8 plus 2, meaning field 3, length-delimited, with one
                    // ItemInfo per occurrence.
                    case 26: ItemRewards.AddEntriesFrom(input, _repeated_itemRewards_codec); break;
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
    /// Claim a liveness box; Index is 1-based (Msg.GetLivenessReward).
    /// </summary>
    [ETModel.Message(17235)]
    public class Actor_GetLivenessReward : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_GetLivenessReward> _parser = new MessageParser<Actor_GetLivenessReward>(() => (Actor_GetLivenessReward)MessagePool.Instance.Fetch(typeof(Actor_GetLivenessReward)));

        public static MessageParser<Actor_GetLivenessReward> Parser { get { return _parser; } }

        /// <summary>
        /// Fields are Index 1, IsWeek 2, Gold 3 and ItemRewards 4 (tag 34), with the usual header
        /// on 90 to 93.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_itemRewards_codec = FieldCodec.ForMessage(34, ItemInfo.Parser);
        public int Index { get; set; }
        public bool IsWeek { get; set; }
        public long Gold { get; set; }
        public RepeatedField<ItemInfo> ItemRewards { get; set; } = new RepeatedField<ItemInfo>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Index 0 is not written, so a reader cannot tell 0 from an absent index.
            if (Index != 0) { output.WriteRawTag(8); output.WriteInt32(Index); }
            // A bool is written only when true, as tag 16 followed by the single byte 1.
            if (IsWeek != false) { output.WriteRawTag(16); output.WriteBool(IsWeek); }
            if (Gold != 0L) { output.WriteRawTag(24); output.WriteInt64(Gold); }
            ItemRewards.WriteTo(output, _repeated_itemRewards_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (Index != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(Index); }
            // 1 + 1 is the tag byte plus the one byte that true encodes to, so no Compute call is
            // needed.
            if (IsWeek != false) { size += 1 + 1; }
            if (Gold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Gold); }
            size += ItemRewards.CalculateSize(_repeated_itemRewards_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            Index = 0;
            IsWeek = false;
            Gold = 0L;
            // ItemRewards elements go back to the pool before Clear, as in the classes above.
            for (int i = 0; i < ItemRewards.Count; i++) { MessagePool.Instance.Recycle(ItemRewards[i]); }
            ItemRewards.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: Index = input.ReadInt32(); break;
                    // IsWeek stays false unless tag 16 appears, because of the reset above.
                    case 16: IsWeek = input.ReadBool(); break;
                    case 24: Gold = input.ReadInt64(); break;
                    case 34: ItemRewards.AddEntriesFrom(input, _repeated_itemRewards_codec); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Unknown tags, including field numbers that only other messages use, are
                    // skipped and lost when the message is written again.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }
}

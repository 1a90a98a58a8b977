// Protobuf messages of the game protocol (ETHotfix), written in the style of the generated files.
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    /// <summary>
    /// Relief gold offer (forwarded to Win_Relief).
    /// </summary>
    [ETModel.Message(17239)]
    public class Actor_ReliefRewardInfo : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Parsing through this parser does not call new. The factory takes an instance from
        /// MessagePool.Instance.Fetch and casts it, so a parsed object may have been used before,
        /// which is why MergeFrom resets every field before reading.
        /// </summary>
        private static readonly MessageParser<Actor_ReliefRewardInfo> _parser = new MessageParser<Actor_ReliefRewardInfo>(() => (Actor_ReliefRewardInfo)MessagePool.Instance.Fetch(typeof(Actor_ReliefRewardInfo)));

        public static MessageParser<Actor_ReliefRewardInfo> Parser { get { return _parser; } }

        /// <summary>
        /// RpcId, Error, Message and ActorId sit on field numbers 90 to 93. Any field number of 16
        /// or more needs a two-byte tag, hence the 2 added per field in CalculateSize.
        /// </summary>
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        /// <summary>
        /// The setter passes the value through ProtoPreconditions.CheckNotNull, which throws
        /// ArgumentNullException on null. An empty text must therefore be set as "", and WriteTo
        /// can read Message.Length without a null test.
        /// </summary>
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // The bytes 208, 5 are the varint of tag 720: 208 minus 128 gives 80, plus 5 times 128
            // gives 720, which is field 90 shifted left three bits with wire type 0. A zero value
            // is not written at all, as in proto3, and the reader falls back to the 0 its
            // MergeFrom reset.
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            // 226, 5 decodes the same way to 738, which is 92 times 8 plus 2. That is wire type 2,
            // so WriteString puts the byte length of the UTF-8 text before the bytes.
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        /// <summary>
        /// Each test here must match its test in WriteTo. If they drift apart, a length prefix
        /// computed from this size no longer matches the bytes written when the message sits inside
        /// another.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            // A negative Error counts ten bytes, because ComputeInt32Size sign-extends negative
            // values to 64 bits as WriteInt32 does.
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        /// <summary>
        /// MergeFrom replaces rather than merges. All four fields go back to their defaults first,
        /// so after the call only values from this stream remain and a pooled instance carries
        /// nothing over.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            RpcId = 0;
            Error = 0;
            // message_ is set directly, bypassing the setter's null check, which the empty string
            // would pass anyway.
            message_ = "";
            ActorId = 0L;
            uint tag;
            // ReadTag returns 0 at the end of the input or of the current length limit, which is
            // what ends the loop for a nested message too.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Tags not listed above are skipped and not kept, so reading and then writing
                    // a message drops any field this class does not declare.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>
    /// Mine sale (Msg.SellKuang).
    /// </summary>
    [ETModel.Message(17240)]
    public class Actor_SellKuang : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// The wire body is the same as Actor_ReliefRewardInfo's, field for field, so the body
        /// bytes cannot tell the two types apart. The number in the ETModel.Message attribute,
        /// 17240 here, is what differs.
        /// </summary>
        private static readonly MessageParser<Actor_SellKuang> _parser = new MessageParser<Actor_SellKuang>(() => (Actor_SellKuang)MessagePool.Instance.Fetch(typeof(Actor_SellKuang)));

        public static MessageParser<Actor_SellKuang> Parser { get { return _parser; } }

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
            int size = 0;
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            // The Message tag takes 2 bytes, and ComputeStringSize adds the length varint and the
            // UTF-8 byte count, so a 3-character ASCII text costs 2 + 1 + 3 = 6 bytes.
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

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
    /// Real-name result (Msg.SetRealName).
    /// </summary>
    [ETModel.Message(17241)]
    public class Actor_SetRealName_NTT : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Like the other classes here, it carries only the shared header fields, so a real-name
        /// result differs on the wire only by the number 17241 in its ETModel.Message attribute.
        /// </summary>
        private static readonly MessageParser<Actor_SetRealName_NTT> _parser = new MessageParser<Actor_SetRealName_NTT>(() => (Actor_SetRealName_NTT)MessagePool.Instance.Fetch(typeof(Actor_SetRealName_NTT)));

        public static MessageParser<Actor_SetRealName_NTT> Parser { get { return _parser; } }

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
            int size = 0;
            // For example, RpcId 300 is the two varint bytes 172, 2, so it adds 2 + 2 = 4 bytes.
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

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
                    // Tag 720 means field 90 read as a varint. A value sent for field 90 with
                    // another wire type has a different tag and falls to the default branch.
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
    /// Mine data (Msg.KuangData).
    /// </summary>
    [ETModel.Message(17242)]
    public class Actor_ShowKuangData : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// Same layout again, told apart by 17242 in its attribute.
        /// </summary>
        private static readonly MessageParser<Actor_ShowKuangData> _parser = new MessageParser<Actor_ShowKuangData>(() => (Actor_ShowKuangData)MessagePool.Instance.Fetch(typeof(Actor_ShowKuangData)));

        public static MessageParser<Actor_ShowKuangData> Parser { get { return _parser; } }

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
            int size = 0;
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            // ActorId 0 is never written, so a zero actor id and a missing one read back the same.
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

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

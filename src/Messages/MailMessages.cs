// Protobuf messages of the game protocol (ETHotfix), written in the style of the generated files.
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    /// <summary>
    /// Mail list (empty request; the reply's UserMails go to Msg.Emails).
    /// </summary>
    [ETModel.Message(17236)]
    public class Actor_GetUserMail : Google.Protobuf.IMessage, IActorMessage
    {
        /// <summary>
        /// As with the item messages, parsing fetches a pooled instance, and MergeFrom's reset
        /// makes reuse safe.
        /// </summary>
        private static readonly MessageParser<Actor_GetUserMail> _parser = new MessageParser<Actor_GetUserMail>(() => (Actor_GetUserMail)MessagePool.Instance.Fetch(typeof(Actor_GetUserMail)));

        public static MessageParser<Actor_GetUserMail> Parser { get { return _parser; } }

        /// <summary>
        /// Each ProtoUserMail is encoded as tag 10 (field 1, length-delimited), followed by its
        /// length and bytes.
        /// </summary>
        private static readonly FieldCodec<ProtoUserMail> _repeated_userMails_codec = FieldCodec.ForMessage(10, ProtoUserMail.Parser);
        public RepeatedField<ProtoUserMail> UserMails { get; set; } = new RepeatedField<ProtoUserMail>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Writes one tag-10 entry per mail in list order; an empty list adds no bytes.
            UserMails.WriteTo(output, _repeated_userMails_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // This already includes every element's tag and length prefix.
            size += UserMails.CalculateSize(_repeated_userMails_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Recycles the mails decoded last time before clearing, so a reused instance starts
            // with an empty list.
            for (int i = 0; i < UserMails.Count; i++) { MessagePool.Instance.Recycle(UserMails[i]); }
            UserMails.Clear();
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Appends this mail and any directly following tag-10 entries, keeping wire
                    // order.
                    case 10: UserMails.AddEntriesFrom(input, _repeated_userMails_codec); break;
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
    /// Claim a mail's reward, MailId -1 = all (Msg.EmailsReward).
    /// </summary>
    [ETModel.Message(17237)]
    public class Actor_GetUserMailReward : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_GetUserMailReward> _parser = new MessageParser<Actor_GetUserMailReward>(() => (Actor_GetUserMailReward)MessagePool.Instance.Fetch(typeof(Actor_GetUserMailReward)));

        public static MessageParser<Actor_GetUserMailReward> Parser { get { return _parser; } }

        /// <summary>
        /// Tag 34 is field 4, length-delimited. It matches case 34 in MergeFrom, and ItemRewards
        /// sits after RedDiamond on the wire.
        /// </summary>
        private static readonly FieldCodec<ItemInfo> _repeated_itemRewards_codec = FieldCodec.ForMessage(34, ItemInfo.Parser);
        /// <summary>
        /// MailId is an int64 varint. The summary's -1 is non-zero, so it is written:
        /// ComputeInt64Size(-1) is 10, giving 11 bytes with the tag.
        /// </summary>
        public long MailId { get; set; }
        public long Gold { get; set; }
        /// <summary>
        /// RedDiamond is field 3, an int32, unlike Gold, which is an int64.
        /// </summary>
        public int RedDiamond { get; set; }
        public RepeatedField<ItemInfo> ItemRewards { get; set; } = new RepeatedField<ItemInfo>();
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // Written only when non-zero, so a MailId of 0 never reaches the wire and reads back
            // as 0.
            if (MailId != 0L) { output.WriteRawTag(8); output.WriteInt64(MailId); }
            if (Gold != 0L) { output.WriteRawTag(16); output.WriteInt64(Gold); }
            if (RedDiamond != 0) { output.WriteRawTag(24); output.WriteInt32(RedDiamond); }
            // The repeated rewards are written between field 3 and field 90, keeping the fields in
            // ascending number order.
            ItemRewards.WriteTo(output, _repeated_itemRewards_codec);
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // Worked: MailId = -1 adds 1 + 10 = 11, and MailId = 5 adds 1 + 1 = 2.
            if (MailId != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(MailId); }
            if (Gold != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(Gold); }
            if (RedDiamond != 0) { size += 1 + CodedOutputStream.ComputeInt32Size(RedDiamond); }
            // Each reward's tag byte and length prefix are already counted here.
            size += ItemRewards.CalculateSize(_repeated_itemRewards_codec);
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Resets all scalars before reading, so a reply without Gold or RedDiamond reads them
            // as 0, not as values from the previous use.
            MailId = 0L;
            Gold = 0L;
            RedDiamond = 0;
            // Returns the previous reward ItemInfo objects to the pool, then empties the list.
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
                    case 8: MailId = input.ReadInt64(); break;
                    case 16: Gold = input.ReadInt64(); break;
                    case 24: RedDiamond = input.ReadInt32(); break;
                    // Appends the reward items in wire order.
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
    /// Delete mail, MailId -1 = all (sent).
    /// </summary>
    [ETModel.Message(17238)]
    public class Actor_RemoveUserMail : Google.Protobuf.IMessage, IActorMessage
    {
        private static readonly MessageParser<Actor_RemoveUserMail> _parser = new MessageParser<Actor_RemoveUserMail>(() => (Actor_RemoveUserMail)MessagePool.Instance.Fetch(typeof(Actor_RemoveUserMail)));

        public static MessageParser<Actor_RemoveUserMail> Parser { get { return _parser; } }

        /// <summary>
        /// MailId is field 1, an int64 varint; -1 takes 10 bytes, as in Actor_GetUserMailReward.
        /// </summary>
        public long MailId { get; set; }
        public int RpcId { get; set; }
        public int Error { get; set; }
        private string message_ = "";
        public string Message { get { return message_; } set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        public long ActorId { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            // A MailId of 0 is not written, so the receiver cannot tell it from an absent MailId.
            if (MailId != 0L) { output.WriteRawTag(8); output.WriteInt64(MailId); }
            if (RpcId != 0) { output.WriteRawTag(208, 5); output.WriteInt32(RpcId); }
            if (Error != 0) { output.WriteRawTag(216, 5); output.WriteInt32(Error); }
            if (Message.Length != 0) { output.WriteRawTag(226, 5); output.WriteString(Message); }
            if (ActorId != 0L) { output.WriteRawTag(232, 5); output.WriteInt64(ActorId); }
        }

        public int CalculateSize()
        {
            int size = 0;
            // This must stay in step with the condition in WriteTo: 1 tag byte plus the varint
            // length.
            if (MailId != 0L) { size += 1 + CodedOutputStream.ComputeInt64Size(MailId); }
            if (RpcId != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(RpcId); }
            if (Error != 0) { size += 2 + CodedOutputStream.ComputeInt32Size(Error); }
            if (Message.Length != 0) { size += 2 + CodedOutputStream.ComputeStringSize(Message); }
            if (ActorId != 0L) { size += 2 + CodedOutputStream.ComputeInt64Size(ActorId); }
            return size;
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Clears every field, as in the other messages, before the tag loop.
            MailId = 0L;
            RpcId = 0;
            Error = 0;
            message_ = "";
            ActorId = 0L;
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // A negative MailId arrives as a 10-byte varint and decodes back to its signed
                    // 64-bit value.
                    case 8: MailId = input.ReadInt64(); break;
                    case 720: RpcId = input.ReadInt32(); break;
                    case 728: Error = input.ReadInt32(); break;
                    case 738: Message = input.ReadString(); break;
                    case 744: ActorId = input.ReadInt64(); break;
                    // Unknown tags are skipped, so extra fields from a newer peer do not fail
                    // parsing but are lost.
                    default: input.SkipLastField(); break;
                }
            }
        }
    }
}

/*
 * Defines a protobuf message carrying a list of CardList entries and a RichGameObjectId string,
 * along with the RpcId, Error, Message and ActorId header fields. Parser takes an instance from
 * MessagePool. MergeFrom returns the old list entries to the pool, clears every field, and then
 * reads the tags. WriteTo and CalculateSize skip the same empty values, so the computed size
 * matches the bytes written.
 */
using ETModel;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
	[Message(17086)]
	public class Actor_RichGameReGetCard : Google.Protobuf.IMessage, IActorMessage, IMessage
	{
		public static Google.Protobuf.MessageParser<Actor_RichGameReGetCard> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<Actor_RichGameReGetCard> _parser = new Google.Protobuf.MessageParser<Actor_RichGameReGetCard>(() => { return (Actor_RichGameReGetCard)MessagePool.Instance.Fetch(typeof(Actor_RichGameReGetCard)); });

		/// <summary>
		/// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2). It must match the case 10 label
		/// in MergeFrom.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<CardList> _repeated_cards_codec = Google.Protobuf.FieldCodec.ForMessage(10, CardList.Parser);
		public int RpcId { get; set; }
		public int Error { get; set; }
		private string message_ = "";
		public string Message
		{
			get { return message_; }
			set
			{
				message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}
		public long ActorId { get; set; }
		private Google.Protobuf.Collections.RepeatedField<CardList> cards_ = new Google.Protobuf.Collections.RepeatedField<CardList>();
		public Google.Protobuf.Collections.RepeatedField<CardList> Cards
		{
			get { return cards_; }
			set
			{
				cards_ = value;
			}
		}

		private string richGameObjectId_ = "";
		public string RichGameObjectId
		{
			get { return richGameObjectId_; }
			set
			{
				richGameObjectId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}


		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Each card entry is written as tag 10, a length, and the entry's bytes. An empty list
			// writes nothing.
			this.cards_.WriteTo(output, _repeated_cards_codec);
			// An empty id is omitted and comes back as "" after parsing.
			if (RichGameObjectId.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(RichGameObjectId);
			}
			if (RpcId != 0)
			{
				output.WriteRawTag(208, 5);
				output.WriteInt32(RpcId);
			}
			if (Error != 0)
			{
				output.WriteRawTag(216, 5);
				output.WriteInt32(Error);
			}
			if (Message.Length != 0)
			{
				output.WriteRawTag(226, 5);
				output.WriteString(Message);
			}
			if (ActorId != 0)
			{
				output.WriteRawTag(232, 5);
				output.WriteInt64(ActorId);
			}
		}

		public int CalculateSize()
		{
			int size = 0;

			if (RpcId != 0)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RpcId);
			}
			if (Error != 0)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Error);
			}
			if (Message.Length != 0)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Message);
			}
			if (ActorId != 0)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ActorId);
			}
			// The list's size includes the tag and length prefix of every entry, so each
			// CardList's own CalculateSize feeds into this total.
			size += this.cards_.CalculateSize(_repeated_cards_codec);
			if (RichGameObjectId.Length != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(RichGameObjectId);
			}
			return size;
		}

		/// <summary>
		/// Entries are recycled before the list is cleared, because MergeFrom fills the list with
		/// new entries from the parser.
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			for (int i = 0; i < this.cards_.Count; i++)
			{
				MessagePool.Instance.Recycle(this.cards_[i]);
			}
			// Clearing through Cards empties whatever list the property currently holds, the same
			// one the loop above recycled from.
			Cards.Clear();
			richGameObjectId_ = "";
			RpcId = 0;
			Error = 0;
			message_ = "";
			ActorId = 0;
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;

					// Reads the entry under this tag and adds it to cards_, after the entries
					// already read.
					case 10:
						{
							this.cards_.AddEntriesFrom(input, _repeated_cards_codec);
							break;
						}
					case 18:
						{
							RichGameObjectId = input.ReadString();
							break;
						}
					case 720:
						{
							RpcId = input.ReadInt32();
							break;
						}
					case 728:
						{
							Error = input.ReadInt32();
							break;
						}
					case 738:
						{
							Message = input.ReadString();
							break;
						}
					case 744:
						{
							ActorId = input.ReadInt64();
							break;
						}
				}
			}
		}
	}
}

/*
 * Defines a protobuf message carrying only a list of SpaceWardPostionData records, along with the
 * RpcId, Error, Message and ActorId header fields. The list uses field 1, and the header uses
 * fields 90 to 93. Parser takes an instance from MessagePool. MergeFrom recycles the old list
 * entries, resets the header, and reads the tags until the input ends.
 */
using ETModel;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
	[Message(17090)]
	public class Actor_SpaceWarDealAction : Google.Protobuf.IMessage, IActorMessage, IMessage
	{
		public static Google.Protobuf.MessageParser<Actor_SpaceWarDealAction> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<Actor_SpaceWarDealAction> _parser = new Google.Protobuf.MessageParser<Actor_SpaceWarDealAction>(() => { return (Actor_SpaceWarDealAction)MessagePool.Instance.Fetch(typeof(Actor_SpaceWarDealAction)); });

		/// <summary>
		/// Tag 10 is field 1 with wire type 2. The same element type uses tag 18 in the space-war
		/// entry message, so each message's codec must match its own MergeFrom case.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<SpaceWardPostionData> _repeated_spaceWardData_codec = Google.Protobuf.FieldCodec.ForMessage(10, SpaceWardPostionData.Parser);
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
		private Google.Protobuf.Collections.RepeatedField<SpaceWardPostionData> spaceWardData_ = new Google.Protobuf.Collections.RepeatedField<SpaceWardPostionData>();
		public Google.Protobuf.Collections.RepeatedField<SpaceWardPostionData> SpaceWardData
		{
			get { return spaceWardData_; }
			set
			{
				spaceWardData_ = value;
			}
		}


		/// <summary>
		/// An empty list produces no bytes, so a message with nothing set serialises to zero
		/// length.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			this.spaceWardData_.WriteTo(output, _repeated_spaceWardData_codec);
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
			// Adds the list's tag and length bytes for each entry plus the entries' own sizes,
			// giving 0 for an empty list.
			size += this.spaceWardData_.CalculateSize(_repeated_spaceWardData_codec);
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			// Old entries are returned to MessagePool before Clear, because parsing adds new ones.
			for (int i = 0; i < this.spaceWardData_.Count; i++)
			{
				MessagePool.Instance.Recycle(this.spaceWardData_[i]);
			}
			spaceWardData_.Clear();
			RpcId = 0;
			Error = 0;
			message_ = "";
			ActorId = 0;
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop.
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;

					case 10:
						{
							// Entries read under tag 10 are added to the list in order after those
							// already read.
							this.spaceWardData_.AddEntriesFrom(input, _repeated_spaceWardData_codec);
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

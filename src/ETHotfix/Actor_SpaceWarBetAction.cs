/*
 * Defines a protobuf message carrying a bet: a user id, a selected position, and gold and
 * red-diamond amounts, along with the RpcId, Error, Message and ActorId header fields. The bet
 * fields use tags 1 to 4, and the header uses tags 90 to 93. WriteTo and CalculateSize leave out
 * the same zero values. Parser takes an instance from MessagePool, and MergeFrom resets every
 * field before reading.
 */
using ETModel;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
	[Message(17089)]
	public class Actor_SpaceWarBetAction : Google.Protobuf.IMessage, IActorMessage, IMessage
	{
		public static Google.Protobuf.MessageParser<Actor_SpaceWarBetAction> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<Actor_SpaceWarBetAction> _parser = new Google.Protobuf.MessageParser<Actor_SpaceWarBetAction>(() => { return (Actor_SpaceWarBetAction)MessagePool.Instance.Fetch(typeof(Actor_SpaceWarBetAction)); });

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
		public long UserId { get; set; }
		public int SelectPos { get; set; }
		public long BetGold { get; set; }
		public long BetRedDiamond { get; set; }

		/// <summary>
		/// Writes the bet fields first and then the header. The order differs from CalculateSize,
		/// but only the total size has to agree.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (UserId != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt64(UserId);
			}
			// A SelectPos of 0 is not written, so after parsing it cannot be told apart from a
			// missing position.
			if (SelectPos != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(SelectPos);
			}
			if (BetGold != 0)
			{
				output.WriteRawTag(24);
				output.WriteInt64(BetGold);
			}
			if (BetRedDiamond != 0)
			{
				output.WriteRawTag(32);
				output.WriteInt64(BetRedDiamond);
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

		/// <summary>
		/// For example, UserId = 5 adds 1 + 1 = 2, and SelectPos = -1 adds 1 + 10 = 11, since
		/// negative int32 values take ten varint bytes.
		/// </summary>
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
			if (UserId != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(UserId);
			}
			if (SelectPos != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(SelectPos);
			}
			if (BetGold != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(BetGold);
			}
			if (BetRedDiamond != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(BetRedDiamond);
			}
			return size;
		}

		/// <summary>
		/// Resets every field first, so missing tags read back as 0 or "" rather than as earlier
		/// values.
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			UserId = 0;
			SelectPos = 0;
			BetGold = 0;
			BetRedDiamond = 0;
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
						// Unknown tags are skipped rather than rejected.
						input.SkipLastField();
						break;

					case 8:
						{
							UserId = input.ReadInt64();
							break;
						}
					case 16:
						{
							SelectPos = input.ReadInt32();
							break;
						}
					case 24:
						{
							BetGold = input.ReadInt64();
							break;
						}
					case 32:
						{
							BetRedDiamond = input.ReadInt64();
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
					// Here 738 is both the line's case value and the tag for field 92 with wire
					// type 2. Message goes through its setter, and ReadString never yields null.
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

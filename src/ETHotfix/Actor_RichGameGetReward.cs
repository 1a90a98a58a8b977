/*
 * Defines a protobuf message carrying two reward amounts, Gold and RedDiamond, along with the
 * RpcId, Error, Message and ActorId header fields. WriteTo, CalculateSize and MergeFrom all follow
 * one tag layout: fields 1 and 2 hold the amounts, and fields 90 to 93 hold the header. Instances
 * come from MessagePool through Parser, and MergeFrom resets every field before reading.
 */
using ETModel;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
	[Message(17087)]
	public class Actor_RichGameGetReward : Google.Protobuf.IMessage, IActorMessage, IMessage
	{
		public static Google.Protobuf.MessageParser<Actor_RichGameGetReward> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<Actor_RichGameGetReward> _parser = new Google.Protobuf.MessageParser<Actor_RichGameGetReward>(() => { return (Actor_RichGameGetReward)MessagePool.Instance.Fetch(typeof(Actor_RichGameGetReward)); });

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
		public long Gold { get; set; }
		public long RedDiamond { get; set; }

		/// <summary>
		/// Zero amounts are not written, so a reader cannot tell an amount of 0 from one that was
		/// never sent.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Gold != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt64(Gold);
			}
			if (RedDiamond != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt64(RedDiamond);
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
		/// For example, Gold = 1000 adds 1 tag byte and 2 varint bytes, giving 3. A negative Gold
		/// adds 1 + 10 = 11.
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
			if (Gold != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Gold);
			}
			if (RedDiamond != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(RedDiamond);
			}
			return size;
		}

		/// <summary>
		/// Resets first, so a reused instance keeps nothing from an earlier parse, and fields
		/// missing from the input come back as 0 or "".
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			Gold = 0;
			RedDiamond = 0;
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
						// Tags this type does not know are skipped, so the stream stays aligned on
						// the next field.
						input.SkipLastField();
						break;

					case 8:
						{
							Gold = input.ReadInt64();
							break;
						}
					case 16:
						{
							RedDiamond = input.ReadInt64();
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

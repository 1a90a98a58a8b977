/*
 * Converts an actor message carrying a selected position and a user id, plus the header fields rpc
 * id, error, message and actor id, to and from protobuf wire format. WriteTo skips default values,
 * and CalculateSize adds up the same fields so that the two agree. MergeFrom resets every field
 * and then reads tags until the input ends. Parser takes its instances from MessagePool.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Compatibility;
using Google.Protobuf.Reflection;
using System.Collections.Concurrent;
using ETModel;
namespace ETHotfix
{
	[ETModel.Message(17100)]
	public class Actor_SpaceWarSelectStand : Google.Protobuf.IMessage, IActorMessage
	{
		private int rpcId_;
		private int error_;
		private string message_ = "";
		private long actorId_;
		private int selectPos_;
		private long userId_;

		public static MessageParser<Actor_SpaceWarSelectStand> Parser { get { return _parser; } }
		public int RpcId { get { return this.rpcId_; } set { this.rpcId_ = value; } }

		public int Error { get { return this.error_; } set { this.error_ = value; } }

		public string Message { get { return this.message_; } set { this.message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

		public long ActorId { get { return this.actorId_; } set { this.actorId_ = value; } }
		public int SelectPos { get { return this.selectPos_; } set { this.selectPos_ = value; } }
		public long UserId { get { return this.userId_; } set { this.userId_ = value; } }
	

	

		public void WriteTo(CodedOutputStream output)
		{
			// SelectPos is field 1 (tag 8) and UserId is field 2 (tag 16), both varints with
			// one-byte tags.
			if (this.SelectPos != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(this.SelectPos);
			}
			if (this.UserId != 0L)
			{
				output.WriteRawTag(16);
				output.WriteInt64(this.UserId);
			}
			if (this.RpcId != 0)
			{
				output.WriteRawTag(208, 5);
				output.WriteInt32(this.RpcId);
			}
			if (this.Error != 0)
			{
				output.WriteRawTag(216, 5);
				output.WriteInt32(this.Error);
			}
			if (this.Message.Length != 0)
			{
				output.WriteRawTag(226, 5);
				output.WriteString(this.Message);
			}
			if (this.ActorId != 0L)
			{
				output.WriteRawTag(232, 5);
				output.WriteInt64(this.ActorId);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (this.RpcId != 0)
			{
				size += 2 + CodedOutputStream.ComputeInt32Size(this.RpcId);
			}
			if (this.Error != 0)
			{
				size += 2 + CodedOutputStream.ComputeInt32Size(this.Error);
			}
			if (this.Message.Length != 0)
			{
				size += 2 + CodedOutputStream.ComputeStringSize(this.Message);
			}
			if (this.ActorId != 0L)
			{
				size += 2 + CodedOutputStream.ComputeInt64Size(this.ActorId);
			}
			if (this.SelectPos != 0)
			{
				// For example, SelectPos = 3 adds 1 + 1 = 2 bytes. A negative SelectPos is
				// sign-extended to 10 value bytes, making 11 in all.
				size += 1 + CodedOutputStream.ComputeInt32Size(this.SelectPos);
			}
			if (this.UserId != 0L)
			{
				size += 1 + CodedOutputStream.ComputeInt64Size(this.UserId);
			}
			return size;
		}

		public void MergeFrom(CodedInputStream input)
		{
			// All fields go back to their defaults so that a reused pooled instance reports only
			// this input's values.
			this.selectPos_ = 0;
			this.userId_ = 0L;
			this.rpcId_ = 0;
			this.error_ = 0;
			this.message_ = "";
			this.actorId_ = 0L;
			uint tag;
			while ((tag = input.ReadTag()) != 0u)
			{
				// Only tags 8 and 16 are payload fields, and the header fields use tags 720 to
				// 744. Any other tag is passed to SkipLastField and ignored.
				if (tag <= 16u)
				{
					if (tag != 8u)
					{
						if (tag == 16u)
						{
							this.UserId = input.ReadInt64();
							continue;
						}
					}
					else
					{
						this.SelectPos = input.ReadInt32();
						continue;
					}
				}
				else
				{
					if (tag == 720u)
					{
						this.RpcId = input.ReadInt32();
						continue;
					}
					if (tag == 728u)
					{
						this.Error = input.ReadInt32();
						continue;
					}
					if (tag == 738u)
					{
						this.Message = input.ReadString();
						continue;
					}
					if (tag == 744u)
					{
						this.ActorId = input.ReadInt64();
						continue;
					}
				}
				input.SkipLastField();
			}
		}

		private static readonly MessageParser<Actor_SpaceWarSelectStand> _parser = new MessageParser<Actor_SpaceWarSelectStand>(() => (Actor_SpaceWarSelectStand)MessagePool.Instance.Fetch(typeof(Actor_SpaceWarSelectStand)));
	}
}

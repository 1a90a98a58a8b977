/*
 * Converts an actor message holding a user id, a user state and a skin id, plus the four header
 * fields (rpc id, error, message, actor id), to and from protobuf wire format. WriteTo and
 * CalculateSize walk the same non-default fields and must agree on the byte count. MergeFrom
 * clears everything and then fills the fields from the input's tags. Parser creates instances
 * through MessagePool.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Compatibility;
using Google.Protobuf.Reflection;
using System.Collections.Concurrent;
using ETModel;
namespace ETHotfix
{
	[ETModel.Message(17102)]
	public class Actor_AyncUserInfo : Google.Protobuf.IMessage, IActorMessage
	{
		private int rpcId_;
		private int error_;
		private string message_ = "";
		private long actorId_;
		private long userId_;
		private int userState_;
		private int skinId_;

		public static MessageParser<Actor_AyncUserInfo> Parser { get { return _parser; } }
		public int RpcId { get { return this.rpcId_; } set { this.rpcId_ = value; } }

		public int Error { get { return this.error_; } set { this.error_ = value; } }

		public string Message { get { return this.message_; } set { this.message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

		public long ActorId { get { return this.actorId_; } set { this.actorId_ = value; } }
		public long UserId { get { return this.userId_; } set { this.userId_ = value; } }
		public int UserState { get { return this.userState_; } set { this.userState_ = value; } }
		public int SkinId { get { return this.skinId_; } set { this.skinId_ = value; } }
		public void WriteTo(CodedOutputStream output)
		{
			// UserId, UserState and SkinId are fields 1, 2 and 3, all varints, so their tags are
			// 8, 16 and 24 and each takes a single byte.
			if (this.UserId != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(this.UserId);
			}
			if (this.UserState != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(this.UserState);
			}
			if (this.SkinId != 0)
			{
				output.WriteRawTag(24);
				output.WriteInt32(this.SkinId);
			}
			// The bytes 208, 5 are the varint of tag 720, which is field 90 << 3. The header tags
			// 728, 738 and 744 (fields 91 to 93) also take two bytes each.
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
			if (this.UserId != 0L)
			{
				// For example, UserId = 300 adds 1 tag byte + 2 varint bytes = 3 bytes.
				size += 1 + CodedOutputStream.ComputeInt64Size(this.UserId);
			}
			if (this.UserState != 0)
			{
				size += 1 + CodedOutputStream.ComputeInt32Size(this.UserState);
			}
			if (this.SkinId != 0)
			{
				size += 1 + CodedOutputStream.ComputeInt32Size(this.SkinId);
			}
			return size;
		}

		public void MergeFrom(CodedInputStream input)
		{
			// Resetting first makes MergeFrom replace the content rather than merge it, which
			// matters when the instance comes from the pool.
			this.userId_ = 0L;
			this.userState_ = 0;
			this.skinId_ = 0;
			this.rpcId_ = 0;
			this.error_ = 0;
			this.message_ = "";
			this.actorId_ = 0L;
			uint tag;
			while ((tag = input.ReadTag()) != 0u)
			{
				// Tags up to 24 are the payload fields, and larger ones are checked against the
				// header tags. An unmatched tag is skipped so that unknown fields do not stop
				// parsing.
				if (tag <= 24u)
				{
					if (tag != 8u)
					{
						if (tag != 16u)
						{
							if (tag == 24u)
							{
								this.SkinId = input.ReadInt32();
								continue;
							}
						}
						else
						{
							this.UserState = input.ReadInt32();
							continue;
						}
					}
					else
					{
						this.UserId = input.ReadInt64();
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
		private static readonly MessageParser<Actor_AyncUserInfo> _parser = new MessageParser<Actor_AyncUserInfo>(() => (Actor_AyncUserInfo)MessagePool.Instance.Fetch(typeof(Actor_AyncUserInfo)));
	}
}

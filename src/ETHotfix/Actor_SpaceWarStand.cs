/*
 * Converts an actor message holding a refresh type and a list of User messages, plus the header
 * fields rpc id, error, message and actor id, to and from protobuf wire format. The User list is
 * written, sized and read through one message codec for field 2, and the scalars are written
 * inline. MergeFrom returns the current User entries to MessagePool before filling the list again,
 * so each message owns the Users it holds.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Compatibility;
using Google.Protobuf.Reflection;
using System.Collections.Concurrent;
using ETModel;
namespace ETHotfix
{
	[ETModel.Message(17099)]
	public class Actor_SpaceWarStand : Google.Protobuf.IMessage, IActorMessage
	{
		private int rpcId_;
		private int error_;
		private string message_ = "";
		private long actorId_;
		private int refreshType_;
		private RepeatedField<User> users_ = new RepeatedField<User>();

		public static MessageParser<Actor_SpaceWarStand> Parser { get { return _parser; } }

		public int RpcId { get { return this.rpcId_; } set { this.rpcId_ = value; } }

		public int Error { get { return this.error_; } set { this.error_ = value; } }

		public string Message { get { return this.message_; } set { this.message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

		public long ActorId { get { return this.actorId_; } set { this.actorId_ = value; } }


		public int RefreshType { get { return this.refreshType_; } set { this.refreshType_ = value; } }
	
		public RepeatedField<User> Users { get { return this.users_; } set { this.users_ = value; } }


		public void WriteTo(CodedOutputStream output)
		{
			if (this.RefreshType != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(this.RefreshType);
			}
			// The codec writes every User as a separate tag-18 record with its length, and nothing
			// is written for an empty list.
			this.users_.WriteTo(output, _repeated_users_codec);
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
			if (this.RefreshType != 0)
			{
				size += 1 + CodedOutputStream.ComputeInt32Size(this.RefreshType);
			}
			// The list's contribution comes from the same codec as WriteTo, so each User's tag,
			// length prefix and body are counted the same way.
			return size + this.users_.CalculateSize(_repeated_users_codec);
		}

		public void MergeFrom(CodedInputStream input)
		{
			this.refreshType_ = 0;
			// Each old User is recycled before the clear. Code that kept a User from this list
			// must not use it after MergeFrom.
			for (int i = 0; i < this.users_.Count; i++)
			{
				MessagePool.Instance.Recycle(this.users_[i]);
			}
			this.users_.Clear();
			this.rpcId_ = 0;
			this.error_ = 0;
			this.message_ = "";
			this.actorId_ = 0L;
			uint tag;
			while ((tag = input.ReadTag()) != 0u)
			{
				if (tag <= 18u)
				{
					if (tag != 8u)
					{
						if (tag == 18u)
						{
							// Each tag-18 record adds one User parsed by User.Parser.
							this.users_.AddEntriesFrom(input, _repeated_users_codec);
							continue;
						}
					}
					else
					{
						this.RefreshType = input.ReadInt32();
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

		private static readonly MessageParser<Actor_SpaceWarStand> _parser = new MessageParser<Actor_SpaceWarStand>(() => (Actor_SpaceWarStand)MessagePool.Instance.Fetch(typeof(Actor_SpaceWarStand)));

		/// <summary>
		/// Tag 18 is field 2 with wire type 2 (length-delimited).
		/// </summary>
		private static readonly FieldCodec<User> _repeated_users_codec = FieldCodec.ForMessage<User>(18u, User.Parser);
	}
}

/*
 * Converts an actor message describing a user's skins to and from protobuf wire format. It holds
 * the current skin id, an expiry string and a list of UserSkinData entries, plus the header fields
 * rpc id, error, message and actor id. The list is written, sized and read through one shared
 * FieldCodec, while scalar fields are handled inline. MergeFrom hands the old list entries back to
 * MessagePool before reading new ones, so entries belong to the message that holds them.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Compatibility;
using Google.Protobuf.Reflection;
using System.Collections.Concurrent;
using ETModel;
namespace ETHotfix
{
	[ETModel.Message(17096)]
	public class Actor_GetUserSkin : Google.Protobuf.IMessage, IActorMessage
	{
		private int rpcId_;
		private int error_;
		private string message_ = "";
		private long actorId_;
		private int currentSkinId_;
		/// <summary>
		/// Starts as an empty string because WriteTo and CalculateSize read its Length directly,
		/// and the setter rejects null through CheckNotNull.
		/// </summary>
		private string currentSkinExpireTime_ = "";
		private RepeatedField<UserSkinData> userSkinDatas_ = new RepeatedField<UserSkinData>();

		public static MessageParser<Actor_GetUserSkin> Parser { get { return _parser; } }

		public int RpcId { get { return this.rpcId_; } set { this.rpcId_ = value; } }

		public int Error { get { return this.error_; } set { this.error_ = value; } }

		public string Message { get { return this.message_; } set { this.message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

		public long ActorId { get { return this.actorId_; } set { this.actorId_ = value; } }
		public int CurrentSkinId { get { return this.currentSkinId_; } set { this.currentSkinId_ = value; } }

		public string CurrentSkinExpireTime { get { return this.currentSkinExpireTime_; } set { this.currentSkinExpireTime_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

		public RepeatedField<UserSkinData> UserSkinDatas { get { return this.userSkinDatas_; } set { this.userSkinDatas_ = value; } }


		public void WriteTo(CodedOutputStream output)
		{
			if (this.CurrentSkinId != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(this.CurrentSkinId);
			}
			if (this.CurrentSkinExpireTime.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(this.CurrentSkinExpireTime);
			}
			// The codec writes each list entry as its own tag-26 record with a length prefix, and
			// an empty list writes nothing.
			this.userSkinDatas_.WriteTo(output, _repeated_userSkinDatas_codec);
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
			if (this.CurrentSkinId != 0)
			{
				size += 1 + CodedOutputStream.ComputeInt32Size(this.CurrentSkinId);
			}
			if (this.CurrentSkinExpireTime.Length != 0)
			{
				size += 1 + CodedOutputStream.ComputeStringSize(this.CurrentSkinExpireTime);
			}
			// The list's size comes from the same codec that WriteTo uses, so both count each
			// entry's tag, length prefix and body in the same way.
			return size + this.userSkinDatas_.CalculateSize(_repeated_userSkinDatas_codec);
		}

		public void MergeFrom(CodedInputStream input)
		{
			this.currentSkinId_ = 0;
			this.currentSkinExpireTime_ = "";
			// Every old entry is returned to MessagePool before the clear. A reference a caller
			// kept to one of them then points to an object the pool may hand out again.
			for (int i = 0; i < this.userSkinDatas_.Count; i++)
			{
				MessagePool.Instance.Recycle(this.userSkinDatas_[i]);
			}
			this.userSkinDatas_.Clear();
			this.rpcId_ = 0;
			this.error_ = 0;
			this.message_ = "";
			this.actorId_ = 0L;
			uint tag;
			while ((tag = input.ReadTag()) != 0u)
			{
				if (tag <= 26u)
				{
					if (tag == 8u)
					{
						this.CurrentSkinId = input.ReadInt32();
						continue;
					}
					if (tag == 18u)
					{
						this.CurrentSkinExpireTime = input.ReadString();
						continue;
					}
					if (tag == 26u)
					{
						// Each tag-26 record read adds one more UserSkinData, parsed by its own
						// Parser.
						this.userSkinDatas_.AddEntriesFrom(input, _repeated_userSkinDatas_codec);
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

		private static readonly MessageParser<Actor_GetUserSkin> _parser = new MessageParser<Actor_GetUserSkin>(() => (Actor_GetUserSkin)MessagePool.Instance.Fetch(typeof(Actor_GetUserSkin)));

		/// <summary>
		/// Tag 26 is field 3 with wire type 2 (length-delimited), matching the tag MergeFrom
		/// checks.
		/// </summary>
		private static readonly FieldCodec<UserSkinData> _repeated_userSkinDatas_codec = FieldCodec.ForMessage<UserSkinData>(26u, UserSkinData.Parser);
	}
}

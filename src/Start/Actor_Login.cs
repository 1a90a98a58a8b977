/*
 * Carries the login exchange in protobuf wire format. WriteTo and CalculateSize skip every field
 * still at its default (0, empty string, null User), and they must agree byte for byte. MergeFrom
 * clears the instance, then reads tagged fields until the stream ends. Instances are fetched from
 * MessagePool, so a parsed message may be a reused object; this is why MergeFrom resets every
 * field before reading.
 */
namespace ETHotfix
{
	/// <summary>
	/// Login exchange: the client sends LoginType, the server answers with the same message carrying
	/// the logged-in User (or Error/Message).
	/// </summary>
	[ETModel.MessageAttribute(17111)]
	public class Actor_Login : Google.Protobuf.IMessage, IActorMessage
	{
		/// <summary>
		/// The parser gets each instance by fetching it from MessagePool instead of constructing a
		/// new one.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<Actor_Login> _parser = new Google.Protobuf.MessageParser<Actor_Login>(() => (Actor_Login)MessagePool.Instance.Fetch(typeof(Actor_Login)));

		public static Google.Protobuf.MessageParser<Actor_Login> Parser
		{
			get { return _parser; }
		}

		private int rpcId_;

		public int RpcId
		{
			get { return rpcId_; }
			set { rpcId_ = value; }
		}

		private int error_;

		public int Error
		{
			get { return error_; }
			set { error_ = value; }
		}

		private string message_ = "";

		public string Message
		{
			get { return message_; }
			// Null is rejected here, so Message is never null and the Length checks in WriteTo and
			// CalculateSize cannot fail on it.
			set { message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value"); }
		}

		private long actorId_;

		public long ActorId
		{
			get { return actorId_; }
			set { actorId_ = value; }
		}

		private int loginType_;

		public int LoginType
		{
			get { return loginType_; }
			set { loginType_ = value; }
		}

		private User user_;

		public User User
		{
			get { return user_; }
			set { user_ = value; }
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (LoginType != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(LoginType);
			}
			if (user_ != null)
			{
				output.WriteRawTag(18);
				output.WriteMessage(User);
			}
			if (RpcId != 0)
			{
				// Fields 90 to 93 take two-byte tags. Field 90 as a varint has tag 90×8 = 720,
				// written as 208 (720 & 127 = 80, plus the continuation bit 128) followed by 5
				// (720 >> 7).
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
			if (ActorId != 0L)
			{
				output.WriteRawTag(232, 5);
				output.WriteInt64(ActorId);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (LoginType != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(LoginType);
			}
			if (user_ != null)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(User);
			}
			if (RpcId != 0)
			{
				// Counts 2 bytes for the tags of fields 90 to 93, against 1 byte for fields 1 and
				// 2.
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
			if (ActorId != 0L)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ActorId);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			loginType_ = 0;
			if (user_ != null)
			{
				// A User left over from an earlier parse goes back to the pool, so the field
				// starts empty instead of merging new data into stale data.
				MessagePool.Instance.Recycle(user_);
				user_ = null;
			}
			rpcId_ = 0;
			error_ = 0;
			message_ = "";
			actorId_ = 0L;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					case 8:
						LoginType = input.ReadInt32();
						break;
					case 18:
						if (user_ == null)
						{
							user_ = (User)MessagePool.Instance.Fetch(typeof(User));
						}
						input.ReadMessage(user_);
						break;
					case 720:
						RpcId = input.ReadInt32();
						break;
					case 728:
						Error = input.ReadInt32();
						break;
					case 738:
						Message = input.ReadString();
						break;
					case 744:
						ActorId = input.ReadInt64();
						break;
					// Unknown tags are skipped, so a message with extra fields still parses.
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}
}

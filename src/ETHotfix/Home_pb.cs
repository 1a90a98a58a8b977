/*
 * Defines five protobuf message classes that implement IActorMessage, each marked with a distinct
 * MessageAttribute value from 17091 to 17095. Every class carries RpcId, Error, Message and
 * ActorId at field numbers 90 to 93, and some add their own fields at low field numbers. WriteTo
 * encodes each non-default field as a tag followed by its value, and CalculateSize returns the
 * byte count of that same output so a buffer can be sized before writing. MergeFrom resets all
 * fields and then reads tags until the input ends. Instances are produced by the static Parser,
 * whose factory fetches them from MessagePool instead of constructing them with new.
 */
namespace ETHotfix
{
	/// <summary>
	/// The MessageAttribute value here is 17091, and the other four classes in this file use 17092
	/// to 17095, so each class has its own value.
	/// </summary>
	[ETModel.MessageAttribute(17091)]
	public class Actor_SpaceWarSettlementAction : Google.Protobuf.IMessage, IActorMessage
	{
		/// <summary>
		/// Backs RpcId, protobuf field 90 with tag 720. A value of zero is never written and reads
		/// back as zero.
		/// </summary>
		private int rpcId_;

		/// <summary>
		/// Every call returns the one shared static parser, declared at the bottom of the class.
		/// </summary>
		public static Google.Protobuf.MessageParser<Actor_SpaceWarSettlementAction> Parser
		{
			get { return _parser; }
		}

		public int RpcId
		{
			get
			{
				return rpcId_;
			}
			set
			{
				rpcId_ = value;
			}
		}

		private int error_;

		public int Error
		{
			get
			{
				return error_;
			}
			set
			{
				error_ = value;
			}
		}

		/// <summary>
		/// Starts as an empty string rather than null because WriteTo and CalculateSize read
		/// Message.Length without a null check. The setter keeps that true, since CheckNotNull
		/// throws ArgumentNullException when given null.
		/// </summary>
		private string message_ = "";

		public string Message
		{
			get { return message_; }
			set
			{
				message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		private long actorId_;

		public long ActorId
		{
			get
			{
				return actorId_;
			}
			set
			{
				actorId_ = value;
			}
		}

		/// <summary>
		/// Field 1, encoded as a varint under tag 8.
		/// </summary>
		private long gainGold_;

		public long GainGold
		{
			get
			{
				return gainGold_;
			}
			set
			{
				gainGold_ = value;
			}
		}

		private long gainRedDiamond_;

		public long GainRedDiamond
		{
			get
			{
				return gainRedDiamond_;
			}
			set
			{
				gainRedDiamond_ = value;
			}
		}

		private long mainPersonGold_;

		public long MainPersonGold
		{
			get
			{
				return mainPersonGold_;
			}
			set
			{
				mainPersonGold_ = value;
			}
		}

		private long mainPersonRedDiamond_;

		public long MainPersonRedDiamond
		{
			get
			{
				return mainPersonRedDiamond_;
			}
			set
			{
				mainPersonRedDiamond_ = value;
			}
		}

		/// <summary>
		/// Fields are written in field-number order, 1 to 4 and then 90 to 93. A zero or empty
		/// value is skipped, so after decoding a reader cannot tell an explicit 0 from a field that
		/// was never sent.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (GainGold != 0L)
			{
				// Tag 8 is (1 << 3) | 0, meaning field 1 with varint wire type. Tags 16, 24 and 32
				// are fields 2 to 4 in the same way, and each fits in one byte.
				output.WriteRawTag(8);
				output.WriteInt64(GainGold);
			}
			if (GainRedDiamond != 0L)
			{
				output.WriteRawTag(16);
				output.WriteInt64(GainRedDiamond);
			}
			if (MainPersonGold != 0L)
			{
				output.WriteRawTag(24);
				output.WriteInt64(MainPersonGold);
			}
			if (MainPersonRedDiamond != 0L)
			{
				output.WriteRawTag(32);
				output.WriteInt64(MainPersonRedDiamond);
			}
			if (RpcId != 0)
			{
				// The pair 208, 5 is the two-byte varint for tag 720. 720 & 127 = 80, and setting
				// the continuation bit gives 208; 720 >> 7 = 5. The same arithmetic yields 216,
				// 226 and 232 for tags 728, 738 and 744.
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
				// Tag 738 has low three bits equal to 2, which marks a length-delimited value.
				// WriteString puts the UTF-8 byte length in front of the bytes.
				output.WriteRawTag(226, 5);
				output.WriteString(Message);
			}
			if (ActorId != 0L)
			{
				output.WriteRawTag(232, 5);
				output.WriteInt64(ActorId);
			}
		}

		/// <summary>
		/// The sum must match, byte for byte, what WriteTo emits for the same field values, even
		/// though the fields are added in a different order. For example, with only GainGold = 300
		/// set, the result is 1 tag byte plus 2 varint bytes, which is 3.
		/// </summary>
		public int CalculateSize()
		{
			int size = 0;
			// Fields 90-93 need a 2-byte tag because their tag values exceed 127. Fields 1-15 fit
			// a 1-byte tag, hence the size++ further down.
			if (RpcId != 0)
			{
				// A negative int32 costs 10 bytes here, because protobuf sign-extends it to 64
				// bits before varint encoding.
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RpcId);
			}
			if (Error != 0)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Error);
			}
			if (Message.Length != 0)
			{
				// ComputeStringSize counts the length prefix plus the UTF-8 bytes. A Message of
				// "abc" gives 1 + 3 = 4, so this branch adds 6 in total.
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Message);
			}
			if (ActorId != 0L)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ActorId);
			}
			if (GainGold != 0L)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt64Size(GainGold);
			}
			if (GainRedDiamond != 0L)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt64Size(GainRedDiamond);
			}
			if (MainPersonGold != 0L)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt64Size(MainPersonGold);
			}
			if (MainPersonRedDiamond != 0L)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt64Size(MainPersonRedDiamond);
			}
			return size;
		}

		/// <summary>
		/// Every field is reset to its default before reading. The result therefore depends only on
		/// the bytes in input and not on values left in an instance handed out by MessagePool.
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			gainGold_ = 0L;
			gainRedDiamond_ = 0L;
			mainPersonGold_ = 0L;
			mainPersonRedDiamond_ = 0L;
			rpcId_ = 0;
			error_ = 0;
			message_ = "";
			actorId_ = 0L;
			// ReadTag returns 0 once the input is exhausted, which ends the loop. If the same tag
			// appears twice, the later value overwrites the earlier one.
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					case 8:
						GainGold = input.ReadInt64();
						break;
					case 16:
						GainRedDiamond = input.ReadInt64();
						break;
					case 24:
						MainPersonGold = input.ReadInt64();
						break;
					case 32:
						MainPersonRedDiamond = input.ReadInt64();
						break;
					// The switch matches the decoded tag value, here 720, not the two raw bytes
					// 208 and 5 that WriteTo produced.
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
					// Any other tag is skipped with SkipLastField rather than failing the decode.
					// This includes a known field number that arrives with an unexpected wire
					// type.
					default:
						input.SkipLastField();
						break;
				}
			}
		}

		/// <summary>
		/// The factory casts whatever MessagePool.Instance.Fetch returns for this type. The Parser
		/// therefore yields pooled instances, and MergeFrom's reset is what clears them.
		/// </summary>
		static readonly Google.Protobuf.MessageParser<Actor_SpaceWarSettlementAction> _parser = new Google.Protobuf.MessageParser<Actor_SpaceWarSettlementAction>(() => (Actor_SpaceWarSettlementAction)MessagePool.Instance.Fetch(typeof(Actor_SpaceWarSettlementAction)));
	}
}
namespace ETHotfix
{
	/// <summary>
	/// This class carries only the four shared fields 90 to 93, so every tag it writes takes two
	/// bytes.
	/// </summary>
	[ETModel.MessageAttribute(17092)]
	public class Actor_SpaceWarReadyAction : Google.Protobuf.IMessage, IActorMessage
	{
		private int rpcId_;

		public static Google.Protobuf.MessageParser<Actor_SpaceWarReadyAction> Parser
		{
			get { return _parser; }
		}

		public int RpcId
		{
			get
			{
				return rpcId_;
			}
			set
			{
				rpcId_ = value;
			}
		}

		private int error_;

		public int Error
		{
			get
			{
				return error_;
			}
			set
			{
				error_ = value;
			}
		}

		private string message_ = "";

		public string Message
		{
			get { return message_; }
			set
			{
				message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		private long actorId_;

		public long ActorId
		{
			get
			{
				return actorId_;
			}
			set
			{
				actorId_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// When all four fields are zero or empty, nothing at all is written, and CalculateSize
			// returns 0 to match.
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
			if (ActorId != 0L)
			{
				output.WriteRawTag(232, 5);
				output.WriteInt64(ActorId);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			// Worked example: with RpcId = 5 and nothing else set, the size is 2 tag bytes plus 1
			// varint byte, which is 3.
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
			if (ActorId != 0L)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ActorId);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			// The fields are cleared first, so a field that is absent from input ends up as its
			// default value.
			rpcId_ = 0;
			error_ = 0;
			message_ = "";
			actorId_ = 0L;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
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
					default:
						input.SkipLastField();
						break;
				}
			}
		}

		/// <summary>
		/// Instances come from MessagePool instead of new, just as they do for the other message
		/// classes in this file.
		/// </summary>
		static readonly Google.Protobuf.MessageParser<Actor_SpaceWarReadyAction> _parser = new Google.Protobuf.MessageParser<Actor_SpaceWarReadyAction>(() => (Actor_SpaceWarReadyAction)MessagePool.Instance.Fetch(typeof(Actor_SpaceWarReadyAction)));
	}
}
namespace ETHotfix
{
	/// <summary>
	/// The layout and wire format are identical to Actor_SpaceWarReadyAction. Only the type and the
	/// value 17093 differ, so the encoded bytes alone cannot tell the two apart.
	/// </summary>
	[ETModel.MessageAttribute(17093)]
	public class Actor_LeaveSpaceWar : Google.Protobuf.IMessage, IActorMessage
	{
		private int rpcId_;

		public static Google.Protobuf.MessageParser<Actor_LeaveSpaceWar> Parser
		{
			get { return _parser; }
		}

		public int RpcId
		{
			get
			{
				return rpcId_;
			}
			set
			{
				rpcId_ = value;
			}
		}

		private int error_;

		public int Error
		{
			get
			{
				return error_;
			}
			set
			{
				error_ = value;
			}
		}

		private string message_ = "";

		public string Message
		{
			get { return message_; }
			set
			{
				message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		private long actorId_;

		public long ActorId
		{
			get
			{
				return actorId_;
			}
			set
			{
				actorId_ = value;
			}
		}

		/// <summary>
		/// The fields are written in field-number order 90 to 93, each behind a two-byte tag.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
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
			if (ActorId != 0L)
			{
				output.WriteRawTag(232, 5);
				output.WriteInt64(ActorId);
			}
		}

		/// <summary>
		/// Worked example: with ActorId = 1 and Error = 2, the size is (2 + 1) + (2 + 1) = 6.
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
			if (ActorId != 0L)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ActorId);
			}
			return size;
		}

		/// <summary>
		/// All four fields are reset before the loop, so decoding an empty input leaves every field
		/// at its default.
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			rpcId_ = 0;
			error_ = 0;
			message_ = "";
			actorId_ = 0L;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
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
					default:
						input.SkipLastField();
						break;
				}
			}
		}

		/// <summary>
		/// The parser draws instances from MessagePool in the same way as the other classes here.
		/// </summary>
		static readonly Google.Protobuf.MessageParser<Actor_LeaveSpaceWar> _parser = new Google.Protobuf.MessageParser<Actor_LeaveSpaceWar>(() => (Actor_LeaveSpaceWar)MessagePool.Instance.Fetch(typeof(Actor_LeaveSpaceWar)));
	}
}
namespace ETHotfix
{
	/// <summary>
	/// Besides the shared fields, this class has State at field 1, a repeated SpaceWardPostionData
	/// list at field 2, and scalar and string fields at numbers 3 to 10.
	/// </summary>
	[ETModel.MessageAttribute(17094)]
	public class Actor_SpaceWarStateChange : Google.Protobuf.IMessage, IActorMessage
	{
		private int rpcId_;

		public static Google.Protobuf.MessageParser<Actor_SpaceWarStateChange> Parser
		{
			get { return _parser; }
		}

		public int RpcId
		{
			get
			{
				return rpcId_;
			}
			set
			{
				rpcId_ = value;
			}
		}

		private int error_;

		public int Error
		{
			get
			{
				return error_;
			}
			set
			{
				error_ = value;
			}
		}

		private string message_ = "";

		public string Message
		{
			get { return message_; }
			set
			{
				message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		private long actorId_;

		public long ActorId
		{
			get
			{
				return actorId_;
			}
			set
			{
				actorId_ = value;
			}
		}

		/// <summary>
		/// Field 1, varint, tag 8.
		/// </summary>
		private int state_;

		public int State
		{
			get
			{
				return state_;
			}
			set
			{
				state_ = value;
			}
		}

		/// <summary>
		/// Tag 18U is (2 &lt;&lt; 3) | 2, meaning field 2, length-delimited. Each element is
		/// written as its own tag plus a length-prefixed embedded message, and is read back through
		/// SpaceWardPostionData.Parser.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<SpaceWardPostionData> _repeated_spaceWardData_codec = Google.Protobuf.FieldCodec.ForMessage<SpaceWardPostionData>(18U, SpaceWardPostionData.Parser);

		/// <summary>
		/// Starts as an empty list rather than null, because WriteTo, CalculateSize and MergeFrom
		/// all use it without a null check.
		/// </summary>
		private Google.Protobuf.Collections.RepeatedField<SpaceWardPostionData> spaceWardData_ = new Google.Protobuf.Collections.RepeatedField<SpaceWardPostionData>();

		public Google.Protobuf.Collections.RepeatedField<SpaceWardPostionData> SpaceWardData
		{
			get
			{
				return spaceWardData_;
			}
			set
			{
				spaceWardData_ = value;
			}
		}

		private long mainPersonGold_;

		public long MainPersonGold
		{
			get
			{
				return mainPersonGold_;
			}
			set
			{
				mainPersonGold_ = value;
			}
		}

		private long mainPersonRedDiamond_;

		public long MainPersonRedDiamond
		{
			get
			{
				return mainPersonRedDiamond_;
			}
			set
			{
				mainPersonRedDiamond_ = value;
			}
		}

		private int waitTime_;

		public int WaitTime
		{
			get
			{
				return waitTime_;
			}
			set
			{
				waitTime_ = value;
			}
		}

		private long myFinalGold_;

		public long MyFinalGold
		{
			get
			{
				return myFinalGold_;
			}
			set
			{
				myFinalGold_ = value;
			}
		}

		private long myFinalRedDiamond_;

		public long MyFinalRedDiamond
		{
			get
			{
				return myFinalRedDiamond_;
			}
			set
			{
				myFinalRedDiamond_ = value;
			}
		}

		private int onlineCount_;

		public int OnlineCount
		{
			get
			{
				return onlineCount_;
			}
			set
			{
				onlineCount_ = value;
			}
		}

		/// <summary>
		/// Field 9, tag 74 = (9 &lt;&lt; 3) | 2, length-delimited.
		/// </summary>
		private string icon_ = "";

		public string Icon
		{
			get { return icon_; }
			set
			{
				icon_ = Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		/// <summary>
		/// Field 10, tag 82 = (10 &lt;&lt; 3) | 2.
		/// </summary>
		private string nickName_ = "";

		public string NickName
		{
			get { return nickName_; }
			set
			{
				nickName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (State != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(State);
			}
			// The list needs no emptiness check, because an empty RepeatedField writes nothing.
			// Its elements land between field 1 and field 3, which keeps the output in
			// field-number order.
			spaceWardData_.WriteTo(output, _repeated_spaceWardData_codec);
			if (MainPersonGold != 0L)
			{
				output.WriteRawTag(24);
				output.WriteInt64(MainPersonGold);
			}
			if (MainPersonRedDiamond != 0L)
			{
				output.WriteRawTag(32);
				output.WriteInt64(MainPersonRedDiamond);
			}
			if (WaitTime != 0)
			{
				output.WriteRawTag(40);
				output.WriteInt32(WaitTime);
			}
			if (MyFinalGold != 0L)
			{
				output.WriteRawTag(48);
				output.WriteInt64(MyFinalGold);
			}
			if (MyFinalRedDiamond != 0L)
			{
				output.WriteRawTag(56);
				output.WriteInt64(MyFinalRedDiamond);
			}
			if (OnlineCount != 0)
			{
				// Tag 64 is (8 << 3) | 0, meaning field 8, varint.
				output.WriteRawTag(64);
				output.WriteInt32(OnlineCount);
			}
			if (Icon.Length != 0)
			{
				output.WriteRawTag(74);
				output.WriteString(Icon);
			}
			if (NickName.Length != 0)
			{
				output.WriteRawTag(82);
				output.WriteString(NickName);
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
			if (ActorId != 0L)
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
			if (ActorId != 0L)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ActorId);
			}
			if (State != 0)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt32Size(State);
			}
			// For each element, this adds one tag byte, the length prefix and the element's own
			// size. An empty list adds 0.
			size += spaceWardData_.CalculateSize(_repeated_spaceWardData_codec);
			if (MainPersonGold != 0L)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt64Size(MainPersonGold);
			}
			if (MainPersonRedDiamond != 0L)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt64Size(MainPersonRedDiamond);
			}
			if (WaitTime != 0)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt32Size(WaitTime);
			}
			if (MyFinalGold != 0L)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt64Size(MyFinalGold);
			}
			if (MyFinalRedDiamond != 0L)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt64Size(MyFinalRedDiamond);
			}
			if (OnlineCount != 0)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeInt32Size(OnlineCount);
			}
			if (Icon.Length != 0)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeStringSize(Icon);
			}
			if (NickName.Length != 0)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeStringSize(NickName);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			state_ = 0;
			// Each old element is passed to MessagePool.Instance.Recycle before Clear runs. This
			// has to happen first, because once the list is cleared the references would be lost.
			for (int i = 0; i < spaceWardData_.Count; i++)
			{
				MessagePool.Instance.Recycle(spaceWardData_[i]);
			}
			spaceWardData_.Clear();
			mainPersonGold_ = 0L;
			mainPersonRedDiamond_ = 0L;
			waitTime_ = 0;
			myFinalGold_ = 0L;
			myFinalRedDiamond_ = 0L;
			onlineCount_ = 0;
			icon_ = "";
			nickName_ = "";
			rpcId_ = 0;
			error_ = 0;
			message_ = "";
			actorId_ = 0L;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					case 8:
						State = input.ReadInt32();
						break;
					case 18:
						// Each occurrence of tag 18 appends one element, so the elements keep
						// their wire order. Because the list was cleared above, it holds only
						// elements from this input.
						spaceWardData_.AddEntriesFrom(input, _repeated_spaceWardData_codec);
						break;
					case 24:
						MainPersonGold = input.ReadInt64();
						break;
					case 32:
						MainPersonRedDiamond = input.ReadInt64();
						break;
					case 40:
						WaitTime = input.ReadInt32();
						break;
					case 48:
						MyFinalGold = input.ReadInt64();
						break;
					case 56:
						MyFinalRedDiamond = input.ReadInt64();
						break;
					case 64:
						OnlineCount = input.ReadInt32();
						break;
					case 74:
						Icon = input.ReadString();
						break;
					case 82:
						NickName = input.ReadString();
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
					default:
						input.SkipLastField();
						break;
				}
			}
		}

		/// <summary>
		/// Like the other classes here, the parser fetches instances from MessagePool.
		/// </summary>
		static readonly Google.Protobuf.MessageParser<Actor_SpaceWarStateChange> _parser = new Google.Protobuf.MessageParser<Actor_SpaceWarStateChange>(() => (Actor_SpaceWarStateChange)MessagePool.Instance.Fetch(typeof(Actor_SpaceWarStateChange)));
	}
}
namespace ETHotfix
{
	/// <summary>
	/// Besides the shared fields 90 to 93, this class has two string fields: Name at field 1 and
	/// Account at field 2.
	/// </summary>
	[ETModel.MessageAttribute(17095)]
	public class Actor_AlipayDataSet : Google.Protobuf.IMessage, IActorMessage
	{
		private int rpcId_;

		public static Google.Protobuf.MessageParser<Actor_AlipayDataSet> Parser
		{
			get { return _parser; }
		}

		public int RpcId
		{
			get
			{
				return rpcId_;
			}
			set
			{
				rpcId_ = value;
			}
		}

		private int error_;

		public int Error
		{
			get
			{
				return error_;
			}
			set
			{
				error_ = value;
			}
		}

		private string message_ = "";

		public string Message
		{
			get { return message_; }
			set
			{
				message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		private long actorId_;

		public long ActorId
		{
			get
			{
				return actorId_;
			}
			set
			{
				actorId_ = value;
			}
		}

		/// <summary>
		/// Field 1, tag 10 = (1 &lt;&lt; 3) | 2. Like the other strings, it is kept non-null by
		/// CheckNotNull.
		/// </summary>
		private string name_ = "";

		public string Name
		{
			get { return name_; }
			set
			{
				name_ = Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		private string account_ = "";

		public string Account
		{
			get { return account_; }
			set
			{
				account_ = Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// An empty Name is not written, so after decoding an empty string and a missing one
			// look the same.
			if (Name.Length != 0)
			{
				output.WriteRawTag(10);
				output.WriteString(Name);
			}
			if (Account.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(Account);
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
			if (ActorId != 0L)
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
			if (ActorId != 0L)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ActorId);
			}
			if (Name.Length != 0)
			{
				// This branch counts the one-byte tag 10. A Name of "ab" adds 1 + 1 + 2 = 4.
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
			}
			if (Account.Length != 0)
			{
				size++;
				size += Google.Protobuf.CodedOutputStream.ComputeStringSize(Account);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			// Both strings go back to empty rather than null, which keeps Length safe to call in
			// WriteTo and CalculateSize.
			name_ = "";
			account_ = "";
			rpcId_ = 0;
			error_ = 0;
			message_ = "";
			actorId_ = 0L;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					case 10:
						Name = input.ReadString();
						break;
					case 18:
						Account = input.ReadString();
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
					default:
						input.SkipLastField();
						break;
				}
			}
		}

		/// <summary>
		/// Instances are drawn from MessagePool, as they are for every class in this file.
		/// </summary>
		static readonly Google.Protobuf.MessageParser<Actor_AlipayDataSet> _parser = new Google.Protobuf.MessageParser<Actor_AlipayDataSet>(() => (Actor_AlipayDataSet)MessagePool.Instance.Fetch(typeof(Actor_AlipayDataSet)));
	}
}

/*
 * Defines a protobuf message that carries a space-war entry snapshot: state, a list of
 * per-position records, two balances, a wait time, an online count, an icon and a nickname, plus
 * the shared RpcId, Error, Message and ActorId header fields. WriteTo and CalculateSize must skip
 * exactly the same zero or empty fields, or the size computed up front will not match the bytes
 * written. Parsing goes through Parser, which takes an instance from MessagePool. It then calls
 * MergeFrom, which clears every field before reading, so the result holds only what the input
 * carries.
 */
using ETModel;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace ETHotfix
{
	[Message(17088)]
	public class Actor_EnterSpaceWar : Google.Protobuf.IMessage, IActorMessage, IMessage
	{
		public static Google.Protobuf.MessageParser<Actor_EnterSpaceWar> Parser { get { return _parser; } }

		/// <summary>
		/// The factory takes instances from MessagePool instead of constructing them, and MergeFrom
		/// resets every field, so any values left on the instance are cleared before parsing.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<Actor_EnterSpaceWar> _parser = new Google.Protobuf.MessageParser<Actor_EnterSpaceWar>(() => { return (Actor_EnterSpaceWar)MessagePool.Instance.Fetch(typeof(Actor_EnterSpaceWar)); });

		/// <summary>
		/// Tag 18 is field 2 with wire type 2 (2 &lt;&lt; 3 | 2). It must equal the case 18 label
		/// in MergeFrom, or list entries are skipped as unknown fields.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<SpaceWardPostionData> _repeated_spaceWardData_codec = Google.Protobuf.FieldCodec.ForMessage(18, SpaceWardPostionData.Parser);
		public int RpcId { get; set; }
		public int Error { get; set; }
		private string message_ = "";
		public string Message
		{
			get { return message_; }
			set
			{
				// CheckNotNull throws on null, so the Length checks in WriteTo and CalculateSize
				// never meet a null string.
				message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}
		public long ActorId { get; set; }
		public int State { get; set; }
		private Google.Protobuf.Collections.RepeatedField<SpaceWardPostionData> spaceWardData_ = new Google.Protobuf.Collections.RepeatedField<SpaceWardPostionData>();
		public Google.Protobuf.Collections.RepeatedField<SpaceWardPostionData> SpaceWardData
		{
			get { return spaceWardData_; }
			set
			{
				spaceWardData_ = value;
			}
		}
		public long MainPersonGold { get; set; }
		public long MainPersonRedDiamond { get; set; }
		public int WaitTime { get; set; }
		public int OnlineCount { get; set; }
		private string icon_ = "";
		public string Icon
		{
			get { return icon_; }
			set
			{
				icon_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		private string nickName_ = "";
		public string NickName
		{
			get { return nickName_; }
			set
			{
				nickName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}


		/// <summary>
		/// Writes fields 1 to 8 first and then header fields 90 to 93. A zero number or an empty
		/// string is left out, and the reader restores it as 0 or "".
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (State != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(State);
			}
			// An empty list writes no bytes at all, not even a tag.
			this.spaceWardData_.WriteTo(output, _repeated_spaceWardData_codec);
			if (MainPersonGold != 0)
			{
				output.WriteRawTag(24);
				output.WriteInt64(MainPersonGold);
			}
			if (MainPersonRedDiamond != 0)
			{
				output.WriteRawTag(32);
				output.WriteInt64(MainPersonRedDiamond);
			}
			if (WaitTime != 0)
			{
				output.WriteRawTag(40);
				output.WriteInt32(WaitTime);
			}
			if (OnlineCount != 0)
			{
				output.WriteRawTag(48);
				output.WriteInt32(OnlineCount);
			}
			if (Icon.Length != 0)
			{
				output.WriteRawTag(58);
				output.WriteString(Icon);
			}
			if (NickName.Length != 0)
			{
				output.WriteRawTag(66);
				output.WriteString(NickName);
			}
			if (RpcId != 0)
			{
				// The two bytes are the varint form of tag 720, which is field 90 with wire type
				// 0. The low seven bits, 80, are written with the continuation bit as 208, and
				// then 720 >> 7 gives 5.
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
		/// Sums each field as tag bytes plus value bytes. For example, RpcId = 300 adds 2 + 2 = 4,
		/// and Error = -1 adds 2 + 10 = 12, because a negative int32 is always encoded in ten
		/// bytes.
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
			if (State != 0)
			{
				// Fields 1 to 15 need only a one-byte tag, which is why the body fields add 1 and
				// the header fields add 2.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(State);
			}
			size += this.spaceWardData_.CalculateSize(_repeated_spaceWardData_codec);
			if (MainPersonGold != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(MainPersonGold);
			}
			if (MainPersonRedDiamond != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(MainPersonRedDiamond);
			}
			if (WaitTime != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(WaitTime);
			}
			if (OnlineCount != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(OnlineCount);
			}
			if (Icon.Length != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Icon);
			}
			if (NickName.Length != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(NickName);
			}
			return size;
		}

		/// <summary>
		/// Unlike a standard protobuf merge, this first resets every field, so calling it twice
		/// keeps only the second input.
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			State = 0;
			// List entries go back to MessagePool before Clear drops them, since the parser
			// fetched them from the pool.
			for (int i = 0; i < this.spaceWardData_.Count; i++)
			{
				MessagePool.Instance.Recycle(this.spaceWardData_[i]);
			}
			spaceWardData_.Clear();
			MainPersonGold = 0;
			MainPersonRedDiamond = 0;
			WaitTime = 0;
			OnlineCount = 0;
			icon_ = "";
			nickName_ = "";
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
						// Unknown tags are skipped whole, so a sender with extra fields does not
						// break parsing.
						input.SkipLastField();
						break;

					case 8:
						{
							State = input.ReadInt32();
							break;
						}
					case 18:
						{
							this.spaceWardData_.AddEntriesFrom(input, _repeated_spaceWardData_codec);
							break;
						}
					case 24:
						{
							MainPersonGold = input.ReadInt64();
							break;
						}
					case 32:
						{
							MainPersonRedDiamond = input.ReadInt64();
							break;
						}
					case 40:
						{
							WaitTime = input.ReadInt32();
							break;
						}
					case 48:
						{
							OnlineCount = input.ReadInt32();
							break;
						}
					case 58:
						{
							Icon = input.ReadString();
							break;
						}
					case 66:
						{
							NickName = input.ReadString();
							break;
						}
					// Case labels hold the full tag value (field << 3 | wire type): 720, 728, 738
					// and 744 are fields 90, 91, 92 and 93.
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

/*
 * Converts one actor message between its fields and the protobuf wire format, writing and reading
 * each field by hand. The message holds a user id, an integer type, and a position and rotation as
 * three floats, plus four header fields: rpc id, error, message text and actor id. WriteTo emits
 * only non-default fields, each after a fixed tag, and CalculateSize must give exactly the byte
 * count WriteTo produces. MergeFrom reads the same tags back into an instance that the static
 * Parser takes from MessagePool.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Compatibility;
using Google.Protobuf.Reflection;
using System.Collections.Concurrent;
using ETModel;
namespace ETHotfix
{
	[ETModel.Message(17101)]
	public class Actor_AyncLocation : Google.Protobuf.IMessage, IActorMessage
	{
		/// <summary>
		/// The four header fields use field numbers 90 to 93, and the payload fields use 1 to 5.
		/// Every field defaults to zero or an empty string, and a field holding its default is
		/// never written.
		/// </summary>
		private int rpcId_;
		private int error_;
		private string message_ = "";
		private long actorId_;
		private long userId_;
		private int ayncType_;
		private float locationX_;
		private float locationY_;
		private float rotation_;

		public int RpcId { get { return this.rpcId_; } set { this.rpcId_ = value; } }

		public int Error { get { return this.error_; } set { this.error_ = value; } }

		public string Message { get { return this.message_; } set { this.message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

		public long ActorId { get { return this.actorId_; } set { this.actorId_ = value; } }
		public static MessageParser<Actor_AyncLocation> Parser { get { return _parser; } }
		public long UserId { get { return this.userId_; } set { this.userId_ = value; } }
		public int AyncType { get { return this.ayncType_; } set { this.ayncType_ = value; } }
		public float LocationX { get { return this.locationX_; } set { this.locationX_ = value; } }
		public float LocationY { get { return this.locationY_; } set { this.locationY_ = value; } }

		public float Rotation { get { return this.rotation_; } set { this.rotation_ = value; } }

		public void WriteTo(CodedOutputStream output)
		{
			// Each tag byte is (field number << 3) | wire type. 8 and 16 are fields 1 and 2 as
			// varints. 29, 37 and 45 are fields 3, 4 and 5 with wire type 5, a fixed 32-bit value.
			if (this.UserId != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(this.UserId);
			}
			if (this.AyncType != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(this.AyncType);
			}
			if (this.LocationX != 0f)
			{
				output.WriteRawTag(29);
				output.WriteFloat(this.LocationX);
			}
			if (this.LocationY!= 0f)
			{
				output.WriteRawTag(37);
				output.WriteFloat(this.LocationY);
			}
			if (this.Rotation != 0f)
			{
				output.WriteRawTag(45);
				output.WriteFloat(this.Rotation);
			}
			if (this.RpcId != 0)
			{
				// Field 90 with wire type 0 gives tag 720, which needs two varint bytes. 720 &
				// 0x7F = 80, plus the continuation bit 128 gives 208, and 720 >> 7 = 5.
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
			// The order differs from WriteTo, but the total is the same. For example, RpcId = 1
			// adds 2 tag bytes + 1 value byte = 3, while any negative Int32 takes 10 value bytes.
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
				size += 1 + CodedOutputStream.ComputeInt64Size(this.UserId);
			}
			if (this.AyncType != 0)
			{
				size += 1 + CodedOutputStream.ComputeInt32Size(this.AyncType);
			}
			if (this.LocationX != 0f)
			{
				size += 5;
			}
			if (this.LocationY != 0f)
			{
				size += 5;
			}
			if (this.Rotation != 0f)
			{
				size += 5;
			}
			return size;
		}

		public void MergeFrom(CodedInputStream input)
		{
			// Every field is reset before reading, so a pooled instance keeps no values from an
			// earlier use.
			this.userId_ = 0L;
			this.ayncType_ = 0;
			this.locationX_ = 0f;
			this.locationY_ = 0f;
			this.rotation_ = 0f;
			this.rpcId_ = 0;
			this.error_ = 0;
			this.message_ = "";
			this.actorId_ = 0L;
			uint tag;
			while ((tag = input.ReadTag()) != 0u)
			{
				// Any tag matched by neither branch reaches SkipLastField, which discards that
				// field's data and keeps reading.
				if (tag <= 37u)
				{
					if (tag != 8u)
					{
						if (tag != 16u)
						{
							if (tag != 29u)
							{
								if (tag == 37u)
								{
									this.LocationY = input.ReadFloat();
									continue;
								}
							}
							else
							{
								this.LocationX = input.ReadFloat();
								continue;
							}
						}
						else
						{
							this.AyncType = input.ReadInt32();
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
					if (tag != 45u)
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
					else
					{
						this.Rotation = input.ReadFloat();
						continue;
					}
				}
				input.SkipLastField();
			}
		}
		private static readonly MessageParser<Actor_AyncLocation> _parser = new MessageParser<Actor_AyncLocation>(() => (Actor_AyncLocation)MessagePool.Instance.Fetch(typeof(Actor_AyncLocation)));
	}
}

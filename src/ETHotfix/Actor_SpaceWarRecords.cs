/*
 * Converts an actor message holding a refresh type and a list of record strings, plus the header
 * fields rpc id, error, message and actor id, to and from protobuf wire format. The string list is
 * written, sized and read through one codec for field 2, and the scalars are handled inline.
 * MergeFrom resets everything first and then appends entries as their tags arrive. Parser draws
 * instances from MessagePool.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Compatibility;
using Google.Protobuf.Reflection;
using System.Collections.Concurrent;
using ETModel;
namespace ETHotfix
{
	[ETModel.Message(17097)]
	public class Actor_SpaceWarRecords : Google.Protobuf.IMessage, IActorMessage
	{
		private int rpcId_;
		private int error_;
		private string message_ = "";
		private long actorId_;
		private int refreshType_;
		private RepeatedField<string> records_ = new RepeatedField<string>();

		public int RpcId { get { return this.rpcId_; } set { this.rpcId_ = value; } }

		public int Error { get { return this.error_; } set { this.error_ = value; } }

		public string Message { get { return this.message_; } set { this.message_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

		public long ActorId { get { return this.actorId_; } set { this.actorId_ = value; } }
		public static MessageParser<Actor_SpaceWarRecords> Parser { get { return _parser; } }
		public int RefreshType { get { return this.refreshType_; } set { this.refreshType_ = value; } }
	
		public RepeatedField<string> Records { get { return this.records_; } set { this.records_ = value; } }
	


		public void WriteTo(CodedOutputStream output)
		{
			if (this.RefreshType != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(this.RefreshType);
			}
			// Each string in the list is written as its own tag-18 entry with a length prefix,
			// including empty strings. An empty list adds no bytes.
			this.records_.WriteTo(output, _repeated_records_codec);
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
			// The list's bytes are added last, computed by the same codec WriteTo uses, so the two
			// stay consistent.
			return size + this.records_.CalculateSize(_repeated_records_codec);
		}


		public void MergeFrom(CodedInputStream input)
		{
			this.refreshType_ = 0;
			// The strings are only cleared, not recycled, because they are plain strings rather
			// than pooled messages.
			this.records_.Clear();
			this.rpcId_ = 0;
			this.error_ = 0;
			this.message_ = "";
			this.actorId_ = 0L;
			uint tag;
			while ((tag = input.ReadTag()) != 0u)
			{
				// Tags 8 (RefreshType) and 18 (records) form the low group, and larger tags are
				// compared with the two-byte header tags. Anything else is skipped.
				if (tag <= 18u)
				{
					if (tag != 8u)
					{
						if (tag == 18u)
						{
							this.records_.AddEntriesFrom(input, _repeated_records_codec);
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


		private static readonly MessageParser<Actor_SpaceWarRecords> _parser = new MessageParser<Actor_SpaceWarRecords>(() => (Actor_SpaceWarRecords)MessagePool.Instance.Fetch(typeof(Actor_SpaceWarRecords)));

		/// <summary>
		/// Tag 18 is field 2 with wire type 2 (length-delimited).
		/// </summary>
		private static readonly FieldCodec<string> _repeated_records_codec = FieldCodec.ForString(18u);
	}
}

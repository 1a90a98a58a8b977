/*
 * Converts a small message of two strings, a name and a head URL, to and from protobuf wire
 * format. Unlike the actor messages it has no header fields and does not implement IActorMessage.
 * MergeFrom clears both strings, reads tags 10 and 18, and skips any other tag.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Compatibility;
using Google.Protobuf.Reflection;
using System.Collections.Concurrent;

namespace ETHotfix
{
	[ETModel.Message(17098)]
	public class SpaceWarStander : Google.Protobuf.IMessage
	{
		private string name_ = "";
		private string headUrl_ = "";

		public static MessageParser<SpaceWarStander> Parser { get { return _parser; } }

		public string Name { get { return this.name_; } set { this.name_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

		public string HeadUrl { get { return this.headUrl_; } set { this.headUrl_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

		public void WriteTo(CodedOutputStream output)
		{
			// Tags 10 and 18 are fields 1 and 2 with wire type 2, each written as a length
			// followed by the UTF-8 bytes. Empty strings are omitted, and CalculateSize counts the
			// same two cases.
			if (this.Name.Length != 0)
			{
				output.WriteRawTag(10);
				output.WriteString(this.Name);
			}
			if (this.HeadUrl.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(this.HeadUrl);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (this.Name.Length != 0)
			{
				size += 1 + CodedOutputStream.ComputeStringSize(this.Name);
			}
			if (this.HeadUrl.Length != 0)
			{
				size += 1 + CodedOutputStream.ComputeStringSize(this.HeadUrl);
			}
			return size;
		}

		public void MergeFrom(CodedInputStream input)
		{
			this.name_ = "";
			this.headUrl_ = "";
			uint tag;
			while ((tag = input.ReadTag()) != 0u)
			{
				if (tag != 10u)
				{
					if (tag != 18u)
					{
						input.SkipLastField();
					}
					else
					{
						this.HeadUrl = input.ReadString();
					}
				}
				else
				{
					this.Name = input.ReadString();
				}
			}
		}

		private static readonly MessageParser<SpaceWarStander> _parser = new MessageParser<SpaceWarStander>(() => (SpaceWarStander)MessagePool.Instance.Fetch(typeof(SpaceWarStander)));
	}
}

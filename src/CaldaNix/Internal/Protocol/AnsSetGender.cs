/*
 * Answers a gender update with nothing but the header, serialized after a big-endian message ID
 * unless the message is marked as a sub-message.
 */
using System.IO;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;


namespace CaldaNix.Internal.Protocol
{
public sealed class AnsSetGender : IMessage
{
	public const int nMsgID = 124621098;

	/// <summary>
	/// This is the only field, so the message body is exactly the serialized header.
	/// </summary>
	public AnsHeader header = new AnsHeader();

	private bool bSubMessageFlag;

	public AnsSetGender()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "AnsSetGender";
	}

	/// <summary>
	/// The result is the header length, plus the ID length when this is not a sub-message.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
		if (this.bSubMessageFlag == false)
			length += Serializer.GetIntLength(nMsgID);

		// AnsHeader header
		length += Serializer.GetMessageLength(header);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		// AnsHeader header
		Serializer.SaveMessage(stream, header);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch throws XDRException, so a stream holding another message type is never
			// read into this one.
			if (AnsSetGender.nMsgID != nMsgID)
				throw new XDRException("AnsSetGender.Load() - Invalid message identifier");
		}

		// AnsHeader header
		Serializer.LoadMessage(stream, header);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}

} // namespace CaldaNix.Internal.Protocol

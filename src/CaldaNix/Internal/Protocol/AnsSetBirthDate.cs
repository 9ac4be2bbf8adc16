/*
 * Answers a birth-date update with the header and an int age, serialized after a big-endian
 * message ID unless the message is a sub-message.
 */
using System.IO;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;


namespace CaldaNix.Internal.Protocol
{
public sealed class AnsSetBirthDate : IMessage
{
	public const int nMsgID = 4866938;

	public AnsHeader header = new AnsHeader();
	/// <summary>
	/// The age returned after the header; Load overwrites it from the stream.
	/// </summary>
	public int age = 0;

	private bool bSubMessageFlag;

	public AnsSetBirthDate()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "AnsSetBirthDate";
	}

	/// <summary>
	/// The total is the ID length (when not a sub-message), plus the header length, plus the int
	/// length for age.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
		if (this.bSubMessageFlag == false)
			length += Serializer.GetIntLength(nMsgID);

		// AnsHeader header
		length += Serializer.GetMessageLength(header);
		// int age
		length += Serializer.GetIntLength(age);

		return length;
	}

	/// <summary>
	/// The header is written before the age, and Load reads them in that same order.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		// AnsHeader header
		Serializer.SaveMessage(stream, header);
		// int age
		Serializer.SaveInt(stream, age);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws XDRException before the header or the age is read.
			if (AnsSetBirthDate.nMsgID != nMsgID)
				throw new XDRException("AnsSetBirthDate.Load() - Invalid message identifier");
		}

		// AnsHeader header
		Serializer.LoadMessage(stream, header);
		// int age
		age = Serializer.LoadInt(stream);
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

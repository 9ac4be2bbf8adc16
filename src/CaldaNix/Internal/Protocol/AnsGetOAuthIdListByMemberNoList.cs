/*
 * Carries the reply that maps member numbers to OAuth IDs and serializes it to a binary stream and
 * back. After an optional big-endian message ID and the header, it writes a count-prefixed list of
 * longs and then a count-prefixed run of long/string pairs. GetLength, Save and Load handle the
 * fields in the same order, so they must be edited together. Load empties both collections before
 * filling them.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;


namespace CaldaNix.Internal.Protocol
{

public sealed class AnsGetOAuthIdListByMemberNoList : IMessage
{
	public const int nMsgID = 268027850;

	public AnsHeader header = new AnsHeader();
	public List<long> memberNoList = new List<long>();
	/// <summary>
	/// This map is filled on its own in Load; nothing checks that its keys appear in memberNoList.
	/// </summary>
	public Dictionary<long, string> oauthIdMap = new Dictionary<long, string>();

	private bool bSubMessageFlag;

	public AnsGetOAuthIdListByMemberNoList()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "AnsGetOAuthIdListByMemberNoList";
	}

	public override int GetLength()
	{
		int length = 0;
		if (this.bSubMessageFlag == false)
			length += Serializer.GetIntLength(nMsgID);

		// AnsHeader header
		length += Serializer.GetMessageLength(header);
		// List<long> memberNoList
		length += 4;
		// The list costs its 4-byte count plus one GetLongLength per number, so three numbers add
		// the count plus three long lengths.
		foreach (long element in memberNoList)
			length += Serializer.GetLongLength(element);
		// Dictionary<long, string> oauthIdMap
		length += 4;
		foreach (KeyValuePair<long, string> element in oauthIdMap)
		{
			length += Serializer.GetLongLength(element.Key);
			length += Serializer.GetStringLength(element.Value, "utf-8");
		}

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		// AnsHeader header
		Serializer.SaveMessage(stream, header);
		// List<long> memberNoList
		stream.Write(IPAddress.HostToNetworkOrder((int)memberNoList.Count));
		foreach (long element in memberNoList)
			Serializer.SaveLong(stream, element);
		// Dictionary<long, string> oauthIdMap
		stream.Write(IPAddress.HostToNetworkOrder((int)oauthIdMap.Count));
		// Each pair is written key first (long) and then value (UTF-8 string), the same order Load
		// reads them in.
		foreach (KeyValuePair<long, string> element in oauthIdMap)
		{
			Serializer.SaveLong(stream, element.Key);
			Serializer.SaveString(stream, element.Value, "utf-8");
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (AnsGetOAuthIdListByMemberNoList.nMsgID != nMsgID)
				throw new XDRException("AnsGetOAuthIdListByMemberNoList.Load() - Invalid message identifier");
		}

		// AnsHeader header
		Serializer.LoadMessage(stream, header);
		// List<long> memberNoList
		memberNoList.Clear();
		// The count is converted from network order before it is used; zero or a negative count
		// reads no elements.
		int memberNoListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < memberNoListCount; i++) {
			long element = Serializer.LoadLong(stream);
			memberNoList.Add(element);
		}
		// Dictionary<long, string> oauthIdMap
		oauthIdMap.Clear();
		int oauthIdMapCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < oauthIdMapCount; i++) {
			long elementKey = Serializer.LoadLong(stream);
			string elementValue = Serializer.LoadString(stream, "utf-8");
			// Dictionary.Add throws if the stream repeats a member number, so loading fails at
			// that pair.
			oauthIdMap.Add(elementKey, elementValue);
		}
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

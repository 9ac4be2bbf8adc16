/*
 * Holds the reply that maps OAuth IDs to member numbers and converts it to and from a binary
 * stream. The wire layout is an optional network-order message ID, the header, a count-prefixed
 * list of UTF-8 strings, and then a count-prefixed run of string/long pairs. GetLength predicts
 * the byte count Save will produce, and Load reads the same fields back in the same order. Any
 * change to one of these three methods needs the matching change in the other two.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;


namespace CaldaNix.Internal.Protocol
{

public sealed class AnsGetMemberNoListByOauthIdList : IMessage
{
	public const int nMsgID = 161637274;

	public AnsHeader header = new AnsHeader();
	public List<string> oauthIdList = new List<string>();
	public Dictionary<string, long> memberNoMap = new Dictionary<string, long>();

	/// <summary>
	/// Marks the message as embedded in another one; while it is true, no message ID is sized,
	/// written or checked.
	/// </summary>
	private bool bSubMessageFlag;

	public AnsGetMemberNoListByOauthIdList()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "AnsGetMemberNoListByOauthIdList";
	}

	public override int GetLength()
	{
		int length = 0;
		// The ID is counted only when this is not a sub-message, mirroring Save and Load; counting
		// it anyway would overstate the size by the ID's length.
		if (this.bSubMessageFlag == false)
			length += Serializer.GetIntLength(nMsgID);

		// AnsHeader header
		length += Serializer.GetMessageLength(header);
		// List<string> oauthIdList
		length += 4;
		// Each string is sized by Serializer for UTF-8, after the 4-byte count added on the line
		// before.
		foreach (string element in oauthIdList)
			length += Serializer.GetStringLength(element, "utf-8");
		// Dictionary<string, long> memberNoMap
		length += 4;
		foreach (KeyValuePair<string, long> element in memberNoMap)
		{
			length += Serializer.GetStringLength(element.Key, "utf-8");
			length += Serializer.GetLongLength(element.Value);
		}

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		// AnsHeader header
		Serializer.SaveMessage(stream, header);
		// List<string> oauthIdList
		stream.Write(IPAddress.HostToNetworkOrder((int)oauthIdList.Count));
		foreach (string element in oauthIdList)
			Serializer.SaveString(stream, element, "utf-8");
		// Dictionary<string, long> memberNoMap
		stream.Write(IPAddress.HostToNetworkOrder((int)memberNoMap.Count));
		// The count goes out as a network-order int32 ahead of the pairs, so the reader knows how
		// many key/value reads to make.
		foreach (KeyValuePair<string, long> element in memberNoMap)
		{
			Serializer.SaveString(stream, element.Key, "utf-8");
			Serializer.SaveLong(stream, element.Value);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (AnsGetMemberNoListByOauthIdList.nMsgID != nMsgID)
				throw new XDRException("AnsGetMemberNoListByOauthIdList.Load() - Invalid message identifier");
		}

		// AnsHeader header
		Serializer.LoadMessage(stream, header);
		// List<string> oauthIdList
		oauthIdList.Clear();
		// A count of zero or a negative count makes the loop below run no times, which leaves the
		// list empty.
		int oauthIdListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < oauthIdListCount; i++) {
			string element = Serializer.LoadString(stream, "utf-8");
			oauthIdList.Add(element);
		}
		// Dictionary<string, long> memberNoMap
		memberNoMap.Clear();
		int memberNoMapCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < memberNoMapCount; i++) {
			string elementKey = Serializer.LoadString(stream, "utf-8");
			long elementValue = Serializer.LoadLong(stream);
			// A repeated key makes Dictionary.Add throw, and the list and header loaded before
			// that point stay as they are.
			memberNoMap.Add(elementKey, elementValue);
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

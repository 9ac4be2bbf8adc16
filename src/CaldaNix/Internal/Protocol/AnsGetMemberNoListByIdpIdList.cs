/*
 * Carries the answer to a lookup that pairs identity-provider IDs with member numbers, and moves
 * it between an object and a binary stream. GetLength, Save and Load all walk one sequence: an
 * optional big-endian message ID, the header, the ID list as a count followed by UTF-8 strings,
 * and then the map as a count followed by key/value pairs. The three methods must stay in step,
 * because a field added or moved in one but not the others shifts every later byte. The
 * sub-message flag decides whether the ID is counted, written and expected.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;


namespace CaldaNix.Internal.Protocol
{

public sealed class AnsGetMemberNoListByIdpIdList : IMessage
{
	public const int nMsgID = 139620106;

	public AnsHeader header = new AnsHeader();
	public List<string> idpIdList = new List<string>();
	public Dictionary<string, long> memberNoMap = new Dictionary<string, long>();

	/// <summary>
	/// When true, the leading message ID is skipped by GetLength, Save and Load alike, so the
	/// writer and the reader must set the flag the same way.
	/// </summary>
	private bool bSubMessageFlag;

	public AnsGetMemberNoListByIdpIdList()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "AnsGetMemberNoListByIdpIdList";
	}

	public override int GetLength()
	{
		int length = 0;
		if (this.bSubMessageFlag == false)
			length += Serializer.GetIntLength(nMsgID);

		// AnsHeader header
		length += Serializer.GetMessageLength(header);
		// List<string> idpIdList
		length += 4;
		// The 4 bytes added just before this loop cover the list's count prefix; with both
		// collections empty, the total is the ID length plus the header length plus 8 bytes.
		foreach (string element in idpIdList)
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
		// List<string> idpIdList
		stream.Write(IPAddress.HostToNetworkOrder((int)idpIdList.Count));
		foreach (string element in idpIdList)
			Serializer.SaveString(stream, element, "utf-8");
		// Dictionary<string, long> memberNoMap
		stream.Write(IPAddress.HostToNetworkOrder((int)memberNoMap.Count));
		// Pairs go out in the dictionary's enumeration order, each key followed directly by its
		// value, which is the order Load reads them back.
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
			// A different leading ID means the stream holds another message type, and XDRException
			// is thrown before any field is changed.
			if (AnsGetMemberNoListByIdpIdList.nMsgID != nMsgID)
				throw new XDRException("AnsGetMemberNoListByIdpIdList.Load() - Invalid message identifier");
		}

		// AnsHeader header
		Serializer.LoadMessage(stream, header);
		// List<string> idpIdList
		idpIdList.Clear();
		int idpIdListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < idpIdListCount; i++) {
			string element = Serializer.LoadString(stream, "utf-8");
			idpIdList.Add(element);
		}
		// Dictionary<string, long> memberNoMap
		memberNoMap.Clear();
		int memberNoMapCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < memberNoMapCount; i++) {
			string elementKey = Serializer.LoadString(stream, "utf-8");
			long elementValue = Serializer.LoadLong(stream);
			// Dictionary.Add throws on a duplicate key, so a stream that repeats a key stops
			// partway, after the header and the list have already been replaced.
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

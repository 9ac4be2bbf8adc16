/*
 * Carries a detailed profile reply and turns it into a binary stream and back. The fields are the
 * header, a nested profile, a nickname-changed flag, today word, gender and age with their expose
 * flags, an admin game number, a phone number, three lists and a trailing game-user-data string.
 * GetLength, Save and Load each handle these in one fixed order. Nested messages are passed to
 * Serializer's message routines, and each list is written as a network-order int32 count followed
 * by its elements. The message ID leads the stream only when the instance is not a sub-message.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;


namespace CaldaNix.Internal.Protocol
{

public sealed class AnsGetProfileDetail : IMessage
{
	public const int nMsgID = 140591610;

	/// <summary>
	/// The header and the profile are created here and Load fills them in place, so Load never
	/// swaps in new instances.
	/// </summary>
	public AnsHeader header = new AnsHeader();
	public Profile profile = new Profile();
	public bool nicknameChanged = false;
	public string todayWord = null;
	/// <summary>
	/// The expose flags are serialized separately from their values: Save writes gender and age
	/// whatever exposeGender and exposeAge hold.
	/// </summary>
	public bool exposeGender = false;
	public string gender = null;
	public bool exposeAge = false;
	/// <summary>
	/// Being sbyte, age ranges from -128 to 127 and goes through the sbyte size, save and load
	/// routines.
	/// </summary>
	public sbyte age = 0;
	public int adminGameNo = 0;
	public string phoneNo = null;
	public List<IdpInfo> idpInfoList = new List<IdpInfo>();
	public List<PunishInfo> punishInfoList = new List<PunishInfo>();
	public List<int> playedGameNoList = new List<int>();
	public string gameUserData = null;

	private bool bSubMessageFlag;

	public AnsGetProfileDetail()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "AnsGetProfileDetail";
	}

	/// <summary>
	/// Each list adds 4 bytes for its count plus its elements' sizes, so three empty lists add 12
	/// bytes on top of the scalar and nested fields.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
		if (this.bSubMessageFlag == false)
			length += Serializer.GetIntLength(nMsgID);

		// AnsHeader header
		length += Serializer.GetMessageLength(header);
		// Profile profile
		length += Serializer.GetMessageLength(profile);
		// bool nicknameChanged
		length += Serializer.GetBooleanLength(nicknameChanged);
		// string todayWord
		length += Serializer.GetStringLength(todayWord, "utf-8");
		// bool exposeGender
		length += Serializer.GetBooleanLength(exposeGender);
		// string gender
		length += Serializer.GetStringLength(gender, "utf-8");
		// bool exposeAge
		length += Serializer.GetBooleanLength(exposeAge);
		// sbyte age
		length += Serializer.GetSByteLength(age);
		// int adminGameNo
		length += Serializer.GetIntLength(adminGameNo);
		// string phoneNo
		length += Serializer.GetStringLength(phoneNo, "utf-8");
		// List<IdpInfo> idpInfoList
		length += 4;
		foreach (IdpInfo element in idpInfoList)
			length += Serializer.GetMessageLength(element);
		// List<PunishInfo> punishInfoList
		length += 4;
		foreach (PunishInfo element in punishInfoList)
			length += Serializer.GetMessageLength(element);
		// List<int> playedGameNoList
		length += 4;
		foreach (int element in playedGameNoList)
			length += Serializer.GetIntLength(element);
		// string gameUserData
		length += Serializer.GetStringLength(gameUserData, "utf-8");

		return length;
	}

	/// <summary>
	/// The order of fields here sets the wire layout; Load reads the same order, so a new field
	/// means editing GetLength, Save and Load together.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		// AnsHeader header
		Serializer.SaveMessage(stream, header);
		// Profile profile
		Serializer.SaveMessage(stream, profile);
		// bool nicknameChanged
		Serializer.SaveBoolean(stream, nicknameChanged);
		// string todayWord
		Serializer.SaveString(stream, todayWord, "utf-8");
		// bool exposeGender
		Serializer.SaveBoolean(stream, exposeGender);
		// string gender
		Serializer.SaveString(stream, gender, "utf-8");
		// bool exposeAge
		Serializer.SaveBoolean(stream, exposeAge);
		// sbyte age
		Serializer.SaveSByte(stream, age);
		// int adminGameNo
		Serializer.SaveInt(stream, adminGameNo);
		// string phoneNo
		Serializer.SaveString(stream, phoneNo, "utf-8");
		// List<IdpInfo> idpInfoList
		stream.Write(IPAddress.HostToNetworkOrder((int)idpInfoList.Count));
		// Elements are enumerated as IMessage so that one SaveMessage call serializes both IdpInfo
		// and PunishInfo entries.
		foreach (IMessage element in idpInfoList)
			Serializer.SaveMessage(stream, element);
		// List<PunishInfo> punishInfoList
		stream.Write(IPAddress.HostToNetworkOrder((int)punishInfoList.Count));
		foreach (IMessage element in punishInfoList)
			Serializer.SaveMessage(stream, element);
		// List<int> playedGameNoList
		stream.Write(IPAddress.HostToNetworkOrder((int)playedGameNoList.Count));
		foreach (int element in playedGameNoList)
			Serializer.SaveInt(stream, element);
		// string gameUserData
		Serializer.SaveString(stream, gameUserData, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws XDRException before the header, the profile or any other
			// field is read.
			if (AnsGetProfileDetail.nMsgID != nMsgID)
				throw new XDRException("AnsGetProfileDetail.Load() - Invalid message identifier");
		}

		// AnsHeader header
		Serializer.LoadMessage(stream, header);
		// Profile profile
		Serializer.LoadMessage(stream, profile);
		// bool nicknameChanged
		nicknameChanged = Serializer.LoadBoolean(stream);
		// string todayWord
		todayWord = Serializer.LoadString(stream, "utf-8");
		// bool exposeGender
		exposeGender = Serializer.LoadBoolean(stream);
		// string gender
		gender = Serializer.LoadString(stream, "utf-8");
		// bool exposeAge
		exposeAge = Serializer.LoadBoolean(stream);
		// sbyte age
		age = Serializer.LoadSByte(stream);
		// int adminGameNo
		adminGameNo = Serializer.LoadInt(stream);
		// string phoneNo
		phoneNo = Serializer.LoadString(stream, "utf-8");
		// List<IdpInfo> idpInfoList
		idpInfoList.Clear();
		// Each list is cleared first, so loading into a reused instance replaces its contents
		// instead of appending to them.
		int idpInfoListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < idpInfoListCount; i++) {
			// A fresh IdpInfo is made for every element, so each list entry is its own object
			// filled by LoadMessage.
			IdpInfo element = new IdpInfo();
			Serializer.LoadMessage(stream, element);
			idpInfoList.Add(element);
		}
		// List<PunishInfo> punishInfoList
		punishInfoList.Clear();
		int punishInfoListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < punishInfoListCount; i++) {
			PunishInfo element = new PunishInfo();
			Serializer.LoadMessage(stream, element);
			punishInfoList.Add(element);
		}
		// List<int> playedGameNoList
		playedGameNoList.Clear();
		int playedGameNoListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < playedGameNoListCount; i++) {
			int element = Serializer.LoadInt(stream);
			playedGameNoList.Add(element);
		}
		// string gameUserData
		gameUserData = Serializer.LoadString(stream, "utf-8");
	}

	/// <summary>
	/// Setting this to true drops the leading ID from GetLength, Save and Load, so it has to be set
	/// before any of them is called.
	/// </summary>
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

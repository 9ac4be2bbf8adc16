/*
 * Holds the member details nested in the manual OAuth sign-in reply and reads or writes them in a
 * binary format. The layout is the optional message ID, a 64-bit memberNo, six UTF-8 strings, the
 * additionalData map, then idType and token. The map is written as a four-byte big-endian count,
 * followed by each key and value as UTF-8 strings. GetLength, Save and Load must keep this order,
 * and both sides must set the sub-message flag the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;

namespace CaldaNix.Internal.Protocol {
	/// <summary>
	/// Protocol.def -> 수동 로그인 OAuth 응답 메시지의 회원 정보
	/// </summary>
	public sealed class LoginAnsMemberData : IMessage
	{
		private bool bSubMessageFlag;

		public const int nMsgID = 151583994;

		/// <summary>
		/// "" - 회원번호
		/// </summary>
		public long memberNo;

		/// <summary>
		/// "" - 생년월일　(ex:YYYY-MM-DED)
		/// </summary>
		public string birth;

		/// <summary>
		/// "" - OAuth 공급자
		/// </summary>
		public string oAuthProvider;

		/// <summary>
		/// "" - OAuth 사용자 ID
		/// </summary>
		public string oAuthUserID;

		/// <summary>
		/// "" - OAuth 닉네임
		/// </summary>
		public string oAuthUserNickName;

		/// <summary>
		/// "" - 사용자 프로필 이미지 경로 (Neo 방식)
		/// </summary>
		public string photoURL;

		/// <summary>
		/// "" - 사용자 프로필 이미지 경로 (Neo 방식, 매우 작은 이미지)
		/// </summary>
		public string thumbnailURL;

		/// <summary>
		/// [Map] - 부가정보
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> additionalData = new System.Collections.Generic.Dictionary<string, string>();

		/// <summary>
		/// "" - ID 타입
		/// </summary>
		public string idType;

		/// <summary>
		/// "" - OAuth 인증키
		/// </summary>
		public string token;


		public LoginAnsMemberData()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return LoginAnsMemberData.nMsgID;
		}

		public override string GetName()
		{
			return "LoginAnsMemberData";
		}

		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}

			nLength += Serializer.GetLongLength(memberNo);
			nLength += Serializer.GetStringLength(birth, "utf-8");
			nLength += Serializer.GetStringLength(oAuthProvider, "utf-8");
			nLength += Serializer.GetStringLength(oAuthUserID, "utf-8");
			nLength += Serializer.GetStringLength(oAuthUserNickName, "utf-8");
			nLength += Serializer.GetStringLength(photoURL, "utf-8");
			nLength += Serializer.GetStringLength(thumbnailURL, "utf-8");
			// Four bytes for the map count, then each entry adds the lengths of its key and value
			// strings. For example, an empty map adds only 4, and a map with one entry adds 4 plus
			// the lengths of its two strings.
			nLength += 4;
			// The total doesn't depend on entry order, but Save's output does. Dictionary doesn't
			// guarantee an enumeration order, so two maps with the same entries may encode to
			// different bytes.
			foreach (KeyValuePair<string, string> kvPair in additionalData)
			{
				nLength += Serializer.GetStringLength(kvPair.Key, "utf-8");
				nLength += Serializer.GetStringLength(kvPair.Value, "utf-8");
			}
			nLength += Serializer.GetStringLength(idType, "utf-8");
			nLength += Serializer.GetStringLength(token, "utf-8");
			return nLength;
		}

		public override void Save(System.IO.BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveLong(stream, memberNo);
			Serializer.SaveString(stream, birth, "utf-8");
			Serializer.SaveString(stream, oAuthProvider, "utf-8");
			Serializer.SaveString(stream, oAuthUserID, "utf-8");
			Serializer.SaveString(stream, oAuthUserNickName, "utf-8");
			Serializer.SaveString(stream, photoURL, "utf-8");
			Serializer.SaveString(stream, thumbnailURL, "utf-8");
			// The count comes from the dictionary itself, so it always equals the number of
			// key/value pairs the loop below writes.
			stream.Write(IPAddress.HostToNetworkOrder(additionalData.Count));
			foreach (KeyValuePair<string, string> kvPair in additionalData)
			{
				KeyValuePair<string, string> mapElement = kvPair;
				Serializer.SaveString(stream, mapElement.Key, "utf-8");
				Serializer.SaveString(stream, mapElement.Value, "utf-8");
			}
			Serializer.SaveString(stream, idType, "utf-8");
			Serializer.SaveString(stream, token, "utf-8");
		}

		public override void Load(System.IO.BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nFakeMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (LoginAnsMemberData.nMsgID != nFakeMsgId)
				{
					throw new XDRException("LoginAnsMemberData.Load() - Invalid message identifier");
				}
			}

			memberNo = Serializer.LoadLong(stream);
			birth = Serializer.LoadString(stream, "utf-8");
			oAuthProvider = Serializer.LoadString(stream, "utf-8");
			oAuthUserID = Serializer.LoadString(stream, "utf-8");
			oAuthUserNickName = Serializer.LoadString(stream, "utf-8");
			photoURL = Serializer.LoadString(stream, "utf-8");
			thumbnailURL = Serializer.LoadString(stream, "utf-8");
			// Cleared so that a reused object holds only the entries read from this stream.
			additionalData.Clear();
			for (int additionalDataCount = IPAddress.NetworkToHostOrder(stream.ReadInt32()), vkey = 0; vkey < additionalDataCount; vkey++)
			{
				string key;
				key = Serializer.LoadString(stream, "utf-8");
				string mapValue;
				mapValue = Serializer.LoadString(stream, "utf-8");
				// Dictionary.Add throws ArgumentException on a duplicate key. A stream with a
				// repeated key therefore stops Load here, after memberNo and the six strings have
				// already been replaced.
				additionalData.Add(key, mapValue);
			}
			idType = Serializer.LoadString(stream, "utf-8");
			token = Serializer.LoadString(stream, "utf-8");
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
}

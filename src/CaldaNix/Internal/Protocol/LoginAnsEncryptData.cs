/*
 * Holds the session encryption data nested in the manual OAuth sign-in reply: the aesKey and aesIv
 * signed byte lists, a 64-bit sessionID and an int tag. Each list goes on the wire as a four-byte
 * big-endian count followed by its elements, and the session ID and tag come after both lists.
 * GetLength, Save and Load share this layout and the sub-message flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;

namespace CaldaNix.Internal.Protocol {
	/// <summary>
	/// Protocol.def -> 수동 로그인 OAuth 응답 메시지의 암호화 데이타
	/// </summary>
	public sealed class LoginAnsEncryptData : IMessage
	{
		private bool bSubMessageFlag;

		public const int nMsgID = 30692410;

		/// <summary>
		/// [Array] - 키
		/// </summary>
		public System.Collections.Generic.List<sbyte> aesKey = new System.Collections.Generic.List<sbyte>();

		/// <summary>
		/// [Array] - 벡터
		/// </summary>
		public System.Collections.Generic.List<sbyte> aesIv = new System.Collections.Generic.List<sbyte>();

		/// <summary>
		/// 0 - 세션 식별자. Client에서는 별도로 저장해두어 거래 식별용으로 사용해야 함.
		/// </summary>
		public long sessionID;

		/// <summary>
		/// 알수없는 사유로 추가. Login에 호출했던 필드
		/// </summary>
		public int copyPreventionTag;


		public LoginAnsEncryptData()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return LoginAnsEncryptData.nMsgID;
		}

		public override string GetName()
		{
			return "LoginAnsEncryptData";
		}

		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}

			// These four bytes are for the count that Save writes with stream.Write of an int, so
			// an empty list still costs four bytes. For example, two empty lists add 8 bytes
			// before sessionID.
			nLength += 4;
			foreach (sbyte element in aesKey)
			{
				nLength += Serializer.GetSByteLength(element);
			}
			nLength += 4;
			foreach (sbyte element in aesIv)
			{
				nLength += Serializer.GetSByteLength(element);
			}
			nLength += Serializer.GetLongLength(sessionID);
			nLength += Serializer.GetIntLength(copyPreventionTag);
			return nLength;
		}

		public override void Save(System.IO.BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			// The count is taken from the list at write time, so it always matches the number of
			// elements written after it.
			stream.Write(IPAddress.HostToNetworkOrder(aesKey.Count));
			foreach (sbyte element in aesKey)
			{
				Serializer.SaveSByte(stream, element);
			}
			stream.Write(IPAddress.HostToNetworkOrder(aesIv.Count));
			foreach (sbyte element in aesIv)
			{
				Serializer.SaveSByte(stream, element);
			}
			Serializer.SaveLong(stream, sessionID);
			Serializer.SaveInt(stream, copyPreventionTag);
		}

		public override void Load(System.IO.BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nFakeMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (LoginAnsEncryptData.nMsgID != nFakeMsgId)
				{
					throw new XDRException("LoginAnsEncryptData.Load() - Invalid message identifier");
				}
			}

			// Cleared first so that loading into a reused object replaces the old bytes instead of
			// adding to them.
			aesKey.Clear();
			// The count is read once, before the loop starts. A zero or negative count reads no
			// elements and leaves the list empty.
			for (int aesKeyCount = IPAddress.NetworkToHostOrder(stream.ReadInt32()), vkey = 0; vkey < aesKeyCount; vkey++)
			{
				sbyte element;
				element = Serializer.LoadSByte(stream);
				aesKey.Add(element);
			}
			aesIv.Clear();
			for (int aesIvCount = IPAddress.NetworkToHostOrder(stream.ReadInt32()), vkey = 0; vkey < aesIvCount; vkey++)
			{
				sbyte element;
				element = Serializer.LoadSByte(stream);
				aesIv.Add(element);
			}
			sessionID = Serializer.LoadLong(stream);
			copyPreventionTag = Serializer.LoadInt(stream);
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

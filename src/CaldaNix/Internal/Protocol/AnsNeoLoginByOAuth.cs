/*
 * Holds the server's reply to a Neo OAuth sign-in and reads or writes it in a binary format. It
 * has the same layout as the automatic sign-in reply except for an added token string between
 * memberData and oAuthAccessToken, so neither reply can be read with the other's class. GetLength,
 * Save and Load list the fields in one fixed order, and the sub-message flag decides whether a
 * leading message ID exists.
 */
using System.IO;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;

namespace CaldaNix.Internal.Protocol {
	/// <summary>
	/// Protocol.def -> NeoLoginByOAuth 응답 메시지
	/// </summary>
	public sealed class AnsNeoLoginByOAuth : IMessage
	{
		private bool bSubMessageFlag;

		public const int nMsgID = 108172730;

		/// <summary>
		/// 추가적인 엔지니어링 정보들. 공백이 아님.
		/// </summary>
		public AnsHeader header = new AnsHeader();

		/// <summary>
		/// 회원 정보. 공백이 아님.
		/// </summary>
		public NeoLoginAnsMemberData memberData = new NeoLoginAnsMemberData();

		/// <summary>
		/// "" - 토큰
		/// </summary>
		public string token;

		/// <summary>
		/// "" - OAuth 액서스 토큰
		/// </summary>
		public string oAuthAccessToken;

		/// <summary>
		/// "" - 로그인 실패 경우 사유
		/// </summary>
		public string returnMessage;

		/// <summary>
		/// "" - 기타
		/// </summary>
		public string reserved;


		public AnsNeoLoginByOAuth()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return AnsNeoLoginByOAuth.nMsgID;
		}

		public override string GetName()
		{
			return "AnsNeoLoginByOAuth";
		}

		/// <summary>
		/// The result must equal the bytes Save writes for the same field values, so any field
		/// added to Save needs a matching term here.
		/// </summary>
		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}

			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetMessageLength(memberData);
			nLength += Serializer.GetStringLength(token, "utf-8");
			nLength += Serializer.GetStringLength(oAuthAccessToken, "utf-8");
			nLength += Serializer.GetStringLength(returnMessage, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");
			return nLength;
		}

		public override void Save(System.IO.BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveMessage(stream, header);
			Serializer.SaveMessage(stream, memberData);
			Serializer.SaveString(stream, token, "utf-8");
			Serializer.SaveString(stream, oAuthAccessToken, "utf-8");
			Serializer.SaveString(stream, returnMessage, "utf-8");
			Serializer.SaveString(stream, reserved, "utf-8");
		}

		public override void Load(System.IO.BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// If the reader's sub-message flag differs from the writer's, this read takes four
				// bytes of other data as the ID, so the flag must match on both sides.
				int nFakeMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (AnsNeoLoginByOAuth.nMsgID != nFakeMsgId)
				{
					throw new XDRException("AnsNeoLoginByOAuth.Load() - Invalid message identifier");
				}
			}

			Serializer.LoadMessage(stream, header);
			Serializer.LoadMessage(stream, memberData);
			token = Serializer.LoadString(stream, "utf-8");
			oAuthAccessToken = Serializer.LoadString(stream, "utf-8");
			returnMessage = Serializer.LoadString(stream, "utf-8");
			reserved = Serializer.LoadString(stream, "utf-8");
		}

		/// <summary>
		/// Set this before calling GetLength, Save or Load, since each of them reads the flag at
		/// the moment it runs.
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
}

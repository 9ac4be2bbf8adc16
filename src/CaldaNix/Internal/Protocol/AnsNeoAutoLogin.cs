/*
 * Holds the server's reply to an automatic sign-in, with a header, member details and three UTF-8
 * strings, and moves it to and from a binary stream. The wire order is the optional message ID,
 * then header, memberData, oAuthAccessToken, returnMessage and reserved. GetLength, Save and Load
 * all follow this order and must be changed together. The ID is written and checked only while the
 * sub-message flag is false.
 */
using System.IO;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;

namespace CaldaNix.Internal.Protocol {
	/// <summary>
	/// Protocol.def -> NeoAutoLogin 응답 메시지
	/// </summary>
	public sealed class AnsNeoAutoLogin : IMessage
	{
		private bool bSubMessageFlag;

		public const int nMsgID = 23274282;

		/// <summary>
		/// 추가적인 엔지니어링 정보들. 공백이 아님.
		/// </summary>
		public AnsHeader header = new AnsHeader();

		/// <summary>
		/// 회원 정보. 공백이 아님.
		/// </summary>
		public NeoLoginAnsMemberData memberData = new NeoLoginAnsMemberData();

		/// <summary>
		/// "" - OAuth 액서스 토큰
		/// </summary>
		public string oAuthAccessToken;

		/// <summary>
		/// "" - 자동 로그인 실패 경우 사유
		/// </summary>
		public string returnMessage;

		/// <summary>
		/// "" - 기타
		/// </summary>
		public string reserved;


		public AnsNeoAutoLogin()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return AnsNeoAutoLogin.nMsgID;
		}

		public override string GetName()
		{
			return "AnsNeoAutoLogin";
		}

		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}

			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetMessageLength(memberData);
			nLength += Serializer.GetStringLength(oAuthAccessToken, "utf-8");
			nLength += Serializer.GetStringLength(returnMessage, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");
			return nLength;
		}

		public override void Save(System.IO.BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				// HostToNetworkOrder swaps the ID to big-endian before BinaryWriter writes its
				// four bytes, which matches the swap back in Load.
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveMessage(stream, header);
			Serializer.SaveMessage(stream, memberData);
			Serializer.SaveString(stream, oAuthAccessToken, "utf-8");
			Serializer.SaveString(stream, returnMessage, "utf-8");
			Serializer.SaveString(stream, reserved, "utf-8");
		}

		public override void Load(System.IO.BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nFakeMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (AnsNeoAutoLogin.nMsgID != nFakeMsgId)
				{
					throw new XDRException("AnsNeoAutoLogin.Load() - Invalid message identifier");
				}
			}

			// Fields are overwritten in place. If a nested load or a string read throws, the
			// fields before it hold new values and those after it keep their old ones.
			Serializer.LoadMessage(stream, header);
			Serializer.LoadMessage(stream, memberData);
			oAuthAccessToken = Serializer.LoadString(stream, "utf-8");
			returnMessage = Serializer.LoadString(stream, "utf-8");
			reserved = Serializer.LoadString(stream, "utf-8");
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

/*
 * Holds the server's reply to a manual OAuth sign-in and moves it to and from a binary stream.
 * GetLength, Save and Load all walk the same fields in the same order: an optional big-endian
 * message ID, then the header, memberData and encryptData as nested messages, then three UTF-8
 * strings and a boolean. The private sub-message flag decides whether the ID is present, and all
 * three methods read it, so the writing and the reading side must set it the same way.
 */
using System.IO;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;

namespace CaldaNix.Internal.Protocol {
	/// <summary>
	/// Protocol.def -> 수동 로그인 OAuth 응답 메시지
	/// </summary>
	public sealed class AnsManualLoginByOAuth : IMessage
	{
		/// <summary>
		/// When true, the message ID is left out of the length, the output and the input, as for an
		/// object placed inside another message.
		/// </summary>
		private bool bSubMessageFlag;

		public string extra;
		public string returnMessage;
		public bool firstLogin;
		public string itemDeliveryInfo;

		public const int nMsgID = 9453338;

		/// <summary>
		/// 추가적인 엔지니어링 정보들. 공백이 아님.
		/// </summary>
		public AnsHeader header = new AnsHeader();

		/// <summary>
		/// 회원 정보. 공백이 아님.
		/// </summary>
		public LoginAnsMemberData memberData = new LoginAnsMemberData();

		/// <summary>
		/// 암호화 정보. 에러가 날 경우 공백일 수 있음.
		/// </summary>
		public LoginAnsEncryptData encryptData = new LoginAnsEncryptData();


		public AnsManualLoginByOAuth()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return AnsManualLoginByOAuth.nMsgID;
		}

		public override string GetName()
		{
			return "AnsManualLoginByOAuth";
		}

		/// <summary>
		/// Must add up exactly what Save writes. Save and Load must keep this same field order,
		/// because nothing on the wire marks where one field ends.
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
			nLength += Serializer.GetMessageLength(encryptData);
			nLength += Serializer.GetStringLength(extra, "utf-8");
			nLength += Serializer.GetStringLength(returnMessage, "utf-8");
			nLength += Serializer.GetBooleanLength(firstLogin);
			nLength += Serializer.GetStringLength(itemDeliveryInfo, "utf-8");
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
			Serializer.SaveMessage(stream, encryptData);
			Serializer.SaveString(stream, extra, "utf-8");
			Serializer.SaveString(stream, returnMessage, "utf-8");
			Serializer.SaveBoolean(stream, firstLogin);
			Serializer.SaveString(stream, itemDeliveryInfo, "utf-8");
		}

		public override void Load(System.IO.BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// BinaryReader reads little-endian, so NetworkToHostOrder turns the big-endian ID
				// back into a host value. On a mismatch, Load throws before any field is changed.
				int nFakeMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (AnsManualLoginByOAuth.nMsgID != nFakeMsgId)
				{
					throw new XDRException("AnsManualLoginByOAuth.Load() - Invalid message identifier");
				}
			}

			Serializer.LoadMessage(stream, header);
			Serializer.LoadMessage(stream, memberData);
			Serializer.LoadMessage(stream, encryptData);
			extra = Serializer.LoadString(stream, "utf-8");
			returnMessage = Serializer.LoadString(stream, "utf-8");
			firstLogin = Serializer.LoadBoolean(stream);
			itemDeliveryInfo = Serializer.LoadString(stream, "utf-8");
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

/*
 * Holds the member details nested in the Neo sign-in replies, both automatic and OAuth, and reads
 * or writes them in a binary format. The layout is the optional message ID, a 64-bit memberNo and
 * eight UTF-8 strings, with no map or list, so every field has a fixed place in the sequence.
 * Compared with the manual sign-in member data, nickname stands where oAuthUserNickName does
 * there, and idType and reserved replace additionalData, idType and token, so the two classes
 * encode differently.
 */
using System.IO;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;

namespace CaldaNix.Internal.Protocol {
	/// <summary>
	/// Protocol.def -> NEO 로그인 응답 메시지의 회원정보
	/// </summary>
	public sealed class NeoLoginAnsMemberData : IMessage
	{
		private bool bSubMessageFlag;

		public const int nMsgID = 31392442;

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
		/// "" - 닉네임
		/// </summary>
		public string nickname;

		/// <summary>
		/// "" - 사용자 프로필 이미지 경로 (Neo 방식)
		/// </summary>
		public string photoURL;

		/// <summary>
		/// "" - 사용자 프로필 이미지 경로 (Neo 방식, 매우 작은 이미지)
		/// </summary>
		public string thumbnailURL;

		/// <summary>
		/// "" - ID 타입
		/// </summary>
		public string idType;

		/// <summary>
		/// "" - 예약필드 (인비저 ID가 여기로 내려옴.)
		/// </summary>
		public string reserved;


		public NeoLoginAnsMemberData()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return NeoLoginAnsMemberData.nMsgID;
		}

		public override string GetName()
		{
			return "NeoLoginAnsMemberData";
		}

		/// <summary>
		/// Nine fields follow the optional ID. A field added to Save or Load needs a term here too,
		/// or the reported size will fall short of the bytes written.
		/// </summary>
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
			nLength += Serializer.GetStringLength(nickname, "utf-8");
			nLength += Serializer.GetStringLength(photoURL, "utf-8");
			nLength += Serializer.GetStringLength(thumbnailURL, "utf-8");
			nLength += Serializer.GetStringLength(idType, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");
			return nLength;
		}

		public override void Save(System.IO.BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			// Written in the same order Load reads them. Swapping two strings leaves the size
			// unchanged but makes the reader assign each to the wrong field.
			Serializer.SaveLong(stream, memberNo);
			Serializer.SaveString(stream, birth, "utf-8");
			Serializer.SaveString(stream, oAuthProvider, "utf-8");
			Serializer.SaveString(stream, oAuthUserID, "utf-8");
			Serializer.SaveString(stream, nickname, "utf-8");
			Serializer.SaveString(stream, photoURL, "utf-8");
			Serializer.SaveString(stream, thumbnailURL, "utf-8");
			Serializer.SaveString(stream, idType, "utf-8");
			Serializer.SaveString(stream, reserved, "utf-8");
		}

		/// <summary>
		/// With the flag false, the first four bytes must equal nMsgID, or XDRException is thrown
		/// before any field changes.
		/// </summary>
		public override void Load(System.IO.BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nFakeMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (NeoLoginAnsMemberData.nMsgID != nFakeMsgId)
				{
					throw new XDRException("NeoLoginAnsMemberData.Load() - Invalid message identifier");
				}
			}

			memberNo = Serializer.LoadLong(stream);
			birth = Serializer.LoadString(stream, "utf-8");
			oAuthProvider = Serializer.LoadString(stream, "utf-8");
			oAuthUserID = Serializer.LoadString(stream, "utf-8");
			nickname = Serializer.LoadString(stream, "utf-8");
			photoURL = Serializer.LoadString(stream, "utf-8");
			thumbnailURL = Serializer.LoadString(stream, "utf-8");
			idType = Serializer.LoadString(stream, "utf-8");
			reserved = Serializer.LoadString(stream, "utf-8");
		}

		/// <summary>
		/// Set this on the reading side the same way as on the writing side, since it decides
		/// whether Load expects the ID prefix.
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

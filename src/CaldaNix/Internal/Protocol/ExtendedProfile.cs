/*
 * Holds an extended member profile and serializes it to and from a binary stream. It has the same
 * leading fields as Profile, followed by photoUrl, thumbnailUrl, countryCode and guestLogin. The
 * layout is a fixed sequence: an optional Int32 identifier in network order, then each field in
 * declaration order, with strings passed to Serializer as UTF-8. GetLength sums the same sequence
 * that Save writes, so a caller can size a buffer before saving. There are no per-field tags, so
 * position alone identifies each value.
 */
using System;
using System.IO;
using System.Net;

using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;
using declaration = CaldaNix.Internal.DeclarationYYPKR;

namespace CaldaNix.Internal.Protocol
{
	/// <summary>
	/// Message identifier : 3459242
	
	/// </summary>
	public sealed class ExtendedProfile : IMessage
	{
		public const int nMsgID = 3459242;

		/// <summary>
		/// True omits the identifier from GetLength, Save and Load; the peer must use the same
		/// setting.
		/// </summary>
		private bool bSubMessageFlag;

		public ExtendedProfile()
		{
			this.bSubMessageFlag = false;
		}
	 
		public override int GetID()
		{
			return nMsgID;
		}
	 
		public override String GetName()
		{
			return "ExtendedProfile";
		}

		/// <summary>
		/// 회원번호.
		/// </summary>
		public long memberNo;/*회원번호.*/

		/// <summary>
		/// 닉네임.
		/// </summary>
		public String nickname;/*닉네임.*/

		/// <summary>
		/// 검증코드.
		/// </summary>
		public String validCode;/*검증코드.*/

		/// <summary>
		/// 최근 방문 게임종류.
		/// </summary>
		public int recentlyPlayedGameNo;/*최근 방문 게임종류.*/

		/// <summary>
		/// 온라인상태 공개 여부.
		/// </summary>
		public bool exposeOnline;/*온라인상태 공개 여부.*/

		/// <summary>
		/// 최근 로그인 시간.
		/// </summary>
		public String lastLoginTime;/*최근 로그인 시간.*/

		/// <summary>
		/// 사진URL
		/// </summary>
		public String photoUrl;/*사진URL*/

		/// <summary>
		/// 썸네일URL
		/// </summary>
		public String thumbnailUrl;/*썸네일URL*/

		/// <summary>
		/// 국적
		/// </summary>
		public String countryCode;/*국적*/

		/// <summary>
		/// 게스트 여부
		/// </summary>
		public bool guestLogin;/*게스트 여부*/

		/// <summary>
		/// Reserved.
		/// </summary>
		public String reserved;/*Reserved.*/

		/// <summary>
		/// Must add exactly what Save writes. Adding a field here without adding it to Save and
		/// Load makes sizes and offsets disagree.
		/// </summary>
		public override int GetLength()
		{
			int __nLength = 0;
			if (!this.bSubMessageFlag)
				__nLength += Serializer.GetIntLength(nMsgID);

			__nLength += Serializer.GetLongLength(memberNo);
			__nLength += Serializer.GetStringLength(nickname, "utf-8");
			__nLength += Serializer.GetStringLength(validCode, "utf-8");
			__nLength += Serializer.GetIntLength(recentlyPlayedGameNo);
			__nLength += Serializer.GetBooleanLength(exposeOnline);
			__nLength += Serializer.GetStringLength(lastLoginTime, "utf-8");
			__nLength += Serializer.GetStringLength(photoUrl, "utf-8");
			__nLength += Serializer.GetStringLength(thumbnailUrl, "utf-8");
			__nLength += Serializer.GetStringLength(countryCode, "utf-8");
			__nLength += Serializer.GetBooleanLength(guestLogin);
			__nLength += Serializer.GetStringLength(reserved, "utf-8");
			return __nLength;
		}

		public override void Save(BinaryWriter __cOutputStream)
		{
			if (!this.bSubMessageFlag)
				__cOutputStream.Write(IPAddress.HostToNetworkOrder(nMsgID));

			// Order is the wire format. memberNo through lastLoginTime follow Profile's order, and
			// the four extra fields come before reserved. With the flag set, a Profile Load would
			// therefore take photoUrl as its reserved string and leave the rest unread.
			Serializer.SaveLong(__cOutputStream, memberNo);
			Serializer.SaveString(__cOutputStream, nickname, "utf-8");
			Serializer.SaveString(__cOutputStream, validCode, "utf-8");
			Serializer.SaveInt(__cOutputStream, recentlyPlayedGameNo);
			Serializer.SaveBoolean(__cOutputStream, exposeOnline);
			Serializer.SaveString(__cOutputStream, lastLoginTime, "utf-8");
			Serializer.SaveString(__cOutputStream, photoUrl, "utf-8");
			Serializer.SaveString(__cOutputStream, thumbnailUrl, "utf-8");
			Serializer.SaveString(__cOutputStream, countryCode, "utf-8");
			Serializer.SaveBoolean(__cOutputStream, guestLogin);
			Serializer.SaveString(__cOutputStream, reserved, "utf-8");
		}

		public override void Load(BinaryReader __cInputStream)
		{
			if (!this.bSubMessageFlag)
			{
				int __nMsgType = IPAddress.NetworkToHostOrder(__cInputStream.ReadInt32());
				if (nMsgID != __nMsgType)
				{
					// A mismatched identifier throws before any field is assigned, so the object
					// keeps its previous values.
					throw new XDRException("ExtendedProfile.Load() - Invalid message identifier");
				}
			}

			// Fields are read back in exactly the order Save wrote them; swapping two lines here
			// misreads every later value.
			memberNo = Serializer.LoadLong(__cInputStream);
			nickname = Serializer.LoadString(__cInputStream, "utf-8");
			validCode = Serializer.LoadString(__cInputStream, "utf-8");
			recentlyPlayedGameNo = Serializer.LoadInt(__cInputStream);
			exposeOnline = Serializer.LoadBoolean(__cInputStream);
			lastLoginTime = Serializer.LoadString(__cInputStream, "utf-8");
			photoUrl = Serializer.LoadString(__cInputStream, "utf-8");
			thumbnailUrl = Serializer.LoadString(__cInputStream, "utf-8");
			countryCode = Serializer.LoadString(__cInputStream, "utf-8");
			guestLogin = Serializer.LoadBoolean(__cInputStream);
			reserved = Serializer.LoadString(__cInputStream, "utf-8");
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

/*
 * Carries a member profile with an online flag, gender and age each paired with an expose flag,
 * and todayWord, and serializes it to and from a binary stream. After an optional network-order
 * Int32 identifier, the twelve fields follow in declaration order with no tags, so position alone
 * tells them apart. GetLength adds up the same sequence that Save writes and Load consumes. The
 * sub-message flag removes the identifier from all three. There is no lastLoginTime, and online
 * comes right after exposeOnline, so the layout differs from ProfileOnline.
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
	/// Message identifier : 94750634
	
	/// </summary>
	public sealed class ProfileOnline2 : IMessage
	{
		public const int nMsgID = 94750634;

		/// <summary>
		/// True omits the identifier in GetLength, Save and Load; both ends must use the same
		/// value.
		/// </summary>
		private bool bSubMessageFlag;

		public ProfileOnline2()
		{
			this.bSubMessageFlag = false;
		}
	 
		public override int GetID()
		{
			return nMsgID;
		}
	 
		public override String GetName()
		{
			return "ProfileOnline2";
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
		/// 온라인 여부.
		/// </summary>
		public bool online;/*온라인 여부.*/

		/// <summary>
		/// 성별 공개 여부.
		/// </summary>
		public bool exposeGender;/*성별 공개 여부.*/

		/// <summary>
		/// 성별.
		/// </summary>
		public String gender;/*성별.*/

		/// <summary>
		/// 나이 공개 여부.
		/// </summary>
		public bool exposeAge;/*나이 공개 여부.*/

		/// <summary>
		/// 나이.
		/// </summary>
		public int age;/*나이.*/

		/// <summary>
		/// 오늘의 한마디.
		/// </summary>
		public String todayWord;/*오늘의 한마디.*/

		/// <summary>
		/// Reserved.
		/// </summary>
		public String reserved;/*Reserved.*/

		/// <summary>
		/// Covers the twelve fields in Save's order, with age counted as an int and gender as a
		/// UTF-8 string.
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
			__nLength += Serializer.GetBooleanLength(online);
			__nLength += Serializer.GetBooleanLength(exposeGender);
			__nLength += Serializer.GetStringLength(gender, "utf-8");
			__nLength += Serializer.GetBooleanLength(exposeAge);
			__nLength += Serializer.GetIntLength(age);
			__nLength += Serializer.GetStringLength(todayWord, "utf-8");
			__nLength += Serializer.GetStringLength(reserved, "utf-8");
			return __nLength;
		}

		public override void Save(BinaryWriter __cOutputStream)
		{
			if (!this.bSubMessageFlag)
				__cOutputStream.Write(IPAddress.HostToNetworkOrder(nMsgID));

			Serializer.SaveLong(__cOutputStream, memberNo);
			Serializer.SaveString(__cOutputStream, nickname, "utf-8");
			Serializer.SaveString(__cOutputStream, validCode, "utf-8");
			Serializer.SaveInt(__cOutputStream, recentlyPlayedGameNo);
			Serializer.SaveBoolean(__cOutputStream, exposeOnline);
			Serializer.SaveBoolean(__cOutputStream, online);
			// exposeGender precedes gender and exposeAge precedes age on the wire, and Load relies
			// on the same pairing.
			Serializer.SaveBoolean(__cOutputStream, exposeGender);
			Serializer.SaveString(__cOutputStream, gender, "utf-8");
			Serializer.SaveBoolean(__cOutputStream, exposeAge);
			// Both values are written whatever their expose flags say; the flags travel alongside
			// the data rather than suppressing it.
			Serializer.SaveInt(__cOutputStream, age);
			Serializer.SaveString(__cOutputStream, todayWord, "utf-8");
			Serializer.SaveString(__cOutputStream, reserved, "utf-8");
		}

		public override void Load(BinaryReader __cInputStream)
		{
			if (!this.bSubMessageFlag)
			{
				int __nMsgType = IPAddress.NetworkToHostOrder(__cInputStream.ReadInt32());
				// An identifier mismatch throws XDRException with no field changed.
				if (nMsgID != __nMsgType)
				{
					throw new XDRException("ProfileOnline2.Load() - Invalid message identifier");
				}
			}

			memberNo = Serializer.LoadLong(__cInputStream);
			nickname = Serializer.LoadString(__cInputStream, "utf-8");
			validCode = Serializer.LoadString(__cInputStream, "utf-8");
			recentlyPlayedGameNo = Serializer.LoadInt(__cInputStream);
			exposeOnline = Serializer.LoadBoolean(__cInputStream);
			// online is read right after exposeOnline, matching Save; ProfileOnline reads it
			// later, after lastLoginTime.
			online = Serializer.LoadBoolean(__cInputStream);
			exposeGender = Serializer.LoadBoolean(__cInputStream);
			gender = Serializer.LoadString(__cInputStream, "utf-8");
			exposeAge = Serializer.LoadBoolean(__cInputStream);
			// age is read as an int from the same slot where SaveInt wrote it.
			age = Serializer.LoadInt(__cInputStream);
			todayWord = Serializer.LoadString(__cInputStream, "utf-8");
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

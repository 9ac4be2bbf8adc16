/*
 * Holds one punishment record (punishCode, punishCount, punishValidDate and a reserved string) and
 * serializes it to and from a binary stream. An optional Int32 identifier in network byte order
 * comes first, then the four fields in declaration order. GetLength, Save and Load keep that order
 * in step.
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
	/// Message identifier : 167442410
	
	/// </summary>
	public sealed class PunishInfo : IMessage
	{
		public const int nMsgID = 167442410;

		/// <summary>
		/// True drops the identifier from GetLength, Save and Load; the reader must use the same
		/// setting as the writer.
		/// </summary>
		private bool bSubMessageFlag;

		public PunishInfo()
		{
			this.bSubMessageFlag = false;
		}
	 
		public override int GetID()
		{
			return nMsgID;
		}
	 
		public override String GetName()
		{
			return "PunishInfo";
		}

		/// <summary>
		/// 징계 코드.
		/// </summary>
		public String punishCode;/*징계 코드.*/

		/// <summary>
		/// 징계 횟수.
		/// </summary>
		public int punishCount;/*징계 횟수.*/

		/// <summary>
		/// 징계유효일자.
		/// </summary>
		public String punishValidDate;/*징계유효일자.*/

		/// <summary>
		/// Reserved.
		/// </summary>
		public String reserved;/*Reserved.*/

		public override int GetLength()
		{
			int __nLength = 0;
			if (!this.bSubMessageFlag)
				__nLength += Serializer.GetIntLength(nMsgID);

			__nLength += Serializer.GetStringLength(punishCode, "utf-8");
			// punishCount is an int between two strings, so its size comes from GetIntLength
			// rather than a string length.
			__nLength += Serializer.GetIntLength(punishCount);
			__nLength += Serializer.GetStringLength(punishValidDate, "utf-8");
			__nLength += Serializer.GetStringLength(reserved, "utf-8");
			return __nLength;
		}

		public override void Save(BinaryWriter __cOutputStream)
		{
			if (!this.bSubMessageFlag)
				__cOutputStream.Write(IPAddress.HostToNetworkOrder(nMsgID));

			Serializer.SaveString(__cOutputStream, punishCode, "utf-8");
			Serializer.SaveInt(__cOutputStream, punishCount);
			// punishValidDate is carried as a UTF-8 string, not a date type, so its format is
			// whatever the sender put in.
			Serializer.SaveString(__cOutputStream, punishValidDate, "utf-8");
			Serializer.SaveString(__cOutputStream, reserved, "utf-8");
		}

		public override void Load(BinaryReader __cInputStream)
		{
			if (!this.bSubMessageFlag)
			{
				int __nMsgType = IPAddress.NetworkToHostOrder(__cInputStream.ReadInt32());
				// A mismatch throws XDRException before any field is assigned.
				if (nMsgID != __nMsgType)
				{
					throw new XDRException("PunishInfo.Load() - Invalid message identifier");
				}
			}

			punishCode = Serializer.LoadString(__cInputStream, "utf-8");
			punishCount = Serializer.LoadInt(__cInputStream);
			punishValidDate = Serializer.LoadString(__cInputStream, "utf-8");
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

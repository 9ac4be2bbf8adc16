/*
 * Holds an IDP entry (idpCode, idpId, an expose flag and a reserved string) and copies it to and
 * from a binary stream. Save writes an optional network-order Int32 identifier and then the four
 * fields, and Load reads them back in the same order. GetLength predicts the byte count that Save
 * produces.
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
	/// Message identifier : 91724554
	
	/// </summary>
	public sealed class IdpInfo : IMessage
	{
		public const int nMsgID = 91724554;

		/// <summary>
		/// True makes GetLength, Save and Load all skip the identifier. Differing settings on the
		/// two ends shift every field by four bytes.
		/// </summary>
		private bool bSubMessageFlag;

		public IdpInfo()
		{
			this.bSubMessageFlag = false;
		}
	 
		public override int GetID()
		{
			return nMsgID;
		}
	 
		public override String GetName()
		{
			return "IdpInfo";
		}

		/// <summary>
		/// IDP code.
		/// </summary>
		public String idpCode;/*IDP code.*/

		/// <summary>
		/// IDP Id.
		/// </summary>
		public String idpId;/*IDP Id.*/

		/// <summary>
		/// IDP 노출 여부.
		/// </summary>
		public bool expose;/*IDP 노출 여부.*/

		/// <summary>
		/// Reserved.
		/// </summary>
		public String reserved;/*Reserved.*/

		public override int GetLength()
		{
			int __nLength = 0;
			if (!this.bSubMessageFlag)
				__nLength += Serializer.GetIntLength(nMsgID);

			__nLength += Serializer.GetStringLength(idpCode, "utf-8");
			__nLength += Serializer.GetStringLength(idpId, "utf-8");
			// The boolean sits between the two id strings and reserved, the same position Save and
			// Load use.
			__nLength += Serializer.GetBooleanLength(expose);
			__nLength += Serializer.GetStringLength(reserved, "utf-8");
			return __nLength;
		}

		public override void Save(BinaryWriter __cOutputStream)
		{
			if (!this.bSubMessageFlag)
				__cOutputStream.Write(IPAddress.HostToNetworkOrder(nMsgID));

			Serializer.SaveString(__cOutputStream, idpCode, "utf-8");
			Serializer.SaveString(__cOutputStream, idpId, "utf-8");
			Serializer.SaveBoolean(__cOutputStream, expose);
			Serializer.SaveString(__cOutputStream, reserved, "utf-8");
		}

		public override void Load(BinaryReader __cInputStream)
		{
			if (!this.bSubMessageFlag)
			{
				int __nMsgType = IPAddress.NetworkToHostOrder(__cInputStream.ReadInt32());
				// Only the identifier is checked; field contents are accepted as read.
				if (nMsgID != __nMsgType)
				{
					throw new XDRException("IdpInfo.Load() - Invalid message identifier");
				}
			}

			idpCode = Serializer.LoadString(__cInputStream, "utf-8");
			idpId = Serializer.LoadString(__cInputStream, "utf-8");
			expose = Serializer.LoadBoolean(__cInputStream);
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

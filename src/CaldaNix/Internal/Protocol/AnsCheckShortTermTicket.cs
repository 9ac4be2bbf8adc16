/*
 * Defines a reply message holding a header and one reserved string, and converts it to and from a
 * binary stream. GetLength, Save and Load walk the same fields in the same order. An Int32 message
 * identifier comes first unless the sub-message flag turns it off in all three.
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
	/// Message identifier : 37813850
	
	/// </summary>
	public sealed class AnsCheckShortTermTicket : IMessage
	{
		public const int nMsgID = 37813850;

		/// <summary>
		/// When true, the identifier is left out of GetLength, Save and Load alike. Writer and
		/// reader must hold the same setting, or every later field is read four bytes off.
		/// </summary>
		private bool bSubMessageFlag;

		public AnsCheckShortTermTicket()
		{
			this.bSubMessageFlag = false;
		}
	 
		public override int GetID()
		{
			return nMsgID;
		}
	 
		public override String GetName()
		{
			return "AnsCheckShortTermTicket";
		}

		/// <summary>
		/// Message header containing service variables, must be specified.
		/// </summary>
		public AnsHeader header = new AnsHeader();/*must be specified*/

		/// <summary>
		/// Reserved.
		/// </summary>
		public String reserved;/*Reserved.*/

		public override int GetLength()
		{
			int __nLength = 0;
			if (!this.bSubMessageFlag)
				__nLength += Serializer.GetIntLength(nMsgID);

			__nLength += Serializer.GetMessageLength(header);
			__nLength += Serializer.GetStringLength(reserved, "utf-8");
			return __nLength;
		}

		/// <summary>
		/// HostToNetworkOrder makes the identifier big-endian on the wire before BinaryWriter
		/// writes its four bytes.
		/// </summary>
		public override void Save(BinaryWriter __cOutputStream)
		{
			if (!this.bSubMessageFlag)
				__cOutputStream.Write(IPAddress.HostToNetworkOrder(nMsgID));

			Serializer.SaveMessage(__cOutputStream, header);
			Serializer.SaveString(__cOutputStream, reserved, "utf-8");
		}

		public override void Load(BinaryReader __cInputStream)
		{
			if (!this.bSubMessageFlag)
			{
				int __nMsgType = IPAddress.NetworkToHostOrder(__cInputStream.ReadInt32());
				// A mismatch throws before header or reserved are touched, so a failed Load leaves
				// those fields as they were.
				if (nMsgID != __nMsgType)
				{
					throw new XDRException("AnsCheckShortTermTicket.Load() - Invalid message identifier");
				}
			}

			Serializer.LoadMessage(__cInputStream, header);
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

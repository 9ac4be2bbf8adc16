/*
 * Holds the server's answer to an auto login: an AnsHeader, a ToastLoginAnsMemberData block and
 * four UTF-8 strings. GetLength, Save and Load walk these fields in one fixed order. A field added
 * to one method must go into the other two at the same place, or the reader falls out of step. Set
 * the sub-message flag before any of the three calls, since it decides whether the leading message
 * number is part of the bytes.
 */
namespace CaldaNix.Internal.Protocol
{
	using System.IO;
	using System.Net;
	using CaldaNix.Internal.XDR;
	using CaldaNix.Internal.XDR.Translator;

	public sealed class AnsToastAutoLogin : IMessage
	{
		public const int nMsgID = 75774378;

		/// <summary>
		/// True when this answer is nested inside another message; the leading number is then
		/// skipped in length, write and read alike.
		/// </summary>
		private bool			 bSubMessageFlag;
		public	AnsHeader		 header = new AnsHeader();
		public	ToastLoginAnsMemberData memberData = new ToastLoginAnsMemberData();

		public string oAuthAccessToken;
		public string token;
		public string returnMessage;
		public string reserved;

		public		AnsToastAutoLogin() : base()
		{
		    bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}
	
		public override string	GetName()
		{
			return "AnsToastAutoLogin";
		}
	
		public override int GetLength()
		{
			int nLength = 0;
			
		    if (! bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		    nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetMessageLength(memberData);

			nLength += Serializer.GetStringLength(oAuthAccessToken, "utf-8");
			nLength += Serializer.GetStringLength(token, "utf-8");
			nLength += Serializer.GetStringLength(returnMessage, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");


		    return nLength;
		}
	
		public override void Save(BinaryWriter stream)
		{
		    // HostToNetworkOrder makes the number big-endian before BinaryWriter writes its four
		    // bytes; Load undoes it with NetworkToHostOrder.
		    if (! bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		    Serializer.SaveMessage(stream, header);
			Serializer.SaveMessage(stream, memberData);

			Serializer.SaveString(stream, oAuthAccessToken, "utf-8");
			Serializer.SaveString(stream, token, "utf-8");
			Serializer.SaveString(stream, returnMessage, "utf-8");
			Serializer.SaveString(stream, reserved, "utf-8");

		}
	
		public override void Load(BinaryReader stream)
		{
		    if (! bSubMessageFlag)
		    {
		    	int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		    	if (nMsgID != nMessageID) throw new XDRException("AnsToastAutoLogin.Load() - Invalid message identifier");
		    }
		    Serializer.LoadMessage(stream, header);
			Serializer.LoadMessage(stream, memberData);

			oAuthAccessToken = Serializer.LoadString(stream, "utf-8");
			token = Serializer.LoadString(stream, "utf-8");
			returnMessage = Serializer.LoadString(stream, "utf-8");
			reserved = Serializer.LoadString(stream, "utf-8");
		}
		
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
		    this.bSubMessageFlag = bSubMessageFlag;
		}
		
		public override bool	GetSubMessageFlag()
		{
		    return bSubMessageFlag;
		}
	}
	
}

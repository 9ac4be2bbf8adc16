/*
 * Holds the answer to a guest login: AnsHeader, ToastLoginAnsMemberData, then token, returnMessage
 * and reserved as UTF-8 strings. GetLength, Save and Load handle the parts in this one order, with
 * the message number first unless the sub-message flag is set. Unlike the auto login answer it
 * carries no oAuthAccessToken, so the two layouts are not interchangeable.
 */
namespace CaldaNix.Internal.Protocol
{
	using System.IO;
	using System.Net;
	using CaldaNix.Internal.XDR;
	using CaldaNix.Internal.XDR.Translator;

	public sealed class AnsToastGuestLogin : IMessage
	{
		public const int nMsgID = 68008890;

		private bool			 bSubMessageFlag;
		public	AnsHeader		 header = new AnsHeader();
		public	ToastLoginAnsMemberData memberData = new ToastLoginAnsMemberData();

		public string token;
		public string returnMessage;
		public string reserved;

		public		AnsToastGuestLogin() : base()
		{
		    bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}
	
		public override string	GetName()
		{
			return "AnsToastGuestLogin";
		}
	
		public override int GetLength()
		{
			int nLength = 0;
			
		    // Example: with the flag false the total is the number's length plus header,
		    // memberData and the three strings; with it true the number drops out and everything
		    // else stays.
		    if (! bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		    nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetMessageLength(memberData);

			nLength += Serializer.GetStringLength(token, "utf-8");
			nLength += Serializer.GetStringLength(returnMessage, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");


		    return nLength;
		}
	
		public override void Save(BinaryWriter stream)
		{
		    if (! bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		    Serializer.SaveMessage(stream, header);
			Serializer.SaveMessage(stream, memberData);

			Serializer.SaveString(stream, token, "utf-8");
			Serializer.SaveString(stream, returnMessage, "utf-8");
			Serializer.SaveString(stream, reserved, "utf-8");

		}
	
		public override void Load(BinaryReader stream)
		{
		    if (! bSubMessageFlag)
		    {
		    	int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		    	// The check runs only for standalone messages; a nested one is read without any
		    	// type check.
		    	if (nMsgID != nMessageID) throw new XDRException("AnsToastGuestLogin.Load() - Invalid message identifier");
		    }
		    Serializer.LoadMessage(stream, header);
			Serializer.LoadMessage(stream, memberData);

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

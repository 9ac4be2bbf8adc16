/*
 * Holds the answer to a login status update, laid out exactly like the status check answer:
 * AnsHeader, ToastLoginAnsMemberData, then returnMessage and reserved in UTF-8. Only the message
 * number tells the two apart on the wire, and Load relies on it by rejecting any other number.
 */
namespace CaldaNix.Internal.Protocol
{
	using System.IO;
	using System.Net;
	using CaldaNix.Internal.XDR;
	using CaldaNix.Internal.XDR.Translator;

	public sealed class AnsToastUpdateLoginStatus : IMessage
	{
		public const int nMsgID = 154070874;

		private bool			 bSubMessageFlag;
		public	AnsHeader		 header = new AnsHeader();
		public	ToastLoginAnsMemberData memberData = new ToastLoginAnsMemberData();

		public string returnMessage;
		public string reserved;

		public		AnsToastUpdateLoginStatus() : base()
		{
		    bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}
	
		public override string	GetName()
		{
			return "AnsToastUpdateLoginStatus";
		}
	
		public override int GetLength()
		{
			int nLength = 0;
			
		    // Counted only when the message stands alone, so the total agrees with what Save
		    // writes under the same flag setting.
		    if (! bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		    nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetMessageLength(memberData);

			nLength += Serializer.GetStringLength(returnMessage, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");


		    return nLength;
		}
	
		public override void Save(BinaryWriter stream)
		{
		    if (! bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		    Serializer.SaveMessage(stream, header);
			Serializer.SaveMessage(stream, memberData);

			Serializer.SaveString(stream, returnMessage, "utf-8");
			Serializer.SaveString(stream, reserved, "utf-8");

		}
	
		public override void Load(BinaryReader stream)
		{
		    if (! bSubMessageFlag)
		    {
		    	int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		    	if (nMsgID != nMessageID) throw new XDRException("AnsToastUpdateLoginStatus.Load() - Invalid message identifier");
		    }
		    // header and memberData keep the instances created with this object, since Load passes
		    // them to the serializer instead of reassigning them; the strings below are
		    // reassigned.
		    Serializer.LoadMessage(stream, header);
			Serializer.LoadMessage(stream, memberData);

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

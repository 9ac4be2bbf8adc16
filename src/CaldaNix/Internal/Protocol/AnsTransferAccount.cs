/*
 * Holds the answer to an account transfer: AnsHeader, ToastLoginAnsMemberData, then returnMessage
 * and reserved in UTF-8. This is the same layout as the login status answers, under its own
 * message number. The three serializing methods keep one field order, and the sub-message flag
 * decides whether that number leads the bytes.
 */
namespace CaldaNix.Internal.Protocol
{
	using System.IO;
	using System.Net;
	using CaldaNix.Internal.XDR;
	using CaldaNix.Internal.XDR.Translator;

	public sealed class AnsTransferAccount : IMessage
	{
		public const int nMsgID = 204448746;

		private bool			 bSubMessageFlag;
		public	AnsHeader		 header = new AnsHeader();
		public	ToastLoginAnsMemberData memberData = new ToastLoginAnsMemberData();

		public string returnMessage;
		public string reserved;

		public		AnsTransferAccount() : base()
		{
		    bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}
	
		public override string	GetName()
		{
			return "AnsTransferAccount";
		}
	
		public override int GetLength()
		{
			int nLength = 0;
			
		    if (! bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		    nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetMessageLength(memberData);

			nLength += Serializer.GetStringLength(returnMessage, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");


		    return nLength;
		}
	
		public override void Save(BinaryWriter stream)
		{
		    // Big-endian via HostToNetworkOrder, matching the NetworkToHostOrder conversion that
		    // Load applies to the same four bytes.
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
		    	// A number from any other answer type stops the read here with XDRException.
		    	if (nMsgID != nMessageID) throw new XDRException("AnsTransferAccount.Load() - Invalid message identifier");
		    }
		    Serializer.LoadMessage(stream, header);
			// memberData follows header directly; both are read through the serializer into the
			// instances made with this object, before the strings.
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

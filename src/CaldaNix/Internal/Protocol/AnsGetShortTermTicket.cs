/*
 * Holds the answer carrying a short-term ticket: an AnsHeader, then ticket and reserved as UTF-8
 * strings, with no member data block. It shares its shape with the transfer key answer. Only the
 * message number, written first and checked in Load, keeps the two from being confused.
 */
namespace CaldaNix.Internal.Protocol
{
	using System.IO;
	using System.Net;
	using CaldaNix.Internal.XDR;
	using CaldaNix.Internal.XDR.Translator;

	public sealed class AnsGetShortTermTicket : IMessage
	{
		public const int nMsgID = 68774202;

		private bool			 bSubMessageFlag;
		public	AnsHeader		 header = new AnsHeader();

		public string ticket;
		public string reserved;

		public		AnsGetShortTermTicket() : base()
		{
		    bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}
	
		public override string	GetName()
		{
			return "AnsGetShortTermTicket";
		}
	
		public override int GetLength()
		{
			int nLength = 0;
			
		    // Example: flag false gives the number's length plus header, ticket and reserved; flag
		    // true leaves out the number only.
		    if (! bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		    nLength += Serializer.GetMessageLength(header);

			nLength += Serializer.GetStringLength(ticket, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");


		    return nLength;
		}
	
		public override void Save(BinaryWriter stream)
		{
		    if (! bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		    Serializer.SaveMessage(stream, header);

			Serializer.SaveString(stream, ticket, "utf-8");
			Serializer.SaveString(stream, reserved, "utf-8");

		}
	
		public override void Load(BinaryReader stream)
		{
		    if (! bSubMessageFlag)
		    {
		    	int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		    	// Raised after four bytes were consumed and before header or ticket is touched.
		    	if (nMsgID != nMessageID) throw new XDRException("AnsGetShortTermTicket.Load() - Invalid message identifier");
		    }
		    Serializer.LoadMessage(stream, header);

			ticket = Serializer.LoadString(stream, "utf-8");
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

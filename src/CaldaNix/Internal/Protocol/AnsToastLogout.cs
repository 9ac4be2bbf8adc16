/*
 * Holds the answer to a logout: an AnsHeader and a single UTF-8 returnMessage, with no member data
 * block. GetLength, Save and Load cover these in the same order, preceded by the message number
 * unless the sub-message flag is set.
 */
namespace CaldaNix.Internal.Protocol
{
	using System.IO;
	using System.Net;
	using CaldaNix.Internal.XDR;
	using CaldaNix.Internal.XDR.Translator;

	public sealed class AnsToastLogout : IMessage
	{
		public const int nMsgID = 120897802;

		private bool			 bSubMessageFlag;
		public	AnsHeader		 header = new AnsHeader();

		public string returnMessage;

		public		AnsToastLogout() : base()
		{
		    bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}
	
		public override string	GetName()
		{
			return "AnsToastLogout";
		}
	
		public override int GetLength()
		{
			int nLength = 0;
			
		    // The total is the number's length, if counted, plus the header and the one string; it
		    // must equal what Save writes.
		    if (! bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		    nLength += Serializer.GetMessageLength(header);

			nLength += Serializer.GetStringLength(returnMessage, "utf-8");


		    return nLength;
		}
	
		public override void Save(BinaryWriter stream)
		{
		    if (! bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		    Serializer.SaveMessage(stream, header);

			Serializer.SaveString(stream, returnMessage, "utf-8");

		}
	
		public override void Load(BinaryReader stream)
		{
		    if (! bSubMessageFlag)
		    {
		    	int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		    	// Thrown before header is read, so a wrong message leaves this object's fields
		    	// unchanged.
		    	if (nMsgID != nMessageID) throw new XDRException("AnsToastLogout.Load() - Invalid message identifier");
		    }
		    Serializer.LoadMessage(stream, header);

			returnMessage = Serializer.LoadString(stream, "utf-8");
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

/*
 * Holds the answer carrying an account transfer key: an AnsHeader followed by transferKey and
 * reserved as UTF-8 strings, with no member data block. Save and Load use that order after an
 * optional leading message number, and GetLength predicts the size of what Save writes.
 */
namespace CaldaNix.Internal.Protocol
{
	using System.IO;
	using System.Net;
	using CaldaNix.Internal.XDR;
	using CaldaNix.Internal.XDR.Translator;

	public sealed class AnsGetTransferKey : IMessage
	{
		public const int nMsgID = 2429242;

		private bool			 bSubMessageFlag;
		public	AnsHeader		 header = new AnsHeader();

		public string transferKey;
		public string reserved;

		public		AnsGetTransferKey() : base()
		{
		    bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}
	
		public override string	GetName()
		{
			return "AnsGetTransferKey";
		}
	
		public override int GetLength()
		{
			int nLength = 0;
			
		    // Leave the flag false for a standalone answer so the number is counted, written and
		    // then checked by Load.
		    if (! bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		    nLength += Serializer.GetMessageLength(header);

			nLength += Serializer.GetStringLength(transferKey, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");


		    return nLength;
		}
	
		public override void Save(BinaryWriter stream)
		{
		    if (! bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		    Serializer.SaveMessage(stream, header);

			Serializer.SaveString(stream, transferKey, "utf-8");
			Serializer.SaveString(stream, reserved, "utf-8");

		}
	
		public override void Load(BinaryReader stream)
		{
		    if (! bSubMessageFlag)
		    {
		    	int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		    	if (nMsgID != nMessageID) throw new XDRException("AnsGetTransferKey.Load() - Invalid message identifier");
		    }
		    Serializer.LoadMessage(stream, header);

			// transferKey comes before reserved; swapping these two lines would silently exchange
			// the values, since both are strings.
			transferKey = Serializer.LoadString(stream, "utf-8");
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

/*
 * Holds the answer to a login status check: an AnsHeader, a ToastLoginAnsMemberData block, then
 * returnMessage and reserved as UTF-8 strings. Save writes and Load reads them in that order after
 * an optional message number. GetLength adds up the same parts, so a buffer can be sized before
 * Save.
 */
namespace CaldaNix.Internal.Protocol
{
	using System.IO;
	using System.Net;
	using CaldaNix.Internal.XDR;
	using CaldaNix.Internal.XDR.Translator;

	public sealed class AnsToastCheckLoginStatus : IMessage
	{
		public const int nMsgID = 159167210;

		/// <summary>
		/// Starts false, so a standalone answer carries its message number; set it true before
		/// GetLength, Save or Load when the answer is embedded in another message.
		/// </summary>
		private bool			 bSubMessageFlag;
		public	AnsHeader		 header = new AnsHeader();
		public	ToastLoginAnsMemberData memberData = new ToastLoginAnsMemberData();

		public string returnMessage;
		public string reserved;

		public		AnsToastCheckLoginStatus() : base()
		{
		    bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}
	
		public override string	GetName()
		{
			return "AnsToastCheckLoginStatus";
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
		    	// Any other number means the bytes belong to a different message; the exception is
		    	// thrown after four bytes were read and before header is touched.
		    	if (nMsgID != nMessageID) throw new XDRException("AnsToastCheckLoginStatus.Load() - Invalid message identifier");
		    }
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

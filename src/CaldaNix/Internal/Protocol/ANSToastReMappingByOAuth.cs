/*
 * Holds the answer to remapping an account by OAuth, with the same fields and order as the mapping
 * answer: AnsHeader, ToastLoginAnsMemberData, token, oAuthAccessToken, returnMessage, reserved.
 * GetLength sums exactly what Save writes. Load reads it back, first checking the message number
 * when the answer stands alone.
 */
namespace CaldaNix.Internal.Protocol
{
	using System.IO;
	using System.Net;
	using CaldaNix.Internal.XDR;
	using CaldaNix.Internal.XDR.Translator;

	public sealed class AnsToastReMappingByOAuth : IMessage
	{
		public const int nMsgID = 247960026;

		/// <summary>
		/// Defaults to false in the constructor; flip it before serializing when this answer is
		/// carried inside another, or the stream gains or loses four bytes against what the other
		/// side expects.
		/// </summary>
		private bool			 bSubMessageFlag;
		public	AnsHeader		 header = new AnsHeader();
		public	ToastLoginAnsMemberData memberData = new ToastLoginAnsMemberData();

		public string token;
		public string oAuthAccessToken;
		public string returnMessage;
		public string reserved;

		public		AnsToastReMappingByOAuth() : base()
		{
		    bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}
	
		public override string	GetName()
		{
			return "AnsToastReMappingByOAuth";
		}
	
		public override int GetLength()
		{
			int nLength = 0;
			
		    if (! bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		    nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetMessageLength(memberData);

			nLength += Serializer.GetStringLength(token, "utf-8");
			nLength += Serializer.GetStringLength(oAuthAccessToken, "utf-8");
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
			Serializer.SaveString(stream, oAuthAccessToken, "utf-8");
			Serializer.SaveString(stream, returnMessage, "utf-8");
			Serializer.SaveString(stream, reserved, "utf-8");

		}
	
		public override void Load(BinaryReader stream)
		{
		    if (! bSubMessageFlag)
		    {
		    	int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		    	// The exception's text names this class, so a mix-up with the mapping answer shows
		    	// which type was expected.
		    	if (nMsgID != nMessageID) throw new XDRException("AnsToastReMappingByOAuth.Load() - Invalid message identifier");
		    }
		    Serializer.LoadMessage(stream, header);
			Serializer.LoadMessage(stream, memberData);

			// The four strings are read in the order Save writes them, with oAuthAccessToken
			// second, not first as in the auto login answer.
			token = Serializer.LoadString(stream, "utf-8");
			oAuthAccessToken = Serializer.LoadString(stream, "utf-8");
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

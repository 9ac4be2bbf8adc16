/*
 * Holds the answer to mapping an account by OAuth: AnsHeader, ToastLoginAnsMemberData, then token,
 * oAuthAccessToken, returnMessage and reserved in UTF-8. The three serializing methods share this
 * order and the optional leading message number controlled by the sub-message flag. The layout
 * matches the remapping answer field for field, so only the message number distinguishes them.
 */
namespace CaldaNix.Internal.Protocol
{
	using System.IO;
	using System.Net;
	using CaldaNix.Internal.XDR;
	using CaldaNix.Internal.XDR.Translator;

	public sealed class AnsToastMappingByOAuth : IMessage
	{
		public const int nMsgID = 38871098;

		private bool			 bSubMessageFlag;
		public	AnsHeader		 header = new AnsHeader();
		public	ToastLoginAnsMemberData memberData = new ToastLoginAnsMemberData();

		public string token;
		public string oAuthAccessToken;
		public string returnMessage;
		public string reserved;

		public		AnsToastMappingByOAuth() : base()
		{
		    bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}
	
		public override string	GetName()
		{
			return "AnsToastMappingByOAuth";
		}
	
		public override int GetLength()
		{
			int nLength = 0;
			
		    if (! bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		    nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetMessageLength(memberData);

			// token precedes oAuthAccessToken here, the reverse of the auto login answer; keep
			// Save and Load in this order or the two strings swap on read.
			nLength += Serializer.GetStringLength(token, "utf-8");
			nLength += Serializer.GetStringLength(oAuthAccessToken, "utf-8");
			nLength += Serializer.GetStringLength(returnMessage, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");


		    return nLength;
		}
	
		public override void Save(BinaryWriter stream)
		{
		    // Written first so the reader can check it before parsing anything else; skipped when
		    // the answer is nested.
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
		    	if (nMsgID != nMessageID) throw new XDRException("AnsToastMappingByOAuth.Load() - Invalid message identifier");
		    }
		    Serializer.LoadMessage(stream, header);
			Serializer.LoadMessage(stream, memberData);

			// Each LoadString result replaces the field's previous value, so reusing one instance
			// for several reads keeps only the last.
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

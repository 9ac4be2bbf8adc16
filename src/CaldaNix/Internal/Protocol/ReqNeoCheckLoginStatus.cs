using System.IO;
using System.IO.Compression;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;
namespace CaldaNix.Internal.Protocol
{
	public sealed class ReqNeoCheckLoginStatus : IMessage
	{
		public const int nMsgID = 186625722;

		///////////////////////////////////////////////////////////
		private bool bSubMessageFlag;

		public string serviceDomain;
		public string oAuthProvider;
		public string clientID;
		public string clientUUID;
		public string token;
		public string reserved;
		public ReqHeader header = new ReqHeader();
		public NeoLoginReqOAuthProfile oAuthProfile = new NeoLoginReqOAuthProfile();
		public NeoLoginReqOAuthData oAuthData = new NeoLoginReqOAuthData();

		#region IMessage member methods

		public ReqNeoCheckLoginStatus()
		{
			this.bSubMessageFlag = false;
		}

		/// <summary>
		/// Get the message's id
		/// </summary>
		/// <returns>The message's id</returns>
		public override int GetID()
		{
			return nMsgID;
		}

		/// <summary>
		/// Get the message's Name
		/// </summary>
		/// <returns>The message's name</returns>
		public override string GetName()
		{
			return "ReqNeoCheckLoginStatus";
		}

		/// <summary>
		/// Gets a byte-count representing the number of bytes the message will
		/// need to be saved in binary format.
		/// </summary>
		/// <returns>The length of the message</returns>
		public override int GetLength()
		{
			int nLength = 0;

			if (this.bSubMessageFlag == false)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}

			nLength += Serializer.GetMessageLength(this.header);
			nLength += Serializer.GetStringLength(this.serviceDomain, "utf-8");
			nLength += Serializer.GetStringLength(this.oAuthProvider, "utf-8");
			nLength += Serializer.GetStringLength(this.clientID, "utf-8");
			nLength += Serializer.GetStringLength(this.clientUUID, "utf-8");
			nLength += Serializer.GetStringLength(this.token, "utf-8");
			nLength += Serializer.GetStringLength(this.reserved, "utf-8");
			nLength += Serializer.GetMessageLength(this.oAuthProfile);
			nLength += Serializer.GetMessageLength(this.oAuthData);
			return nLength;
		}

		/// <summary>
		/// Save the message to a stream.
		/// </summary>
		/// <param name="stream">The stream where the message must be saved.</param>
		/// <exception cref="System.IO.IOException">If an error occurs while reading the stream.</exception>
		/// <exception cref="XDRException">If an error occurs while saving the message.</exception>
		public override void Save(BinaryWriter stream)
		{
			if (this.bSubMessageFlag == false)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveMessage(stream, this.header);
			Serializer.SaveString(stream, this.serviceDomain, "utf-8");
			Serializer.SaveString(stream, this.oAuthProvider, "utf-8");
			Serializer.SaveString(stream, this.clientID, "utf-8");
			Serializer.SaveString(stream, this.clientUUID, "utf-8");
			Serializer.SaveString(stream, this.token, "utf-8");
			Serializer.SaveString(stream, this.reserved, "utf-8");
			Serializer.SaveMessage(stream, this.oAuthProfile);
			Serializer.SaveMessage(stream, this.oAuthData);
		}

		/// <summary>
		/// Load the message from a stream.
		/// </summary>
		/// <param name="stream">The stream from where data will be loaded</param>
		/// <exception cref="System.IO.IOException">If an error occurs while reading the stream.</exception>
		/// <exception cref="XDRException">If an error occurs while loading the message.</exception>
		public override void Load(BinaryReader stream)
		{
			if (this.bSubMessageFlag == false)
			{
				int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != nMessageID)
				{
					throw new XDRException("ReqNeoCheckLoginStatus.Load() - Invalid message identifier");
				}
			}

			Serializer.LoadMessage(stream, this.header);
			this.serviceDomain = Serializer.LoadString(stream, "utf-8");
			this.oAuthProvider = Serializer.LoadString(stream, "utf-8");
			this.clientID = Serializer.LoadString(stream, "utf-8");
			this.clientUUID = Serializer.LoadString(stream, "utf-8");
			this.token = Serializer.LoadString(stream, "utf-8");
			this.reserved = Serializer.LoadString(stream, "utf-8");
			Serializer.LoadMessage(stream, this.oAuthProfile);
			Serializer.LoadMessage(stream, this.oAuthData);
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}

		#endregion

	}

}

using System.IO;
using System.IO.Compression;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;
namespace CaldaNix.Internal.Protocol
{
	public sealed class NeoLoginReqBiData : IMessage
	{
		public const int nMsgID = 95151610;

		///////////////////////////////////////////////////////////
		private bool bSubMessageFlag;

		public string gameClientVersion;
		public string marketCode;
		public string hspVersion;
		public string networkingType;
		public string deviceOS;
		public string deviceModel;
		public string telecom;
		public string clientIP;
		public string countryCode;
		public int osNo;
		public string protocolVersion;
		public string deviceIdentifier;
		public string gameUUID;
		public string reserved;

		#region IMessage member methods

		public NeoLoginReqBiData()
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
			return "NeoLoginReqBiData";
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

			nLength += Serializer.GetStringLength(this.gameClientVersion, "utf-8");
			nLength += Serializer.GetStringLength(this.marketCode, "utf-8");
			nLength += Serializer.GetStringLength(this.hspVersion, "utf-8");
			nLength += Serializer.GetStringLength(this.networkingType, "utf-8");
			nLength += Serializer.GetStringLength(this.deviceOS, "utf-8");
			nLength += Serializer.GetStringLength(this.deviceModel, "utf-8");
			nLength += Serializer.GetStringLength(this.telecom, "utf-8");
			nLength += Serializer.GetStringLength(this.clientIP, "utf-8");
			nLength += Serializer.GetStringLength(this.countryCode, "utf-8");
			nLength += Serializer.GetIntLength(this.osNo);
			nLength += Serializer.GetStringLength(this.protocolVersion, "utf-8");
			nLength += Serializer.GetStringLength(this.deviceIdentifier, "utf-8");
			nLength += Serializer.GetStringLength(this.gameUUID, "utf-8");
			nLength += Serializer.GetStringLength(this.reserved, "utf-8");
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

			Serializer.SaveString(stream, this.gameClientVersion, "utf-8");
			Serializer.SaveString(stream, this.marketCode, "utf-8");
			Serializer.SaveString(stream, this.hspVersion, "utf-8");
			Serializer.SaveString(stream, this.networkingType, "utf-8");
			Serializer.SaveString(stream, this.deviceOS, "utf-8");
			Serializer.SaveString(stream, this.deviceModel, "utf-8");
			Serializer.SaveString(stream, this.telecom, "utf-8");
			Serializer.SaveString(stream, this.clientIP, "utf-8");
			Serializer.SaveString(stream, this.countryCode, "utf-8");
			Serializer.SaveInt(stream, this.osNo);
			Serializer.SaveString(stream, this.protocolVersion, "utf-8");
			Serializer.SaveString(stream, this.deviceIdentifier, "utf-8");
			Serializer.SaveString(stream, this.gameUUID, "utf-8");
			Serializer.SaveString(stream, this.reserved, "utf-8");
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
					throw new XDRException("NeoLoginReqBiData.Load() - Invalid message identifier");
				}
			}

			this.gameClientVersion = Serializer.LoadString(stream, "utf-8");
			this.marketCode = Serializer.LoadString(stream, "utf-8");
			this.hspVersion = Serializer.LoadString(stream, "utf-8");
			this.networkingType = Serializer.LoadString(stream, "utf-8");
			this.deviceOS = Serializer.LoadString(stream, "utf-8");
			this.deviceModel = Serializer.LoadString(stream, "utf-8");
			this.telecom = Serializer.LoadString(stream, "utf-8");
			this.clientIP = Serializer.LoadString(stream, "utf-8");
			this.countryCode = Serializer.LoadString(stream, "utf-8");
			this.osNo = Serializer.LoadInt(stream);
			this.protocolVersion = Serializer.LoadString(stream, "utf-8");
			this.deviceIdentifier = Serializer.LoadString(stream, "utf-8");
			this.gameUUID = Serializer.LoadString(stream, "utf-8");
			this.reserved = Serializer.LoadString(stream, "utf-8");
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

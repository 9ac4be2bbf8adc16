/*
 * Holds the server's reply to setting the online status, which carries only an AnsHeader, and
 * reads or writes it in a binary format. Its encoded size is the header's length, plus the message
 * ID's length when the sub-message flag is false.
 */
using System.IO;
using System.Net;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;

namespace CaldaNix.Internal.Protocol {
	/// <summary>
	/// Protocol.def -> NEO 온라인 상태 설정 응답 메시지
	/// </summary>
	public sealed class AnsNeoSetOnline : IMessage
	{
		private bool bSubMessageFlag;

		/// <summary>
		/// 추가적인 엔지니어링 정보들. 공백이 아님.
		/// </summary>
		public AnsHeader header = new AnsHeader();

		/// <summary>
		/// Load compares this against the first four bytes it reads, and that check is the only
		/// validation this class does itself.
		/// </summary>
		public const int nMsgID = 144939082;


		public AnsNeoSetOnline()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return AnsNeoSetOnline.nMsgID;
		}

		public override string GetName()
		{
			return "AnsNeoSetOnline";
		}

		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}

			nLength += Serializer.GetMessageLength(header);
			return nLength;
		}

		public override void Save(System.IO.BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveMessage(stream, header);
		}

		public override void Load(System.IO.BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nFakeMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (AnsNeoSetOnline.nMsgID != nFakeMsgId)
				{
					throw new XDRException("AnsNeoSetOnline.Load() - Invalid message identifier");
				}
			}

			// After a mismatched ID the header is never read, so it keeps its previous values.
			Serializer.LoadMessage(stream, header);
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}
}

/*
 * Defines the request messages the client writes to a binary stream for the account and profile
 * server, and reads back from one. Every class follows the same pattern. GetLength adds up the
 * byte size of the fields, Save writes them, and Load reads them back, all in one fixed field
 * order that forms the wire layout. Unless the sub-message flag is set, each message starts with
 * its own 32-bit identifier in network byte order, and Load rejects a stream whose identifier does
 * not match. Nested messages such as the request header go through Serializer, so they carry the
 * same length, save and load pattern inside the outer message.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.IO;

using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;

namespace CaldaNix.Internal.Protocol
{
	/// <summary>
	/// After the header, this request carries two strings, an int and three more strings. They
	/// appear in the order the fields are declared, and all three methods below must keep that
	/// order.
	/// </summary>
	public sealed class ReqToastWithdrawAccount : IMessage
	{
		/// <summary>
		/// Written first on the wire when this is a top-level message, and compared by Load against
		/// the incoming value. Changing it stops streams written with the old value from loading.
		/// </summary>
		public const int nMsgID = 257179098;
		/// <summary>
		/// When true, the message is nested inside another, and its identifier is neither counted,
		/// written nor read. Sender and receiver must agree on this flag, or every following field
		/// is read four bytes off.
		/// </summary>
		private bool bSubMessageFlag;

		/// <summary>
		/// Created with the instance, so Load can fill it in place through Serializer.LoadMessage
		/// rather than needing a new object.
		/// </summary>
		public ReqHeader header = new ReqHeader();
		public string serviceDomain;
		public string oAuthProvider;
		public int gameNo;
		public string clientID;
		public string clientUUID;
		public string token;

		public ReqToastWithdrawAccount()
		{
			// The flag starts false, so a fresh instance acts as a top-level message until
			// SetSubMessageFlag is called.
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "ReqToastWithdrawAccount";
		}

		/// <summary>
		/// Counts the same items Save writes, in the same order. A field added to Save or Load must
		/// be added here too, or the reported length will not match the bytes actually written.
		/// </summary>
		public override int GetLength()
		{
			int nLength = 0;
			// The identifier is counted through Serializer but written in Save directly with
			// BinaryWriter.Write(int), which emits 4 bytes. These two must stay in agreement.
			if (!bSubMessageFlag) { nLength += Serializer.GetIntLength(nMsgID); }
			nLength += Serializer.GetMessageLength(header);
			// Each string is sized with the same encoding name that Save and Load pass, so that
			// the counted bytes are the encoded bytes.
			nLength += Serializer.GetStringLength(serviceDomain, "utf-8");
			nLength += Serializer.GetStringLength(oAuthProvider, "utf-8");
			nLength += Serializer.GetIntLength(gameNo);
			nLength += Serializer.GetStringLength(clientID, "utf-8");
			nLength += Serializer.GetStringLength(clientUUID, "utf-8");
			nLength += Serializer.GetStringLength(token, "utf-8");
			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			// BinaryWriter writes little-endian, so HostToNetworkOrder swaps the identifier to
			// big-endian on little-endian hosts. Load undoes the swap with NetworkToHostOrder.
			if (!bSubMessageFlag) { stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }
			Serializer.SaveMessage(stream, header);
			Serializer.SaveString(stream, serviceDomain, "utf-8");
			Serializer.SaveString(stream, oAuthProvider, "utf-8");
			Serializer.SaveInt(stream, gameNo);
			Serializer.SaveString(stream, clientID, "utf-8");
			Serializer.SaveString(stream, clientUUID, "utf-8");
			Serializer.SaveString(stream, token, "utf-8");
		}

		/// <summary>
		/// Reads fields in exactly the order Save wrote them. A difference in order or type shifts
		/// every later field and produces garbage values or an exception.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// Reading the identifier consumes 4 bytes even when the check then fails, so after
				// the exception the stream is no longer at the start of the message.
				int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (ReqToastWithdrawAccount.nMsgID != nMsg)
				{
					throw new XDRException("ReqToastWithdrawAccount.Load() - Invalid message identifier");
				}
			}
			Serializer.LoadMessage(stream, header);
			serviceDomain = Serializer.LoadString(stream, "utf-8");
			oAuthProvider = Serializer.LoadString(stream, "utf-8");
			gameNo = Serializer.LoadInt(stream);
			clientID = Serializer.LoadString(stream, "utf-8");
			clientUUID = Serializer.LoadString(stream, "utf-8");
			token = Serializer.LoadString(stream, "utf-8");
		}

		/// <summary>
		/// Must be called before GetLength, Save or Load, since all three branch on this flag.
		/// </summary>
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}

	/// <summary>
	/// After the header come a game number, a member number, a validity value and a reserved
	/// string, in that order.
	/// </summary>
	public sealed class ReqGetTransferKey : IMessage
	{
		public const int nMsgID = 4908186;
		private bool bSubMessageFlag;

		public ReqHeader header = new ReqHeader();
		public int gameNo;
		/// <summary>
		/// A long, so it goes through the long helpers in all three methods. Changing its type
		/// would change the wire size and shift the fields after it.
		/// </summary>
		public long memberNo;
		public int validTime;
		public string reserved;

		public ReqGetTransferKey()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "ReqGetTransferKey";
		}

		/// <summary>
		/// Worked case: with the flag false, the total is the identifier, header, gameNo, memberNo,
		/// validTime and reserved. With the flag true, only the identifier term drops out.
		/// </summary>
		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag) { nLength += Serializer.GetIntLength(nMsgID); }
			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetIntLength(gameNo);
			nLength += Serializer.GetLongLength(memberNo);
			nLength += Serializer.GetIntLength(validTime);
			nLength += Serializer.GetStringLength(reserved, "utf-8");
			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag) { stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }
			Serializer.SaveMessage(stream, header);
			Serializer.SaveInt(stream, gameNo);
			Serializer.SaveLong(stream, memberNo);
			Serializer.SaveInt(stream, validTime);
			Serializer.SaveString(stream, reserved, "utf-8");
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (ReqGetTransferKey.nMsgID != nMsg)
				{
					throw new XDRException("ReqGetTransferKey.Load() - Invalid message identifier");
				}
			}
			Serializer.LoadMessage(stream, header);
			gameNo = Serializer.LoadInt(stream);
			memberNo = Serializer.LoadLong(stream);
			validTime = Serializer.LoadInt(stream);
			reserved = Serializer.LoadString(stream, "utf-8");
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}

	/// <summary>
	/// Like the transfer-key request, but it carries a transfer key and an endpoint string, then a
	/// nested biData message placed between endpoint and reserved.
	/// </summary>
	public sealed class ReqTransferAccount : IMessage
	{
		public const int nMsgID = 136760362;
		private bool bSubMessageFlag;

		public ReqHeader header = new ReqHeader();
		public int gameNo;
		public long memberNo;
		public string transferKey;
		public string endpoint;
		/// <summary>
		/// Created with the instance so Load can fill it in place. Its own fields decide how many
		/// bytes it adds, so changes inside ToastLoginReqBiData change this message's length too.
		/// </summary>
		public ToastLoginReqBiData biData = new ToastLoginReqBiData();
		public string reserved;

		public ReqTransferAccount()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "ReqTransferAccount";
		}

		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag) { nLength += Serializer.GetIntLength(nMsgID); }
			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetIntLength(gameNo);
			nLength += Serializer.GetLongLength(memberNo);
			nLength += Serializer.GetStringLength(transferKey, "utf-8");
			nLength += Serializer.GetStringLength(endpoint, "utf-8");
			// The nested message's size is counted at the same position where Save writes it and
			// Load reads it, so reserved follows it on the wire.
			nLength += Serializer.GetMessageLength(biData);
			nLength += Serializer.GetStringLength(reserved, "utf-8");
			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag) { stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }
			Serializer.SaveMessage(stream, header);
			Serializer.SaveInt(stream, gameNo);
			Serializer.SaveLong(stream, memberNo);
			Serializer.SaveString(stream, transferKey, "utf-8");
			Serializer.SaveString(stream, endpoint, "utf-8");
			Serializer.SaveMessage(stream, biData);
			Serializer.SaveString(stream, reserved, "utf-8");
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (ReqTransferAccount.nMsgID != nMsg)
				{
					throw new XDRException("ReqTransferAccount.Load() - Invalid message identifier");
				}
			}
			Serializer.LoadMessage(stream, header);
			gameNo = Serializer.LoadInt(stream);
			memberNo = Serializer.LoadLong(stream);
			transferKey = Serializer.LoadString(stream, "utf-8");
			endpoint = Serializer.LoadString(stream, "utf-8");
			Serializer.LoadMessage(stream, biData);
			reserved = Serializer.LoadString(stream, "utf-8");
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}
	
	/// <summary>
	/// The smallest of the ticket requests: the header, game number, member number and reserved
	/// string.
	/// </summary>
	public sealed class ReqGetShortTermTicket : IMessage
	{
		public const int nMsgID = 253711354;
		private bool bSubMessageFlag;

		public ReqHeader header = new ReqHeader();
		public int gameNo;
		public long memberNo;
		public string reserved;

		public ReqGetShortTermTicket()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "ReqGetShortTermTicket";
		}

		public override int GetLength()
		{
			int nLength = 0;
			// The four identifier bytes appear in the total only for a top-level message, matching
			// the same condition in Save and Load.
			if (!bSubMessageFlag) { nLength += Serializer.GetIntLength(nMsgID); }
			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetIntLength(gameNo);
			nLength += Serializer.GetLongLength(memberNo);
			nLength += Serializer.GetStringLength(reserved, "utf-8");
			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag) { stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }
			Serializer.SaveMessage(stream, header);
			Serializer.SaveInt(stream, gameNo);
			Serializer.SaveLong(stream, memberNo);
			Serializer.SaveString(stream, reserved, "utf-8");
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (ReqGetShortTermTicket.nMsgID != nMsg)
				{
					throw new XDRException("ReqGetShortTermTicket.Load() - Invalid message identifier");
				}
			}
			Serializer.LoadMessage(stream, header);
			gameNo = Serializer.LoadInt(stream);
			memberNo = Serializer.LoadLong(stream);
			reserved = Serializer.LoadString(stream, "utf-8");
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}

	/// <summary>
	/// Has the same layout as ReqGetShortTermTicket, except that a ticket string sits between
	/// memberNo and reserved.
	/// </summary>
	public sealed class ReqCheckShortTermTicket : IMessage
	{
		public const int nMsgID = 213018026;
		private bool bSubMessageFlag;

		public ReqHeader header = new ReqHeader();
		public int gameNo;
		public long memberNo;
		public string ticket;
		public string reserved;

		public ReqCheckShortTermTicket()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "ReqCheckShortTermTicket";
		}

		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag) { nLength += Serializer.GetIntLength(nMsgID); }
			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetIntLength(gameNo);
			nLength += Serializer.GetLongLength(memberNo);
			nLength += Serializer.GetStringLength(ticket, "utf-8");
			nLength += Serializer.GetStringLength(reserved, "utf-8");
			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag) { stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }
			Serializer.SaveMessage(stream, header);
			Serializer.SaveInt(stream, gameNo);
			Serializer.SaveLong(stream, memberNo);
			// The ticket goes out in Save before reserved, and Load reads it back in that
			// position, so the two strings cannot be swapped on one side alone.
			Serializer.SaveString(stream, ticket, "utf-8");
			Serializer.SaveString(stream, reserved, "utf-8");
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (ReqCheckShortTermTicket.nMsgID != nMsg)
				{
					throw new XDRException("ReqCheckShortTermTicket.Load() - Invalid message identifier");
				}
			}
			Serializer.LoadMessage(stream, header);
			gameNo = Serializer.LoadInt(stream);
			memberNo = Serializer.LoadLong(stream);
			ticket = Serializer.LoadString(stream, "utf-8");
			reserved = Serializer.LoadString(stream, "utf-8");
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}

	/// <summary>
	/// The only message here with a variable-length part: a count, followed by that many member
	/// numbers.
	/// </summary>
	public sealed class ReqGetProfileOnlineList : IMessage
	{
		public const int nMsgID = 49779066;
		private bool bSubMessageFlag;

		public ReqHeader header = new ReqHeader();
		public long requesterMemberNo;
		/// <summary>
		/// Created up front so Load can clear and refill it. An empty list is written as a count of
		/// 0 with no numbers after it.
		/// </summary>
		public List<long> memberNoList = new List<long>();

		public ReqGetProfileOnlineList()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "ReqGetProfileOnlineList";
		}

		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag) { nLength += Serializer.GetIntLength(nMsgID); }
			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetLongLength(requesterMemberNo);
			// A fixed 4 bytes for the list count, matching the int that Save writes with
			// BinaryWriter. For three members, the list part comes to 4 plus three GetLongLength
			// results.
			nLength += 4;
			foreach (long per in memberNoList)
			{
				nLength += Serializer.GetLongLength(per);
			}
			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag) { stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }
			Serializer.SaveMessage(stream, header);
			Serializer.SaveLong(stream, requesterMemberNo);
			// The count goes out as a big-endian 32-bit int written directly, not through
			// Serializer. Load reads it back the same way before the elements.
			stream.Write(IPAddress.HostToNetworkOrder(memberNoList.Count));
			foreach (long per in memberNoList)
			{
				Serializer.SaveLong(stream, per);
			}
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (ReqGetProfileOnlineList.nMsgID != nMsg)
				{
					throw new XDRException("ReqGetProfileOnlineList.Load() - Invalid message identifier");
				}
			}
			Serializer.LoadMessage(stream, header);
			requesterMemberNo = Serializer.LoadLong(stream);
			// Cleared first, so loading into a reused instance replaces the previous list instead
			// of appending to it.
			memberNoList.Clear();
			// A count of zero or less leaves the list empty, because the loop body never runs.
			int nMemberNoList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < nMemberNoList; ++i)
			{
				long per = Serializer.LoadLong(stream);
				memberNoList.Add(per);
			}
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}

	/// <summary>
	/// Two longs follow the header: requesterMemberNo, then memberNo. Swapping their order on one
	/// side would silently exchange the two values.
	/// </summary>
	public sealed class ReqGetProfileDetail : IMessage
	{
		public const int nMsgID = 167459338;
		private bool bSubMessageFlag;

		public ReqHeader header = new ReqHeader();
		public long requesterMemberNo;
		public long memberNo;

		public ReqGetProfileDetail()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "ReqGetProfileDetail";
		}

		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag) { nLength += Serializer.GetIntLength(nMsgID); }
			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetLongLength(requesterMemberNo);
			nLength += Serializer.GetLongLength(memberNo);
			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag) { stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }
			Serializer.SaveMessage(stream, header);
			Serializer.SaveLong(stream, requesterMemberNo);
			Serializer.SaveLong(stream, memberNo);
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (ReqGetProfileDetail.nMsgID != nMsg)
				{
					throw new XDRException("ReqGetProfileDetail.Load() - Invalid message identifier");
				}
			}
			Serializer.LoadMessage(stream, header);
			requesterMemberNo = Serializer.LoadLong(stream);
			memberNo = Serializer.LoadLong(stream);
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}

	/// <summary>
	/// A member number followed by one utf-8 string. ReqSetTodayWord and ReqSetBirthDate below use
	/// exactly this layout.
	/// </summary>
	public sealed class ReqSetNickname : IMessage
	{
		public const int nMsgID = 27595642;
		private bool bSubMessageFlag;

		public ReqHeader header = new ReqHeader();
		public long memberNo;
		public string nickname;

		public ReqSetNickname()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "ReqSetNickname";
		}

		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag) { nLength += Serializer.GetIntLength(nMsgID); }
			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetLongLength(memberNo);
			nLength += Serializer.GetStringLength(nickname, "utf-8");
			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag) { stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }
			Serializer.SaveMessage(stream, header);
			Serializer.SaveLong(stream, memberNo);
			Serializer.SaveString(stream, nickname, "utf-8");
		}

		/// <summary>
		/// Reads memberNo before nickname, mirroring Save.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (ReqSetNickname.nMsgID != nMsg)
				{
					throw new XDRException("ReqSetNickname.Load() - Invalid message identifier");
				}
			}
			Serializer.LoadMessage(stream, header);
			memberNo = Serializer.LoadLong(stream);
			nickname = Serializer.LoadString(stream, "utf-8");
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}

	/// <summary>
	/// Has the same field layout as ReqSetNickname, so on the wire only the identifier tells the
	/// two apart. When the sub-message flag is set, no identifier is read, and nothing in the bytes
	/// distinguishes them.
	/// </summary>
	public sealed class ReqSetTodayWord : IMessage
	{
		public const int nMsgID = 48290874;
		private bool bSubMessageFlag;

		public ReqHeader header = new ReqHeader();
		public long memberNo;
		public string todayWord;

		public ReqSetTodayWord()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "ReqSetTodayWord";
		}

		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag) { nLength += Serializer.GetIntLength(nMsgID); }
			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetLongLength(memberNo);
			nLength += Serializer.GetStringLength(todayWord, "utf-8");
			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag) { stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }
			Serializer.SaveMessage(stream, header);
			Serializer.SaveLong(stream, memberNo);
			Serializer.SaveString(stream, todayWord, "utf-8");
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// This identifier check is what stops a ReqSetNickname or ReqSetBirthDate stream
				// from loading as this message, since their fields would otherwise read
				// identically.
				int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (ReqSetTodayWord.nMsgID != nMsg)
				{
					throw new XDRException("ReqSetTodayWord.Load() - Invalid message identifier");
				}
			}
			Serializer.LoadMessage(stream, header);
			memberNo = Serializer.LoadLong(stream);
			todayWord = Serializer.LoadString(stream, "utf-8");
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}
	/// <summary>
	/// birthDate is sent as a plain string. The code here applies no date format or check, so
	/// whatever text the caller sets is written as it is.
	/// </summary>
	public sealed class ReqSetBirthDate : IMessage
	{
		public const int nMsgID = 16726138;
		private bool bSubMessageFlag;

		public ReqHeader header = new ReqHeader();
		public long memberNo;
		public string birthDate;

		public ReqSetBirthDate()
		{
			bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "ReqSetBirthDate";
		}

		/// <summary>
		/// Uses the same sum as ReqSetNickname: the identifier when top-level, then the header, one
		/// long, and one utf-8 string.
		/// </summary>
		public override int GetLength()
		{
			int nLength = 0;
			if (!bSubMessageFlag) { nLength += Serializer.GetIntLength(nMsgID); }
			nLength += Serializer.GetMessageLength(header);
			nLength += Serializer.GetLongLength(memberNo);
			nLength += Serializer.GetStringLength(birthDate, "utf-8");
			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag) { stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }
			Serializer.SaveMessage(stream, header);
			Serializer.SaveLong(stream, memberNo);
			Serializer.SaveString(stream, birthDate, "utf-8");
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (ReqSetBirthDate.nMsgID != nMsg)
				{
					throw new XDRException("ReqSetBirthDate.Load() - Invalid message identifier");
				}
			}
			Serializer.LoadMessage(stream, header);
			memberNo = Serializer.LoadLong(stream);
			birthDate = Serializer.LoadString(stream, "utf-8");
		}

		/// <summary>
		/// As with every message here, set this before sizing, saving or loading, because the
		/// identifier handling in all three depends on it.
		/// </summary>
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}
}

/*
 * Five login-related request messages live here, and each can work out its encoded size, write
 * itself to a BinaryWriter and read itself back from a BinaryReader. Every class follows the same
 * pattern: an optional leading 32-bit message identifier in network byte order, then its fields in
 * a fixed order, with strings encoded as UTF-8 and nested structures handed to Serializer.
 * GetLength, Save and Load walk the same field list in the same order, so a change to one must be
 * repeated in the other two, or the computed size and the decoded fields drift apart. A
 * per-instance sub-message flag turns the leading identifier off in all three methods at once.
 */
using System;
using System.IO;
using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;


namespace CaldaNix.Internal.Protocol
{
	/**
	* ReqToastUpdateLoginStatus
	* Toast User Login 상태 변경
	* @package  CaldaNix.Internal.Protocol
	*/
	public sealed class ReqToastUpdateLoginStatus : IMessage
	{
		/// <summary>
		/// Identifier written ahead of the body and checked again by Load, which rejects any other
		/// value, so it must match the value the peer uses for this message.
		/// </summary>
		public const int nMsgID = 252488234;

		/// <summary>
		/// When true, the leading identifier is left out of GetLength, Save and Load alike; a new
		/// instance starts with it false.
		/// </summary>
		private bool             bSubMessageFlag;
		/// <summary>
		/// Nested parts are created up front because Save, Load and GetLength pass the existing
		/// instance to Serializer, and Load fills these objects in place instead of assigning new
		/// ones, so they must exist before a read.
		/// </summary>
		public  ReqHeader        header        = new ReqHeader();
		public  String           serviceDomain;
		public  String           oAuthProvider;
		public  int              gameNo;
		public  String           clientID;
		public  String           clientUUID;
		public  String           token;
		public  long             memberNo;
		public  String           endpoint;
		public  String           reserved;
		public  ToastLoginReqOAuthProfile  oAuthProfile = new ToastLoginReqOAuthProfile();
		public  ToastLoginReqOAuthData  oAuthData    = new ToastLoginReqOAuthData();
		public  ToastLoginReqBiData  biData       = new ToastLoginReqBiData();

	//------------------------------------------------------------------------
	public ReqToastUpdateLoginStatus()
	{
		// Starts as a top-level message, so the identifier is counted, written and checked unless
		// SetSubMessageFlag(true) is called first.
		bSubMessageFlag = false;
	}

	//------------------------------------------------------------------------
	public override int GetID()
	{
		return nMsgID;
	}


	//------------------------------------------------------------------------
	public override string GetName()
	{
		return "ReqToastUpdateLoginStatus";
	}


	//------------------------------------------------------------------------
	public override int GetLength()
	{
		int nTotalLength = 0;

		// The identifier is counted only for a top-level message; with the flag set, the result is
		// just the sum of the body fields below.
		if (false == bSubMessageFlag)
		{
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		// The set of fields summed here must match exactly what Save writes, or a buffer sized
		// from this result will be too small or too large.
		nTotalLength += Serializer.GetMessageLength(header);
		nTotalLength += Serializer.GetStringLength(serviceDomain, "utf-8");
		nTotalLength += Serializer.GetStringLength(oAuthProvider, "utf-8");
		nTotalLength += Serializer.GetIntLength(gameNo);
		nTotalLength += Serializer.GetStringLength(clientID, "utf-8");
		nTotalLength += Serializer.GetStringLength(clientUUID, "utf-8");
		nTotalLength += Serializer.GetStringLength(token, "utf-8");
		nTotalLength += Serializer.GetLongLength(memberNo);
		nTotalLength += Serializer.GetStringLength(endpoint, "utf-8");
		nTotalLength += Serializer.GetStringLength(reserved, "utf-8");
		nTotalLength += Serializer.GetMessageLength(oAuthProfile);
		nTotalLength += Serializer.GetMessageLength(oAuthData);
		nTotalLength += Serializer.GetMessageLength(biData);

		return nTotalLength;
	}

	//------------------------------------------------------------------------
	public override void Save(BinaryWriter stream)
	{
		if (false == bSubMessageFlag)
		{
			// HostToNetworkOrder reverses the bytes on a little-endian host, and BinaryWriter
			// writes little-endian, so on such a host an ID of 0x01020304 goes out as bytes 01 02
			// 03 04, most significant first.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, header);
		// From here on the order defines the wire layout: this message writes token before
		// memberNo and endpoint, while ReqToastMappingByOAuth writes endpoint before token, so
		// each class must follow its own peer definition rather than its neighbours.
		Serializer.SaveString(stream, serviceDomain, "utf-8");
		Serializer.SaveString(stream, oAuthProvider, "utf-8");
		Serializer.SaveInt(stream, gameNo);
		Serializer.SaveString(stream, clientID, "utf-8");
		Serializer.SaveString(stream, clientUUID, "utf-8");
		Serializer.SaveString(stream, token, "utf-8");
		Serializer.SaveLong(stream, memberNo);
		Serializer.SaveString(stream, endpoint, "utf-8");
		Serializer.SaveString(stream, reserved, "utf-8");
		// The three nested parts come after all scalar fields, so Load can only reach them once
		// every string and number before them has been read with the correct length.
		Serializer.SaveMessage(stream, oAuthProfile);
		Serializer.SaveMessage(stream, oAuthData);
		Serializer.SaveMessage(stream, biData);
	}
	
	//------------------------------------------------------------------------
	public override void Load(BinaryReader stream)
	{
		if (false == bSubMessageFlag)
		{
			// Mirrors Save: reads the big-endian identifier and converts it to host order before
			// comparing.
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch stops decoding before any body field is read, so a stream holding a
			// different message type raises XDRException instead of filling this object with
			// misparsed data; the four bytes already read are not given back to the stream.
			if (nMsgID != nMessageID)
			{
				throw new XDRException("ReqToastUpdateLoginStatus.Load() - Invalid message identifier");
			}
		}
		// Reads must follow the exact order of Save; swapping two string fields would still parse
		// but put each value into the wrong field.
		Serializer.LoadMessage(stream, header);
		serviceDomain = Serializer.LoadString(stream, "utf-8");
		oAuthProvider = Serializer.LoadString(stream, "utf-8");
		gameNo = Serializer.LoadInt(stream);
		clientID = Serializer.LoadString(stream, "utf-8");
		clientUUID = Serializer.LoadString(stream, "utf-8");
		token = Serializer.LoadString(stream, "utf-8");
		memberNo = Serializer.LoadLong(stream);
		endpoint = Serializer.LoadString(stream, "utf-8");
		reserved = Serializer.LoadString(stream, "utf-8");
		Serializer.LoadMessage(stream, oAuthProfile);
		Serializer.LoadMessage(stream, oAuthData);
		Serializer.LoadMessage(stream, biData);
	}

	//------------------------------------------------------------------------
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Must be set before GetLength, Save or Load and must agree on both sides: if the sender
		// omits the identifier while the reader expects it, the reader takes the first body bytes
		// as the ID and throws.
		this.bSubMessageFlag = bSubMessageFlag;
	}


	//------------------------------------------------------------------------
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}



	}


	/**
	* ReqToastGuestLogin
	* 게스트 로그인
	* @package  CaldaNix.Internal.Protocol
	*/
	public sealed class ReqToastGuestLogin : IMessage
	{
		/// <summary>
		/// Identifier for the guest variant, whose body is a subset of the login-status request: no
		/// memberNo and no OAuth profile or data parts, only biData at the end.
		/// </summary>
		public const int nMsgID = 263180170;

		private bool             bSubMessageFlag;
		public  ReqHeader        header        = new ReqHeader();
		public  String           serviceDomain;
		public  String           oAuthProvider;
		public  int              gameNo;
		public  String           clientID;
		public  String           clientUUID;
		public  String           token;
		public  String           endpoint;
		public  String           reserved;
		/// <summary>
		/// The only nested part besides header, so it is always the last thing written and read.
		/// </summary>
		public  ToastLoginReqBiData  biData       = new ToastLoginReqBiData();

	//------------------------------------------------------------------------
	public ReqToastGuestLogin()
	{
		bSubMessageFlag = false;
	}

	//------------------------------------------------------------------------
	public override int GetID()
	{
		return nMsgID;
	}


	//------------------------------------------------------------------------
	public override string GetName()
	{
		return "ReqToastGuestLogin";
	}


	//------------------------------------------------------------------------
	public override int GetLength()
	{
		int nTotalLength = 0;

		if (false == bSubMessageFlag)
		{
			// Same rule as the other messages: the identifier is counted only when this is not a
			// sub-message.
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		nTotalLength += Serializer.GetMessageLength(header);
		nTotalLength += Serializer.GetStringLength(serviceDomain, "utf-8");
		nTotalLength += Serializer.GetStringLength(oAuthProvider, "utf-8");
		nTotalLength += Serializer.GetIntLength(gameNo);
		nTotalLength += Serializer.GetStringLength(clientID, "utf-8");
		nTotalLength += Serializer.GetStringLength(clientUUID, "utf-8");
		nTotalLength += Serializer.GetStringLength(token, "utf-8");
		// endpoint follows token here, as in the login-status request; the count order does not
		// change the sum, but the fields counted must match Save.
		nTotalLength += Serializer.GetStringLength(endpoint, "utf-8");
		nTotalLength += Serializer.GetStringLength(reserved, "utf-8");
		nTotalLength += Serializer.GetMessageLength(biData);

		return nTotalLength;
	}

	//------------------------------------------------------------------------
	public override void Save(BinaryWriter stream)
	{
		if (false == bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, header);
		Serializer.SaveString(stream, serviceDomain, "utf-8");
		Serializer.SaveString(stream, oAuthProvider, "utf-8");
		Serializer.SaveInt(stream, gameNo);
		Serializer.SaveString(stream, clientID, "utf-8");
		Serializer.SaveString(stream, clientUUID, "utf-8");
		Serializer.SaveString(stream, token, "utf-8");
		// Written after token and before reserved; Load reads in the same order.
		Serializer.SaveString(stream, endpoint, "utf-8");
		Serializer.SaveString(stream, reserved, "utf-8");
		Serializer.SaveMessage(stream, biData);
	}
	
	//------------------------------------------------------------------------
	public override void Load(BinaryReader stream)
	{
		if (false == bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != nMessageID)
			{
				// Thrown after the four identifier bytes have been consumed, leaving the stream at
				// the start of this message's body.
				throw new XDRException("ReqToastGuestLogin.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, header);
		serviceDomain = Serializer.LoadString(stream, "utf-8");
		oAuthProvider = Serializer.LoadString(stream, "utf-8");
		gameNo = Serializer.LoadInt(stream);
		clientID = Serializer.LoadString(stream, "utf-8");
		clientUUID = Serializer.LoadString(stream, "utf-8");
		token = Serializer.LoadString(stream, "utf-8");
		endpoint = Serializer.LoadString(stream, "utf-8");
		reserved = Serializer.LoadString(stream, "utf-8");
		Serializer.LoadMessage(stream, biData);
	}

	//------------------------------------------------------------------------
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Switches the identifier off or on for GetLength, Save and Load together; it must be set
		// consistently with the side that produced or will read the bytes.
		this.bSubMessageFlag = bSubMessageFlag;
	}


	//------------------------------------------------------------------------
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}



	}


	/**
	* ReqToastMappingByOAuth
	* OAuth 토큰으로 토스트 유저 매핑
	* @package  CaldaNix.Internal.Protocol
	*/
	public sealed class ReqToastMappingByOAuth : IMessage
	{
		/// <summary>
		/// Identifier for the OAuth mapping request, which carries the same fields as the
		/// login-status request except memberNo, with endpoint placed before token.
		/// </summary>
		public const int nMsgID = 249132266;

		private bool             bSubMessageFlag;
		public  ReqHeader        header        = new ReqHeader();
		public  String           serviceDomain;
		public  String           oAuthProvider;
		public  int              gameNo;
		public  String           clientID;
		public  String           clientUUID;
		public  String           endpoint;
		public  String           token;
		public  String           reserved;
		public  ToastLoginReqOAuthProfile  oAuthProfile = new ToastLoginReqOAuthProfile();
		public  ToastLoginReqOAuthData  oAuthData    = new ToastLoginReqOAuthData();
		public  ToastLoginReqBiData  biData       = new ToastLoginReqBiData();

	//------------------------------------------------------------------------
	public ReqToastMappingByOAuth()
	{
		// Starts as a top-level message, so the identifier is written and checked by default.
		bSubMessageFlag = false;
	}

	//------------------------------------------------------------------------
	public override int GetID()
	{
		return nMsgID;
	}


	//------------------------------------------------------------------------
	public override string GetName()
	{
		return "ReqToastMappingByOAuth";
	}


	//------------------------------------------------------------------------
	public override int GetLength()
	{
		int nTotalLength = 0;

		if (false == bSubMessageFlag)
		{
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		nTotalLength += Serializer.GetMessageLength(header);
		nTotalLength += Serializer.GetStringLength(serviceDomain, "utf-8");
		nTotalLength += Serializer.GetStringLength(oAuthProvider, "utf-8");
		nTotalLength += Serializer.GetIntLength(gameNo);
		nTotalLength += Serializer.GetStringLength(clientID, "utf-8");
		nTotalLength += Serializer.GetStringLength(clientUUID, "utf-8");
		// Order here does not affect the total, but keeping it aligned with Save makes it easy to
		// check that no field is counted twice or missed.
		nTotalLength += Serializer.GetStringLength(endpoint, "utf-8");
		nTotalLength += Serializer.GetStringLength(token, "utf-8");
		nTotalLength += Serializer.GetStringLength(reserved, "utf-8");
		nTotalLength += Serializer.GetMessageLength(oAuthProfile);
		nTotalLength += Serializer.GetMessageLength(oAuthData);
		nTotalLength += Serializer.GetMessageLength(biData);

		return nTotalLength;
	}

	//------------------------------------------------------------------------
	public override void Save(BinaryWriter stream)
	{
		if (false == bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, header);
		Serializer.SaveString(stream, serviceDomain, "utf-8");
		Serializer.SaveString(stream, oAuthProvider, "utf-8");
		Serializer.SaveInt(stream, gameNo);
		Serializer.SaveString(stream, clientID, "utf-8");
		Serializer.SaveString(stream, clientUUID, "utf-8");
		// Unlike ReqToastUpdateLoginStatus, endpoint is written before token; a reader that used
		// the login-status order would swap the two values without any error.
		Serializer.SaveString(stream, endpoint, "utf-8");
		Serializer.SaveString(stream, token, "utf-8");
		Serializer.SaveString(stream, reserved, "utf-8");
		Serializer.SaveMessage(stream, oAuthProfile);
		Serializer.SaveMessage(stream, oAuthData);
		Serializer.SaveMessage(stream, biData);
	}
	
	//------------------------------------------------------------------------
	public override void Load(BinaryReader stream)
	{
		if (false == bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Any other identifier, including that of a neighbouring message with a similar
			// layout, is rejected here before the body is read.
			if (nMsgID != nMessageID)
			{
				throw new XDRException("ReqToastMappingByOAuth.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, header);
		serviceDomain = Serializer.LoadString(stream, "utf-8");
		oAuthProvider = Serializer.LoadString(stream, "utf-8");
		gameNo = Serializer.LoadInt(stream);
		clientID = Serializer.LoadString(stream, "utf-8");
		clientUUID = Serializer.LoadString(stream, "utf-8");
		// Read order matches Save: endpoint first, then token.
		endpoint = Serializer.LoadString(stream, "utf-8");
		token = Serializer.LoadString(stream, "utf-8");
		reserved = Serializer.LoadString(stream, "utf-8");
		Serializer.LoadMessage(stream, oAuthProfile);
		Serializer.LoadMessage(stream, oAuthData);
		Serializer.LoadMessage(stream, biData);
	}

	//------------------------------------------------------------------------
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Affects only the leading identifier; the body layout is the same either way.
		this.bSubMessageFlag = bSubMessageFlag;
	}


	//------------------------------------------------------------------------
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}



	}

	/**
	* ReqToastReMappingByOAuth
	* OAuth 토큰으로 토스트 유저 매핑
	* @package  CaldaNix.Internal.Protocol
	*/
	public sealed class ReqToastReMappingByOAuth : IMessage
	{
		/// <summary>
		/// Identifier for the re-mapping request, whose layout equals ReqToastMappingByOAuth plus
		/// overwriteYN between token and reserved.
		/// </summary>
		public const int nMsgID = 239772650;

		private bool             bSubMessageFlag;
		public  ReqHeader        header        = new ReqHeader();
		public  String           serviceDomain;
		public  String           oAuthProvider;
		public  int              gameNo;
		public  String           clientID;
		public  String           clientUUID;
		public  String           endpoint;
		public  String           token;
		/// <summary>
		/// Sent as a UTF-8 string rather than a bool; no value is checked here, so whatever is
		/// stored is written as is.
		/// </summary>
		public  String           overwriteYN;
		public  String           reserved;
		public  ToastLoginReqOAuthProfile  oAuthProfile = new ToastLoginReqOAuthProfile();
		public  ToastLoginReqOAuthData  oAuthData    = new ToastLoginReqOAuthData();
		public  ToastLoginReqBiData  biData       = new ToastLoginReqBiData();

	//------------------------------------------------------------------------
	public ReqToastReMappingByOAuth()
	{
		bSubMessageFlag = false;
	}

	//------------------------------------------------------------------------
	public override int GetID()
	{
		return nMsgID;
	}


	//------------------------------------------------------------------------
	public override string GetName()
	{
		return "ReqToastReMappingByOAuth";
	}


	//------------------------------------------------------------------------
	public override int GetLength()
	{
		int nTotalLength = 0;

		if (false == bSubMessageFlag)
		{
			// Counted only for a top-level message, the same as in Save and Load.
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		nTotalLength += Serializer.GetMessageLength(header);
		nTotalLength += Serializer.GetStringLength(serviceDomain, "utf-8");
		nTotalLength += Serializer.GetStringLength(oAuthProvider, "utf-8");
		nTotalLength += Serializer.GetIntLength(gameNo);
		nTotalLength += Serializer.GetStringLength(clientID, "utf-8");
		nTotalLength += Serializer.GetStringLength(clientUUID, "utf-8");
		nTotalLength += Serializer.GetStringLength(endpoint, "utf-8");
		nTotalLength += Serializer.GetStringLength(token, "utf-8");
		// overwriteYN has to be counted here as well as written in Save; leaving it out of either
		// one puts the size out of step with the bytes.
		nTotalLength += Serializer.GetStringLength(overwriteYN, "utf-8");
		nTotalLength += Serializer.GetStringLength(reserved, "utf-8");
		nTotalLength += Serializer.GetMessageLength(oAuthProfile);
		nTotalLength += Serializer.GetMessageLength(oAuthData);
		nTotalLength += Serializer.GetMessageLength(biData);

		return nTotalLength;
	}

	//------------------------------------------------------------------------
	public override void Save(BinaryWriter stream)
	{
		if (false == bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, header);
		Serializer.SaveString(stream, serviceDomain, "utf-8");
		Serializer.SaveString(stream, oAuthProvider, "utf-8");
		Serializer.SaveInt(stream, gameNo);
		Serializer.SaveString(stream, clientID, "utf-8");
		Serializer.SaveString(stream, clientUUID, "utf-8");
		Serializer.SaveString(stream, endpoint, "utf-8");
		Serializer.SaveString(stream, token, "utf-8");
		// Placed between token and reserved; the receiver has to read it at the same position.
		Serializer.SaveString(stream, overwriteYN, "utf-8");
		Serializer.SaveString(stream, reserved, "utf-8");
		Serializer.SaveMessage(stream, oAuthProfile);
		Serializer.SaveMessage(stream, oAuthData);
		Serializer.SaveMessage(stream, biData);
	}
	
	//------------------------------------------------------------------------
	public override void Load(BinaryReader stream)
	{
		if (false == bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Because this layout differs from ReqToastMappingByOAuth by just one field, the
			// identifier check is what keeps a stream of one type from being decoded as the other.
			if (nMsgID != nMessageID)
			{
				throw new XDRException("ReqToastReMappingByOAuth.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, header);
		serviceDomain = Serializer.LoadString(stream, "utf-8");
		oAuthProvider = Serializer.LoadString(stream, "utf-8");
		gameNo = Serializer.LoadInt(stream);
		clientID = Serializer.LoadString(stream, "utf-8");
		clientUUID = Serializer.LoadString(stream, "utf-8");
		endpoint = Serializer.LoadString(stream, "utf-8");
		token = Serializer.LoadString(stream, "utf-8");
		// Read after token and before reserved, matching Save; a peer lacking this field would
		// misread reserved and every nested part after it.
		overwriteYN = Serializer.LoadString(stream, "utf-8");
		reserved = Serializer.LoadString(stream, "utf-8");
		Serializer.LoadMessage(stream, oAuthProfile);
		Serializer.LoadMessage(stream, oAuthData);
		Serializer.LoadMessage(stream, biData);
	}

	//------------------------------------------------------------------------
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Set before encoding or decoding so the identifier handling matches the stream.
		this.bSubMessageFlag = bSubMessageFlag;
	}


	//------------------------------------------------------------------------
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}



	}

	/**
	* ReqToastLogout
	* 토스트 유저 로그아웃
	* @package  CaldaNix.Internal.Protocol
	*/
	public sealed class ReqToastLogout : IMessage
	{
		/// <summary>
		/// Identifier for the logout request, the smallest body here: no clientUUID, endpoint,
		/// reserved, memberNo or OAuth parts, ending with biData.
		/// </summary>
		public const int nMsgID = 146154330;

		private bool             bSubMessageFlag;
		public  ReqHeader        header        = new ReqHeader();
		public  String           serviceDomain;
		public  String           oAuthProvider;
		public  int              gameNo;
		public  String           clientID;
		public  String           token;
		public  ToastLoginReqBiData  biData       = new ToastLoginReqBiData();

	//------------------------------------------------------------------------
	public ReqToastLogout()
	{
		// Starts as a top-level message, so the identifier is written and checked by default.
		bSubMessageFlag = false;
	}

	//------------------------------------------------------------------------
	public override int GetID()
	{
		return nMsgID;
	}


	//------------------------------------------------------------------------
	public override string GetName()
	{
		return "ReqToastLogout";
	}


	//------------------------------------------------------------------------
	public override int GetLength()
	{
		int nTotalLength = 0;

		if (false == bSubMessageFlag)
		{
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		// Only header, four text fields, gameNo and biData make up the body, so the size is the
		// identifier plus these parts.
		nTotalLength += Serializer.GetMessageLength(header);
		nTotalLength += Serializer.GetStringLength(serviceDomain, "utf-8");
		nTotalLength += Serializer.GetStringLength(oAuthProvider, "utf-8");
		nTotalLength += Serializer.GetIntLength(gameNo);
		nTotalLength += Serializer.GetStringLength(clientID, "utf-8");
		nTotalLength += Serializer.GetStringLength(token, "utf-8");
		nTotalLength += Serializer.GetMessageLength(biData);

		return nTotalLength;
	}

	//------------------------------------------------------------------------
	public override void Save(BinaryWriter stream)
	{
		if (false == bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, header);
		Serializer.SaveString(stream, serviceDomain, "utf-8");
		Serializer.SaveString(stream, oAuthProvider, "utf-8");
		Serializer.SaveInt(stream, gameNo);
		Serializer.SaveString(stream, clientID, "utf-8");
		// token is the last string field here, followed only by biData.
		Serializer.SaveString(stream, token, "utf-8");
		Serializer.SaveMessage(stream, biData);
	}
	
	//------------------------------------------------------------------------
	public override void Load(BinaryReader stream)
	{
		if (false == bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != nMessageID)
			{
				// Thrown before any body field is read, so none of this object's fields change on
				// a mismatch.
				throw new XDRException("ReqToastLogout.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, header);
		serviceDomain = Serializer.LoadString(stream, "utf-8");
		oAuthProvider = Serializer.LoadString(stream, "utf-8");
		gameNo = Serializer.LoadInt(stream);
		clientID = Serializer.LoadString(stream, "utf-8");
		token = Serializer.LoadString(stream, "utf-8");
		// biData is filled in place, so the instance created at construction is the one that holds
		// the decoded values.
		Serializer.LoadMessage(stream, biData);
	}

	//------------------------------------------------------------------------
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Must match how the bytes were written: a sub-message has no leading identifier to check.
		this.bSubMessageFlag = bSubMessageFlag;
	}


	//------------------------------------------------------------------------
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}



	}
}

/*
 * Encodes and decodes request messages for a binary protocol: each class derives from the XDR
 * IMessage base and can report its encoded size, write itself to a BinaryWriter and read itself
 * back from a BinaryReader. Every class follows one pattern: unless its sub-message flag is set,
 * the bytes start with the class's Int32 ID, followed by its fields in declaration order through
 * the XDR serializer helpers. ReqHeartBeat2 and ReqManualLoginByOAuth embed other messages through
 * the serializer's message helpers, and the latter also adds counted string-to-string
 * dictionaries. Within each class, GetLength, Save and Load must visit the same fields in the same
 * order, or sizes and decoding fall out of step.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

namespace CaldaNix.Internal.Protocol
{
    /// <summary>
    /// Request header with signed version bytes, a protocol version, OS and game numbers,
    /// transaction and member numbers and two UTF-8 strings. ReqHeartBeat2 and
    /// ReqManualLoginByOAuth each hold one as their header field.
    /// </summary>
    public sealed class ReqHeader : CaldaNix.Internal.XDR.IMessage
    {
        /// <summary>
        /// Written before the fields when the message is top-level. Load compares the first Int32
        /// of the stream against it and throws on any other value.
        /// </summary>
        public const Int32	nMsgID	= 191899482;
        
        /// <summary>
        /// When true, GetLength, Save and Load all skip the leading ID, so the bytes are just the
        /// fields. Writer and reader must agree on it. A reader without the flag takes the first
        /// four field bytes as the ID, and a reader with it treats the ID as field data.
        /// </summary>
        private Boolean bSubMessageFlag;
        
        /// <summary>
        /// Saved and loaded through the SByte helpers, so it holds -128 to 127.
        /// </summary>
        public SByte verMajor;

        public SByte verMinor;

        /// <summary>
        /// Int16 field that goes through the Short helpers, unlike the two SByte fields before it.
        /// </summary>
        public Int16 verProtocol;

        /// <summary>
        /// Here osNo comes before gameNo. LoginReqCommonData stores the same two numbers in the
        /// opposite order, so the two layouts are not interchangeable.
        /// </summary>
        public Int32 osNo;

        public Int32 gameNo;

        /// <summary>
        /// Int64 fields go through the Long helpers in GetLength, Save and Load alike.
        /// </summary>
        public Int64 transactionId;

        public Int64 memberNo;

        /// <summary>
        /// UTF-8 strings, like reserved after them. Their encoded size depends on their current
        /// contents, so GetLength must be called after they are set.
        /// </summary>
        public String authTicket;

        public String reserved;


        /// <summary>
        /// Starts as a top-level message, so a fresh instance writes and expects the ID prefix
        /// until SetSubMessageFlag(true) is called.
        /// </summary>
        public ReqHeader() : base()
        {
            this.bSubMessageFlag = false;
            
        }
        
        /// <summary>
        /// Returns the class constant, so every instance reports the same ID whatever its flag.
        /// </summary>
        public override Int32 GetID()
        {
            return nMsgID;
        }

        public override String GetName()
        {
            return "ReqHeader";
        }
        
        /// <summary>
        /// Sums the serializer's size for each field in the order Save writes them, counting the ID
        /// only when top-level. The result reflects the field values at call time and goes stale if
        /// a string changes afterwards.
        /// </summary>
        public override Int32 GetLength()
        {
            Int32 nLength = 0;
            if (!this.bSubMessageFlag)
            {
                // Counts the ID as one Int32, matching the single Write(Int32) that Save uses for
                // it.
                nLength += XDR.Translator.Serializer.GetIntLength(Protocol.ReqHeader.nMsgID);
            }

            nLength += XDR.Translator.Serializer.GetSByteLength(this.verMajor);

            nLength += XDR.Translator.Serializer.GetSByteLength(this.verMinor);

            nLength += XDR.Translator.Serializer.GetShortLength(this.verProtocol);

            nLength += XDR.Translator.Serializer.GetIntLength(this.osNo);

            nLength += XDR.Translator.Serializer.GetIntLength(this.gameNo);

            nLength += XDR.Translator.Serializer.GetLongLength(this.transactionId);

            nLength += XDR.Translator.Serializer.GetLongLength(this.memberNo);

            // The encoding name passed here must match the one passed to SaveString. Otherwise the
            // counted size and the written size of a non-ASCII string can differ.
            nLength += XDR.Translator.Serializer.GetStringLength(this.authTicket, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.reserved, "utf-8");

            return nLength;
        }
        
        /// <summary>
        /// Writes the optional ID and then each field in declaration order. Load reads them back in
        /// exactly this order, so adding, removing or moving a field means changing GetLength, Save
        /// and Load together.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                // The ID is written directly with BinaryWriter, not through the serializer.
                // HostToNetworkOrder swaps its bytes on a little-endian host so the most
                // significant byte comes first, and Load undoes this with NetworkToHostOrder.
                stream.Write(IPAddress.HostToNetworkOrder(Protocol.ReqHeader.nMsgID));
            }

            XDR.Translator.Serializer.SaveSByte(stream, this.verMajor);

            XDR.Translator.Serializer.SaveSByte(stream, this.verMinor);

            XDR.Translator.Serializer.SaveShort(stream, this.verProtocol);

            XDR.Translator.Serializer.SaveInt(stream, this.osNo);

            XDR.Translator.Serializer.SaveInt(stream, this.gameNo);

            XDR.Translator.Serializer.SaveLong(stream, this.transactionId);

            XDR.Translator.Serializer.SaveLong(stream, this.memberNo);

            XDR.Translator.Serializer.SaveString(stream, this.authTicket, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.reserved, "utf-8");

        }
        
        /// <summary>
        /// Checks the ID only when top-level, then overwrites every field from the stream in the
        /// Save order. If a read fails partway, the fields already assigned keep their new values
        /// and the rest keep their old ones.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                // The four ID bytes are consumed before the comparison, so after a mismatch the
                // stream is no longer at the start of the message.
                int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (Protocol.ReqHeader.nMsgID != nMsgID)
                {
                    // Thrown before any field is touched, so a rejected message leaves this
                    // instance's fields unchanged.
                    throw new XDR.XDRException("ReqHeader.Load() - Invalid message identifier");
                }
            }

            this.verMajor = XDR.Translator.Serializer.LoadSByte(stream);

            this.verMinor = XDR.Translator.Serializer.LoadSByte(stream);

            this.verProtocol = XDR.Translator.Serializer.LoadShort(stream);

            this.osNo = XDR.Translator.Serializer.LoadInt(stream);

            this.gameNo = XDR.Translator.Serializer.LoadInt(stream);

            this.transactionId = XDR.Translator.Serializer.LoadLong(stream);

            this.memberNo = XDR.Translator.Serializer.LoadLong(stream);

            this.authTicket = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.reserved = XDR.Translator.Serializer.LoadString(stream, "utf-8");

        }
        
        /// <summary>
        /// Set this before GetLength, Save or Load, since each of them reads the flag to decide
        /// whether the ID prefix is counted, written or expected.
        /// </summary>
        public override void SetSubMessageFlag(Boolean bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override Boolean GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// Heartbeat request made of a full ReqHeader followed by one UTF-8 string.
    /// </summary>
    public sealed class ReqHeartBeat2 : CaldaNix.Internal.XDR.IMessage
    {
        /// <summary>
        /// Checked by Load only when this message is top-level. The nested header's own ID handling
        /// is left to the serializer's message helpers.
        /// </summary>
        public const Int32	nMsgID	= 250525514;
        
        private Boolean bSubMessageFlag;
        
        /// <summary>
        /// Created together with the message. Load passes this instance to LoadMessage and never
        /// assigns a new one, so any reference to it taken earlier still refers to the header in
        /// use.
        /// </summary>
        public CaldaNix.Internal.Protocol.ReqHeader header = new CaldaNix.Internal.Protocol.ReqHeader();

        /// <summary>
        /// Encoded after the header with the same UTF-8 string helpers as every other string field.
        /// </summary>
        public String        extraDataInfo;


        public ReqHeartBeat2() : base()
        {
            this.bSubMessageFlag = false;
            
        }
        
        public override Int32 GetID()
        {
            return nMsgID;
        }

        public override String GetName()
        {
            return "ReqHeartBeat2";
        }
        
        /// <summary>
        /// Adds the nested header's size as GetMessageLength reports it. That size must equal what
        /// SaveMessage writes, or the total disagrees with the bytes Save produces.
        /// </summary>
        public override Int32 GetLength()
        {
            Int32 nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(Protocol.ReqHeartBeat2.nMsgID);
            }

            nLength += XDR.Translator.Serializer.GetMessageLength(this.header);

            nLength += XDR.Translator.Serializer.GetStringLength(extraDataInfo, "utf-8");

            return nLength;
        }
        
        /// <summary>
        /// Writes the optional ID, then the header through SaveMessage, then the string. Load
        /// expects the same three parts in the same order.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(Protocol.ReqHeartBeat2.nMsgID));
            }

            XDR.Translator.Serializer.SaveMessage(stream, this.header);

            XDR.Translator.Serializer.SaveString(stream, this.extraDataInfo, "utf-8");

        }
        
        /// <summary>
        /// Reads the optional ID, then fills the existing header through LoadMessage, then assigns
        /// the string.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (Protocol.ReqHeartBeat2.nMsgID != nMsgID)
                {
                    throw new XDR.XDRException("ReqHeartBeat2.Load() - Invalid message identifier");
                }
            }

            XDR.Translator.Serializer.LoadMessage(stream, this.header);

            this.extraDataInfo = XDR.Translator.Serializer.LoadString(stream, "utf-8");

        }
        
        /// <summary>
        /// Affects only this object's ID prefix. This method does not change the flag on the header
        /// field.
        /// </summary>
        public override void SetSubMessageFlag(Boolean bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override Boolean GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// Session and device data embedded in ReqManualLoginByOAuth: an Int64 session number, four
    /// UTF-8 strings, then game and OS numbers.
    /// </summary>
    public sealed class LoginReqCommonData : CaldaNix.Internal.XDR.IMessage
    {
        public const Int32	nMsgID	= 181437450;
        
        private Boolean bSubMessageFlag;
        
        public Int64 sessionID;

        public String serviceDomain;

        public String machineID;

        public String mac;

        public String udid;

        /// <summary>
        /// gameNo is encoded before osNo, the reverse of ReqHeader. Keep this order in GetLength,
        /// Save and Load.
        /// </summary>
        public Int32 gameNo;

        public Int32 osNo;


        public LoginReqCommonData() : base()
        {
            this.bSubMessageFlag = false;
            
        }
        
        public override Int32 GetID()
        {
            return nMsgID;
        }

        public override String GetName()
        {
            return "LoginReqCommonData";
        }
        
        /// <summary>
        /// Counts the optional ID, the Int64, the four strings and the two Int32 values, following
        /// the Save order.
        /// </summary>
        public override Int32 GetLength()
        {
            Int32 nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(Protocol.LoginReqCommonData.nMsgID);
            }

            nLength += XDR.Translator.Serializer.GetLongLength(this.sessionID);

            nLength += XDR.Translator.Serializer.GetStringLength(this.serviceDomain, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.machineID, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.mac, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.udid, "utf-8");

            nLength += XDR.Translator.Serializer.GetIntLength(this.gameNo);

            nLength += XDR.Translator.Serializer.GetIntLength(this.osNo);

            return nLength;
        }
        
        /// <summary>
        /// Writes the session number first and the two Int32 numbers last. Load relies on this
        /// exact sequence.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(Protocol.LoginReqCommonData.nMsgID));
            }

            XDR.Translator.Serializer.SaveLong(stream, this.sessionID);

            XDR.Translator.Serializer.SaveString(stream, this.serviceDomain, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.machineID, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.mac, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.udid, "utf-8");

            XDR.Translator.Serializer.SaveInt(stream, this.gameNo);

            XDR.Translator.Serializer.SaveInt(stream, this.osNo);

        }
        
        /// <summary>
        /// Any ID mismatch throws before sessionID is read. Otherwise each field is overwritten in
        /// the Save order.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (Protocol.LoginReqCommonData.nMsgID != nMsgID)
                {
                    throw new XDR.XDRException("LoginReqCommonData.Load() - Invalid message identifier");
                }
            }

            this.sessionID = XDR.Translator.Serializer.LoadLong(stream);

            this.serviceDomain = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.machineID = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.mac = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.udid = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.gameNo = XDR.Translator.Serializer.LoadInt(stream);

            this.osNo = XDR.Translator.Serializer.LoadInt(stream);

        }
        
        public override void SetSubMessageFlag(Boolean bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override Boolean GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// OAuth credentials: an Int32 version, ten UTF-8 strings, an Int64 expiry time and a trailing
    /// string named extra.
    /// </summary>
    public sealed class LoginReqOAuthData : CaldaNix.Internal.XDR.IMessage
    {
        public const Int32	nMsgID	= 9884746;
        
        private Boolean bSubMessageFlag;
        
        public Int32 version;

        public String verifier;

        public String consumerKey;

        public String nonce;

        public String signatureMethod;

        public String signature;

        public String token;

        /// <summary>
        /// Carried as a string, while tokenExpireTime is an Int64. The two time-like fields
        /// therefore use different helpers and sizes.
        /// </summary>
        public String timestamp;

        public String tokenSecret;

        public String consumerKeySecret;

        public String refreshToken;

        /// <summary>
        /// The only numeric field after version. It sits between refreshToken and extra, and that
        /// position must match across all three methods.
        /// </summary>
        public Int64 tokenExpireTime;

        public String extra;


        public LoginReqOAuthData() : base()
        {
            this.bSubMessageFlag = false;
            
        }
        
        public override Int32 GetID()
        {
            return nMsgID;
        }

        public override String GetName()
        {
            return "LoginReqOAuthData";
        }
        
        /// <summary>
        /// Adds one size per field in declaration order: the optional ID, version, ten strings, the
        /// Int64 and extra.
        /// </summary>
        public override Int32 GetLength()
        {
            Int32 nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(Protocol.LoginReqOAuthData.nMsgID);
            }

            nLength += XDR.Translator.Serializer.GetIntLength(this.version);

            nLength += XDR.Translator.Serializer.GetStringLength(this.verifier, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.consumerKey, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.nonce, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.signatureMethod, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.signature, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.token, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.timestamp, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.tokenSecret, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.consumerKeySecret, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.refreshToken, "utf-8");

            nLength += XDR.Translator.Serializer.GetLongLength(this.tokenExpireTime);

            nLength += XDR.Translator.Serializer.GetStringLength(this.extra, "utf-8");

            return nLength;
        }
        
        /// <summary>
        /// The order written here (version, ten strings, expiry, extra) is the order Load reads.
        /// Both sides must change together.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(Protocol.LoginReqOAuthData.nMsgID));
            }

            XDR.Translator.Serializer.SaveInt(stream, this.version);

            XDR.Translator.Serializer.SaveString(stream, this.verifier, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.consumerKey, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.nonce, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.signatureMethod, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.signature, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.token, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.timestamp, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.tokenSecret, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.consumerKeySecret, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.refreshToken, "utf-8");

            XDR.Translator.Serializer.SaveLong(stream, this.tokenExpireTime);

            XDR.Translator.Serializer.SaveString(stream, this.extra, "utf-8");

        }
        
        /// <summary>
        /// Validates the ID when top-level, then reassigns all thirteen fields in the Save order.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (Protocol.LoginReqOAuthData.nMsgID != nMsgID)
                {
                    throw new XDR.XDRException("LoginReqOAuthData.Load() - Invalid message identifier");
                }
            }

            this.version = XDR.Translator.Serializer.LoadInt(stream);

            this.verifier = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.consumerKey = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.nonce = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.signatureMethod = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.signature = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.token = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.timestamp = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.tokenSecret = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.consumerKeySecret = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.refreshToken = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.tokenExpireTime = XDR.Translator.Serializer.LoadLong(stream);

            this.extra = XDR.Translator.Serializer.LoadString(stream, "utf-8");

        }
        
        public override void SetSubMessageFlag(Boolean bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override Boolean GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// Login request that combines a ReqHeader, LoginReqCommonData, a provider name,
    /// LoginReqOAuthData, two string dictionaries and two trailing strings, in that order on the
    /// wire.
    /// </summary>
    public sealed class ReqManualLoginByOAuth : CaldaNix.Internal.XDR.IMessage
    {
        public const Int32	nMsgID	= 37754874;
        
        private Boolean bSubMessageFlag;
        
        /// <summary>
        /// The three nested messages are created with the request. Load fills these instances
        /// through LoadMessage and does not replace them.
        /// </summary>
        public CaldaNix.Internal.Protocol.ReqHeader header = new CaldaNix.Internal.Protocol.ReqHeader();

        public CaldaNix.Internal.Protocol.LoginReqCommonData commonData = new CaldaNix.Internal.Protocol.LoginReqCommonData();

        /// <summary>
        /// Sits between the two nested messages in the encoding, so it is read after commonData and
        /// before oAuthData.
        /// </summary>
        public String oAuthProvider;

        public CaldaNix.Internal.Protocol.LoginReqOAuthData oAuthData = new CaldaNix.Internal.Protocol.LoginReqOAuthData();

        /// <summary>
        /// Encoded as an Int32 entry count followed by a key string and a value string for each
        /// entry. Load clears it and refills it from the stream.
        /// </summary>
        public Dictionary<String, String> biData = new Dictionary<String, String>();

        /// <summary>
        /// Same count-then-pairs layout as biData, written right after it.
        /// </summary>
        public Dictionary<String, String> extraData = new Dictionary<String, String>();

        /// <summary>
        /// endpoint and extraDataInfo are the last two fields, read after both dictionaries.
        /// </summary>
        public String endpoint;

        public String extraDataInfo;


        public ReqManualLoginByOAuth() : base()
        {
            this.bSubMessageFlag = false;
            
        }
        
        public override Int32 GetID()
        {
            return nMsgID;
        }

        public override String GetName()
        {
            return "ReqManualLoginByOAuth";
        }
        
        /// <summary>
        /// Counts the optional ID, the three nested messages through GetMessageLength, the provider
        /// string, two dictionaries and two strings. Each dictionary adds its count even when
        /// empty.
        /// </summary>
        public override Int32 GetLength()
        {
            Int32 nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(Protocol.ReqManualLoginByOAuth.nMsgID);
            }

            nLength += XDR.Translator.Serializer.GetMessageLength(this.header);

            nLength += XDR.Translator.Serializer.GetMessageLength(this.commonData);

            nLength += XDR.Translator.Serializer.GetStringLength(this.oAuthProvider, "utf-8");

            nLength += XDR.Translator.Serializer.GetMessageLength(this.oAuthData);

            // Dictionary entry count
            nLength += 4;

            // Each entry adds the sizes of its key and value. For example, with two entries in
            // biData this section costs 4 plus the sizes of two keys and two values, while an
            // empty dictionary still costs 4.
            foreach (KeyValuePair<String, String> item in this.biData)
            {
                nLength += XDR.Translator.Serializer.GetStringLength(item.Key, "utf-8");

                nLength += XDR.Translator.Serializer.GetStringLength(item.Value, "utf-8");

            }

            // Dictionary entry count
            nLength += 4;

            // Same per-entry sum for extraData. Enumeration order does not matter here because
            // only the total is kept.
            foreach (KeyValuePair<String, String> item in this.extraData)
            {
                nLength += XDR.Translator.Serializer.GetStringLength(item.Key, "utf-8");

                nLength += XDR.Translator.Serializer.GetStringLength(item.Value, "utf-8");

            }

            nLength += XDR.Translator.Serializer.GetStringLength(this.endpoint, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(extraDataInfo, "utf-8");

            return nLength;
        }
        
        /// <summary>
        /// Writes the optional ID, the nested messages and the provider string, then each
        /// dictionary as a count and pairs, then the trailing strings.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(Protocol.ReqManualLoginByOAuth.nMsgID));
            }

            XDR.Translator.Serializer.SaveMessage(stream, this.header);

            XDR.Translator.Serializer.SaveMessage(stream, this.commonData);

            XDR.Translator.Serializer.SaveString(stream, this.oAuthProvider, "utf-8");

            XDR.Translator.Serializer.SaveMessage(stream, this.oAuthData);

            // The count is byte-swapped like the ID and written before the entries, so Load can
            // read it with NetworkToHostOrder before looping. Its four bytes are what the literal
            // 4 in GetLength covers.
            stream.Write(IPAddress.HostToNetworkOrder(biData.Count));

            // Entries are written in the dictionary's enumeration order. Load rebuilds them by
            // key, so position in the stream does not affect lookups.
            foreach (KeyValuePair<String, String> item in this.biData)
            {
                XDR.Translator.Serializer.SaveString(stream, item.Key, "utf-8");

                XDR.Translator.Serializer.SaveString(stream, item.Value, "utf-8");

            }

            // The second count follows immediately after the last biData pair, with nothing in
            // between.
            stream.Write(IPAddress.HostToNetworkOrder(extraData.Count));

            foreach (KeyValuePair<String, String> item in this.extraData)
            {
                XDR.Translator.Serializer.SaveString(stream, item.Key, "utf-8");

                XDR.Translator.Serializer.SaveString(stream, item.Value, "utf-8");

            }

            XDR.Translator.Serializer.SaveString(stream, this.endpoint, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.extraDataInfo, "utf-8");

        }
        
        /// <summary>
        /// Reads the optional ID, fills the three nested messages, then rebuilds both dictionaries
        /// from their counts before reading the two trailing strings.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (Protocol.ReqManualLoginByOAuth.nMsgID != nMsgID)
                {
                    throw new XDR.XDRException("ReqManualLoginByOAuth.Load() - Invalid message identifier");
                }
            }

            XDR.Translator.Serializer.LoadMessage(stream, this.header);

            XDR.Translator.Serializer.LoadMessage(stream, this.commonData);

            this.oAuthProvider = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            XDR.Translator.Serializer.LoadMessage(stream, this.oAuthData);
            // A count of zero or below skips the loop and leaves biData empty.
            Int32 biData_count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Clear runs before the loop, so entries from an earlier Load or added by the caller
            // do not survive. The count has already been read, so the stream position is
            // unaffected.
            this.biData.Clear();
            for (Int32 i=0; i < biData_count; i++)
            {
                String tmpKey = XDR.Translator.Serializer.LoadString(stream, "utf-8");

                String tmpValue = XDR.Translator.Serializer.LoadString(stream, "utf-8");

                // Dictionary.Add throws ArgumentException when the stream repeats a key, which
                // ends Load with the remaining fields unread.
                this.biData.Add(tmpKey, tmpValue);

            }
            // Read only after every biData pair has been consumed, so a wrong biData count shifts
            // every later field.
            Int32 extraData_count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Cleared for the same reason as biData, so only the entries in this stream remain.
            this.extraData.Clear();
            for (Int32 i=0; i < extraData_count; i++)
            {
                String tmpKey = XDR.Translator.Serializer.LoadString(stream, "utf-8");

                String tmpValue = XDR.Translator.Serializer.LoadString(stream, "utf-8");

                // A repeated key throws here too, leaving endpoint and extraDataInfo with their
                // previous values.
                this.extraData.Add(tmpKey, tmpValue);

            }

            // The last two strings are assigned only after both dictionaries load completely.
            this.endpoint = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.extraDataInfo = XDR.Translator.Serializer.LoadString(stream, "utf-8");

        }
        
        public override void SetSubMessageFlag(Boolean bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override Boolean GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// Same field types and order as LoginReqOAuthData, with the last string named reserved instead
    /// of extra. Only the ID prefix tells the two apart in a stream, so with the sub-message flag
    /// set their encodings are identical.
    /// </summary>
    public sealed class NeoLoginReqOAuthData : CaldaNix.Internal.XDR.IMessage
    {
        /// <summary>
        /// Differs from LoginReqOAuthData.nMsgID, so a top-level Load of one class throws on the
        /// bytes of the other.
        /// </summary>
        public const Int32	nMsgID	= 102784586;
        
        private Boolean bSubMessageFlag;
        
        public Int32 version;

        public String verifier;

        public String consumerKey;

        public String nonce;

        public String signatureMethod;

        public String signature;

        public String token;

        public String timestamp;

        public String tokenSecret;

        public String consumerKeySecret;

        public String refreshToken;

        /// <summary>
        /// An Int64 between refreshToken and reserved, as in LoginReqOAuthData.
        /// </summary>
        public Int64 tokenExpireTime;

        public String reserved;


        public NeoLoginReqOAuthData() : base()
        {
            this.bSubMessageFlag = false;
            
        }
        
        public override Int32 GetID()
        {
            return nMsgID;
        }

        public override String GetName()
        {
            return "NeoLoginReqOAuthData";
        }
        
        /// <summary>
        /// Counts the optional ID, the Int32 version, ten strings, the Int64 and reserved, in Save
        /// order.
        /// </summary>
        public override Int32 GetLength()
        {
            Int32 nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(Protocol.NeoLoginReqOAuthData.nMsgID);
            }

            nLength += XDR.Translator.Serializer.GetIntLength(this.version);

            nLength += XDR.Translator.Serializer.GetStringLength(this.verifier, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.consumerKey, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.nonce, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.signatureMethod, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.signature, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.token, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.timestamp, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.tokenSecret, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.consumerKeySecret, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.refreshToken, "utf-8");

            nLength += XDR.Translator.Serializer.GetLongLength(this.tokenExpireTime);

            nLength += XDR.Translator.Serializer.GetStringLength(this.reserved, "utf-8");

            return nLength;
        }
        
        /// <summary>
        /// Writes the same sequence as LoginReqOAuthData.Save apart from the ID, so changes to one
        /// layout need a matching decision for the other.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(Protocol.NeoLoginReqOAuthData.nMsgID));
            }

            XDR.Translator.Serializer.SaveInt(stream, this.version);

            XDR.Translator.Serializer.SaveString(stream, this.verifier, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.consumerKey, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.nonce, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.signatureMethod, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.signature, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.token, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.timestamp, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.tokenSecret, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.consumerKeySecret, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.refreshToken, "utf-8");

            XDR.Translator.Serializer.SaveLong(stream, this.tokenExpireTime);

            XDR.Translator.Serializer.SaveString(stream, this.reserved, "utf-8");

        }
        
        /// <summary>
        /// Throws on a foreign ID before touching any field. Otherwise it reassigns all thirteen
        /// fields in the Save order.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (Protocol.NeoLoginReqOAuthData.nMsgID != nMsgID)
                {
                    throw new XDR.XDRException("NeoLoginReqOAuthData.Load() - Invalid message identifier");
                }
            }

            this.version = XDR.Translator.Serializer.LoadInt(stream);

            this.verifier = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.consumerKey = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.nonce = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.signatureMethod = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.signature = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.token = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.timestamp = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.tokenSecret = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.consumerKeySecret = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.refreshToken = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.tokenExpireTime = XDR.Translator.Serializer.LoadLong(stream);

            this.reserved = XDR.Translator.Serializer.LoadString(stream, "utf-8");

        }
        
        public override void SetSubMessageFlag(Boolean bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override Boolean GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// Profile data made of five UTF-8 strings and no numeric fields.
    /// </summary>
    public sealed class NeoLoginReqOAuthProfile : CaldaNix.Internal.XDR.IMessage
    {
        /// <summary>
        /// Checked by Load only when this message is top-level.
        /// </summary>
        public const Int32	nMsgID	= 6445322;
        
        private Boolean bSubMessageFlag;
        
        public String nickname;

        public String profileImageURL;

        public String userID;

        public String hashedTalkUserID;

        public String reserved;


        public NeoLoginReqOAuthProfile() : base()
        {
            this.bSubMessageFlag = false;
            
        }
        
        public override Int32 GetID()
        {
            return nMsgID;
        }

        public override String GetName()
        {
            return "NeoLoginReqOAuthProfile";
        }
        
        /// <summary>
        /// Every field is a string, so the total is the optional ID plus five string sizes, each
        /// depending on the current text.
        /// </summary>
        public override Int32 GetLength()
        {
            Int32 nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(Protocol.NeoLoginReqOAuthProfile.nMsgID);
            }

            nLength += XDR.Translator.Serializer.GetStringLength(this.nickname, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.profileImageURL, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.userID, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.hashedTalkUserID, "utf-8");

            nLength += XDR.Translator.Serializer.GetStringLength(this.reserved, "utf-8");

            return nLength;
        }
        
        /// <summary>
        /// Writes nickname, profileImageURL, userID, hashedTalkUserID and reserved in that order
        /// after the optional ID.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(Protocol.NeoLoginReqOAuthProfile.nMsgID));
            }

            XDR.Translator.Serializer.SaveString(stream, this.nickname, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.profileImageURL, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.userID, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.hashedTalkUserID, "utf-8");

            XDR.Translator.Serializer.SaveString(stream, this.reserved, "utf-8");

        }
        
        /// <summary>
        /// Reads the five strings in the Save order. A failure partway leaves the earlier strings
        /// updated and the later ones unchanged.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (Protocol.NeoLoginReqOAuthProfile.nMsgID != nMsgID)
                {
                    throw new XDR.XDRException("NeoLoginReqOAuthProfile.Load() - Invalid message identifier");
                }
            }

            this.nickname = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.profileImageURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.userID = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.hashedTalkUserID = XDR.Translator.Serializer.LoadString(stream, "utf-8");

            this.reserved = XDR.Translator.Serializer.LoadString(stream, "utf-8");

        }
        
        /// <summary>
        /// Call before Save or Load so that the decision about the ID prefix is the same on both
        /// ends.
        /// </summary>
        public override void SetSubMessageFlag(Boolean bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override Boolean GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }
 }

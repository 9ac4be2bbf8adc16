/*
 * Defines two reusable parts and four request messages, each of which maps a fixed list of fields
 * to and from a binary stream through the shared XDR Serializer. Every class keeps GetLength, Save
 * and Load in the same field order, because the bytes carry no field names and that order alone
 * ties each value to its field. Unless the sub-message flag is set, Save first writes the class's
 * integer identifier through HostToNetworkOrder, and Load reads it back and throws XDRException on
 * a mismatch. The four requests embed a ReqHeader and some of ToastLoginReqOAuthProfile,
 * ToastLoginReqOAuthData and ToastLoginReqBiData, and handle them through GetMessageLength,
 * SaveMessage and LoadMessage. The flag must be set the same way on the writing and reading sides
 * before any of the three methods runs.
 */
namespace CaldaNix.Internal.Protocol {
    /// <summary>
    /// Carries five UTF-8 strings and no numeric fields: nickname, profileImageURL, userID,
    /// hashedTalkUserID and reserved, in that wire order. ReqToastLoginByOAuth, ReqToastAutoLogin
    /// and ReqToastCheckLoginStatus nest it as their oAuthProfile.
    /// </summary>
    public sealed class ToastLoginReqOAuthProfile : CaldaNix.Internal.XDR.IMessage {
        
        /// <summary>
        /// Written before the fields when the sub-message flag is false, and compared with the
        /// first int that Load reads. Changing it makes streams from a peer using the old value
        /// fail in Load. Being const, it can be read without an instance.
        /// </summary>
        public const int nMsgID = 89094714;
        
        /// <summary>
        /// When true, GetLength, Save and Load all skip the identifier. The flag must not change
        /// between measuring and writing, and the reader must use the same setting as the writer,
        /// or every later field is read four bytes off.
        /// </summary>
        private bool bSubMessageFlag;
        
        public string nickname;
        
        public string profileImageURL;
        
        public string userID;
        
        public string hashedTalkUserID;
        
        public string reserved;
        
        /// <summary>
        /// Sets the flag to false explicitly, which matches bool's default. Every string stays null
        /// until the caller assigns it.
        /// </summary>
        public ToastLoginReqOAuthProfile() {
            this.bSubMessageFlag = false;
        }
        
        /// <summary>
        /// Returns the class constant, so it always agrees with the identifier that Save writes and
        /// Load checks.
        /// </summary>
        public override int GetID() {
            return nMsgID;
        }
        
        /// <summary>
        /// The literal matches the class name and the prefix of the Load error text. Renaming the
        /// class leaves both unchanged unless they are edited too.
        /// </summary>
        public override string GetName() {
            return "ToastLoginReqOAuthProfile";
        }
        
        /// <summary>
        /// Adds each part's size in Save's order. With the flag false, the result is GetIntLength
        /// of the identifier plus the five string lengths; with the flag true, only the five string
        /// lengths. A field added to Save must also be added here, or the reported length disagrees
        /// with the bytes written.
        /// </summary>
        public override int GetLength() {
            int nLength = 0;
            if ((this.bSubMessageFlag == false)) {
                nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(nMsgID));
            }
            // Each string is measured with the same "utf-8" encoding name that SaveString and
            // LoadString get. Changing the encoding in one place but not the others makes the
            // measured length differ from the bytes written.
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.nickname, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.profileImageURL, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.userID, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.hashedTalkUserID, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.reserved, "utf-8"));
            return nLength;
        }
        
        /// <summary>
        /// Writes the optional identifier, then the five strings. HostToNetworkOrder here is undone
        /// by NetworkToHostOrder in Load, so the two conversions have to stay paired.
        /// </summary>
        public override void Save(System.IO.BinaryWriter stream) {
            if ((this.bSubMessageFlag == false)) {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }
            // The order here must match GetLength and Load exactly. Swapping two strings still
            // writes valid bytes, but the peer reads each value into the neighbouring field.
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.nickname, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.profileImageURL, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.userID, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.hashedTalkUserID, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.reserved, "utf-8");
        }
        
        /// <summary>
        /// Reads in Save's order. The identifier is checked only when the flag is false. On a
        /// mismatch it throws after the four bytes are consumed but before any field is touched, so
        /// the fields keep whatever they held before.
        /// </summary>
        public override void Load(System.IO.BinaryReader stream) {
            if ((this.bSubMessageFlag == false)) {
                // Reverses Save's byte-order conversion before the comparison. If the stream holds
                // fewer than four bytes, ReadInt32 throws EndOfStreamException before the check is
                // reached.
                int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if ((nMsgID != nMessageID)) {
                    throw new CaldaNix.Internal.XDR.XDRException("ToastLoginReqOAuthProfile.Load() - Invalid message identifier");
                }
            }
            // Each field is overwritten in turn. If a read throws partway through, the fields
            // already read hold new values and the rest keep old ones.
            this.nickname = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.profileImageURL = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.userID = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.hashedTalkUserID = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.reserved = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
        }
        
        /// <summary>
        /// Call this before GetLength, Save or Load, since all three branch on the value.
        /// </summary>
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// Carries fourteen fields: thirteen UTF-8 strings and one int, osNo, in tenth position.
    /// ReqToastSetOnline, ReqToastLoginByOAuth and ReqToastAutoLogin nest it as their biData;
    /// ReqToastCheckLoginStatus does not.
    /// </summary>
    public sealed class ToastLoginReqBiData : CaldaNix.Internal.XDR.IMessage {
        
        /// <summary>
        /// Checked by Load only when the flag is false. This message can therefore be read from a
        /// stream without its identifier when both sides set the flag.
        /// </summary>
        public const int nMsgID = 183804714;
        
        /// <summary>
        /// Same role as in every class here: it decides whether the identifier is part of this
        /// message's bytes.
        /// </summary>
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
        
        /// <summary>
        /// The only non-string field. It sits between countryCode and protocolVersion on the wire
        /// and goes through the int calls of the serializer instead of the string calls.
        /// </summary>
        public int osNo;
        
        public string protocolVersion;
        
        public string deviceIdentifier;
        
        public string gameUUID;
        
        public string reserved;
        
        public ToastLoginReqBiData() {
            this.bSubMessageFlag = false;
        }
        
        public override int GetID() {
            return nMsgID;
        }
        
        public override string GetName() {
            return "ToastLoginReqBiData";
        }
        
        /// <summary>
        /// With the flag true, the sum is thirteen GetStringLength results plus GetIntLength(osNo).
        /// With the flag false, GetIntLength(nMsgID) is added in front.
        /// </summary>
        public override int GetLength() {
            int nLength = 0;
            if ((this.bSubMessageFlag == false)) {
                nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(nMsgID));
            }
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.gameClientVersion, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.marketCode, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.hspVersion, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.networkingType, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.deviceOS, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.deviceModel, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.telecom, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.clientIP, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.countryCode, "utf-8"));
            // Measured as an int to match SaveInt and LoadInt below. Measuring it as a string
            // would make the total disagree with what Save writes.
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(this.osNo));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.protocolVersion, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.deviceIdentifier, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.gameUUID, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.reserved, "utf-8"));
            return nLength;
        }
        
        /// <summary>
        /// Fields go out in declaration order, with osNo tenth. Save, GetLength and Load must be
        /// edited together whenever a field is added, removed or moved.
        /// </summary>
        public override void Save(System.IO.BinaryWriter stream) {
            if ((this.bSubMessageFlag == false)) {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.gameClientVersion, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.marketCode, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.hspVersion, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.networkingType, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.deviceOS, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.deviceModel, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.telecom, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.clientIP, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.countryCode, "utf-8");
            // osNo is written through the serializer's SaveInt, while the identifier above is
            // written directly with HostToNetworkOrder. Load reads each one back through its
            // matching counterpart.
            CaldaNix.Internal.XDR.Translator.Serializer.SaveInt(stream, this.osNo);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.protocolVersion, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.deviceIdentifier, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.gameUUID, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.reserved, "utf-8");
        }
        
        /// <summary>
        /// Mirrors Save field by field. A stream written with a different field count or order is
        /// not detected here, except through the identifier check when the flag is false.
        /// </summary>
        public override void Load(System.IO.BinaryReader stream) {
            if ((this.bSubMessageFlag == false)) {
                int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if ((nMsgID != nMessageID)) {
                    throw new CaldaNix.Internal.XDR.XDRException("ToastLoginReqBiData.Load() - Invalid message identifier");
                }
            }
            this.gameClientVersion = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.marketCode = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.hspVersion = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.networkingType = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.deviceOS = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.deviceModel = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.telecom = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.clientIP = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.countryCode = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            // LoadInt is the counterpart of SaveInt at the same position, so osNo is read after
            // countryCode and before protocolVersion.
            this.osNo = CaldaNix.Internal.XDR.Translator.Serializer.LoadInt(stream);
            this.protocolVersion = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.deviceIdentifier = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.gameUUID = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.reserved = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
        }
        
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// Request made of header, serviceDomain, oAuthProvider, gameNo, memberNo, endpoint, clientID,
    /// token and biData, in that order. It is the only class here with a long field, and it carries
    /// neither oAuthProfile nor oAuthData.
    /// </summary>
    public sealed class ReqToastSetOnline : CaldaNix.Internal.XDR.IMessage {
        
        /// <summary>
        /// Checked against the first int in Load when the flag is false. A stream holding another
        /// request type fails there instead of being misread.
        /// </summary>
        public const int nMsgID = 246740298;
        
        private bool bSubMessageFlag;
        
        /// <summary>
        /// Created at declaration so Save and GetLength can pass it to the serializer without a
        /// null check. Load fills this existing object rather than assigning a new one.
        /// </summary>
        public ReqHeader header = new ReqHeader();
        
        public string serviceDomain;
        
        public string oAuthProvider;
        
        public int gameNo;
        
        /// <summary>
        /// Measured with GetLongLength and written with SaveLong and LoadLong. Changing it to int
        /// would require changing all three calls.
        /// </summary>
        public long memberNo;
        
        public string endpoint;
        
        public string clientID;
        
        public string token;
        
        /// <summary>
        /// Constructed up front like header. Callers fill its fields on this instance before Save.
        /// </summary>
        public ToastLoginReqBiData biData = new ToastLoginReqBiData();
        
        public ReqToastSetOnline() {
            this.bSubMessageFlag = false;
        }
        
        public override int GetID() {
            return nMsgID;
        }
        
        public override string GetName() {
            return "ReqToastSetOnline";
        }
        
        /// <summary>
        /// Besides the identifier and the scalar fields, it adds GetMessageLength for header and
        /// biData. The result therefore changes whenever the contents of those nested objects
        /// change, not just this class's own fields.
        /// </summary>
        public override int GetLength() {
            int nLength = 0;
            if ((this.bSubMessageFlag == false)) {
                nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(nMsgID));
            }
            // The header's size comes first, right after the optional identifier, matching its
            // position in Save and Load.
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.header));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.serviceDomain, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.oAuthProvider, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(this.gameNo));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetLongLength(this.memberNo));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.endpoint, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.clientID, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.token, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.biData));
            return nLength;
        }
        
        /// <summary>
        /// Writes the header, then the scalar fields, then biData last. Here endpoint precedes
        /// clientID, the reverse of the login requests below, so field order cannot be copied from
        /// one class to another.
        /// </summary>
        public override void Save(System.IO.BinaryWriter stream) {
            if ((this.bSubMessageFlag == false)) {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }
            // The nested header is written through SaveMessage at this position, between the
            // identifier and serviceDomain.
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.header);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.serviceDomain, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.oAuthProvider, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveInt(stream, this.gameNo);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveLong(stream, this.memberNo);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.endpoint, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.clientID, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.token, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.biData);
        }
        
        /// <summary>
        /// Fills header and biData in place through LoadMessage and reassigns the scalar fields. An
        /// identifier mismatch throws before header is read.
        /// </summary>
        public override void Load(System.IO.BinaryReader stream) {
            if ((this.bSubMessageFlag == false)) {
                int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if ((nMsgID != nMessageID)) {
                    throw new CaldaNix.Internal.XDR.XDRException("ReqToastSetOnline.Load() - Invalid message identifier");
                }
            }
            // The existing header object is handed to LoadMessage and nothing is assigned back, so
            // header must not be null when Load runs.
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.header);
            this.serviceDomain = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.oAuthProvider = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.gameNo = CaldaNix.Internal.XDR.Translator.Serializer.LoadInt(stream);
            this.memberNo = CaldaNix.Internal.XDR.Translator.Serializer.LoadLong(stream);
            this.endpoint = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.clientID = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.token = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            // biData is read last, as Save writes it last. Anything after it in the stream is left
            // unread.
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.biData);
        }
        
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// Request made of header, serviceDomain, oAuthProvider, gameNo, clientID, endpoint and
    /// reserved, followed by three nested parts: oAuthProfile, oAuthData and biData. It has no
    /// token and no clientUUID.
    /// </summary>
    public sealed class ReqToastLoginByOAuth : CaldaNix.Internal.XDR.IMessage {
        
        /// <summary>
        /// Distinct from the other requests' constants, so Load with the flag false tells this
        /// layout apart from the similar ReqToastAutoLogin layout.
        /// </summary>
        public const int nMsgID = 34969978;
        
        private bool bSubMessageFlag;
        
        public ReqHeader header = new ReqHeader();
        
        public string serviceDomain;
        
        public string oAuthProvider;
        
        public int gameNo;
        
        public string clientID;
        
        public string endpoint;
        
        public string reserved;
        
        /// <summary>
        /// Created at declaration so the nested calls always receive an object. It is filled in
        /// place by Load.
        /// </summary>
        public ToastLoginReqOAuthProfile oAuthProfile = new ToastLoginReqOAuthProfile();
        
        /// <summary>
        /// Handled through the same GetMessageLength, SaveMessage and LoadMessage calls as the
        /// other two parts, and placed between oAuthProfile and biData.
        /// </summary>
        public ToastLoginReqOAuthData oAuthData = new ToastLoginReqOAuthData();
        
        public ToastLoginReqBiData biData = new ToastLoginReqBiData();
        
        public ReqToastLoginByOAuth() {
            this.bSubMessageFlag = false;
        }
        
        public override int GetID() {
            return nMsgID;
        }
        
        public override string GetName() {
            return "ReqToastLoginByOAuth";
        }
        
        /// <summary>
        /// The sum ends with the three nested message lengths in the order profile, data, biData.
        /// This is the same order Save and Load use.
        /// </summary>
        public override int GetLength() {
            int nLength = 0;
            if ((this.bSubMessageFlag == false)) {
                nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(nMsgID));
            }
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.header));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.serviceDomain, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.oAuthProvider, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(this.gameNo));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.clientID, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.endpoint, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.reserved, "utf-8"));
            // Each nested length is whatever GetMessageLength reports for that object as it stands
            // now, so GetLength should be called after all fields are filled.
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.oAuthProfile));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.oAuthData));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.biData));
            return nLength;
        }
        
        /// <summary>
        /// In this class, clientID is written before endpoint, and reserved follows them, before
        /// the three nested parts.
        /// </summary>
        public override void Save(System.IO.BinaryWriter stream) {
            if ((this.bSubMessageFlag == false)) {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.header);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.serviceDomain, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.oAuthProvider, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveInt(stream, this.gameNo);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.clientID, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.endpoint, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.reserved, "utf-8");
            // The three parts follow all scalar fields. Inserting a new scalar field after them
            // would change where every later byte belongs.
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.oAuthProfile);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.oAuthData);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.biData);
        }
        
        /// <summary>
        /// Reads back in Save's order. The nested parts are filled in place, so the three fields
        /// must be non-null before Load runs.
        /// </summary>
        public override void Load(System.IO.BinaryReader stream) {
            if ((this.bSubMessageFlag == false)) {
                int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if ((nMsgID != nMessageID)) {
                    throw new CaldaNix.Internal.XDR.XDRException("ReqToastLoginByOAuth.Load() - Invalid message identifier");
                }
            }
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.header);
            this.serviceDomain = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.oAuthProvider = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.gameNo = CaldaNix.Internal.XDR.Translator.Serializer.LoadInt(stream);
            this.clientID = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.endpoint = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.reserved = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            // oAuthProfile is filled through LoadMessage on the instance already held. The five
            // strings of that instance are replaced.
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.oAuthProfile);
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.oAuthData);
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.biData);
        }
        
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// Same layout as ReqToastLoginByOAuth, with clientUUID and token inserted between clientID and
    /// endpoint. A reader expecting one of the two would misplace every field after clientID on the
    /// other's bytes; only the identifier check catches that, and only when the flag is false.
    /// </summary>
    public sealed class ReqToastAutoLogin : CaldaNix.Internal.XDR.IMessage {
        
        public const int nMsgID = 60203786;
        
        private bool bSubMessageFlag;
        
        public ReqHeader header = new ReqHeader();
        
        public string serviceDomain;
        
        public string oAuthProvider;
        
        public int gameNo;
        
        public string clientID;
        
        /// <summary>
        /// Sits right after clientID on the wire and has no counterpart in ReqToastLoginByOAuth.
        /// </summary>
        public string clientUUID;
        
        /// <summary>
        /// Follows clientUUID and precedes endpoint. ReqToastSetOnline also carries a token, but at
        /// a different position in its layout.
        /// </summary>
        public string token;
        
        public string endpoint;
        
        public string reserved;
        
        public ToastLoginReqOAuthProfile oAuthProfile = new ToastLoginReqOAuthProfile();
        
        public ToastLoginReqOAuthData oAuthData = new ToastLoginReqOAuthData();
        
        public ToastLoginReqBiData biData = new ToastLoginReqBiData();
        
        public ReqToastAutoLogin() {
            this.bSubMessageFlag = false;
        }
        
        public override int GetID() {
            return nMsgID;
        }
        
        public override string GetName() {
            return "ReqToastAutoLogin";
        }
        
        /// <summary>
        /// Adds five more string lengths than the identifier-less part of ReqToastLoginByOAuth? No:
        /// two more, for clientUUID and token, and otherwise sums in the same sequence.
        /// </summary>
        public override int GetLength() {
            int nLength = 0;
            if ((this.bSubMessageFlag == false)) {
                nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(nMsgID));
            }
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.header));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.serviceDomain, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.oAuthProvider, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(this.gameNo));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.clientID, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.clientUUID, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.token, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.endpoint, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.reserved, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.oAuthProfile));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.oAuthData));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.biData));
            return nLength;
        }
        
        /// <summary>
        /// Writes the scalar fields through reserved and then the three nested parts. The order
        /// matches GetLength line for line.
        /// </summary>
        public override void Save(System.IO.BinaryWriter stream) {
            if ((this.bSubMessageFlag == false)) {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.header);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.serviceDomain, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.oAuthProvider, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveInt(stream, this.gameNo);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.clientID, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.clientUUID, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.token, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.endpoint, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.reserved, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.oAuthProfile);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.oAuthData);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.biData);
        }
        
        /// <summary>
        /// An identifier mismatch throws before header is touched. Otherwise header and the three
        /// parts are filled in place, and the strings and gameNo are reassigned.
        /// </summary>
        public override void Load(System.IO.BinaryReader stream) {
            if ((this.bSubMessageFlag == false)) {
                int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if ((nMsgID != nMessageID)) {
                    throw new CaldaNix.Internal.XDR.XDRException("ReqToastAutoLogin.Load() - Invalid message identifier");
                }
            }
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.header);
            this.serviceDomain = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.oAuthProvider = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.gameNo = CaldaNix.Internal.XDR.Translator.Serializer.LoadInt(stream);
            this.clientID = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.clientUUID = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.token = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.endpoint = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.reserved = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            // The nested parts are read in the fixed order oAuthProfile, oAuthData, biData,
            // matching Save.
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.oAuthProfile);
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.oAuthData);
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.biData);
        }
        
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
    
    /// <summary>
    /// Shaped like ReqToastAutoLogin but without endpoint and without biData, so the stream ends
    /// with oAuthData. Its field order is header, serviceDomain, oAuthProvider, gameNo, clientID,
    /// clientUUID, token, reserved, oAuthProfile, oAuthData.
    /// </summary>
    public sealed class ReqToastCheckLoginStatus : CaldaNix.Internal.XDR.IMessage {
        
        public const int nMsgID = 27645098;
        
        private bool bSubMessageFlag;
        
        public ReqHeader header = new ReqHeader();
        
        public string serviceDomain;
        
        public string oAuthProvider;
        
        public int gameNo;
        
        public string clientID;
        
        public string clientUUID;
        
        public string token;
        
        public string reserved;
        
        /// <summary>
        /// Nested through the same in-place LoadMessage pattern as in the other requests. It must
        /// be non-null before Save or Load.
        /// </summary>
        public ToastLoginReqOAuthProfile oAuthProfile = new ToastLoginReqOAuthProfile();
        
        public ToastLoginReqOAuthData oAuthData = new ToastLoginReqOAuthData();
        
        public ReqToastCheckLoginStatus() {
            this.bSubMessageFlag = false;
        }
        
        public override int GetID() {
            return nMsgID;
        }
        
        public override string GetName() {
            return "ReqToastCheckLoginStatus";
        }
        
        /// <summary>
        /// With the flag false, the total is the identifier length, plus header, plus six string
        /// lengths and one int length, plus the two nested parts. No biData term appears here.
        /// </summary>
        public override int GetLength() {
            int nLength = 0;
            if ((this.bSubMessageFlag == false)) {
                nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(nMsgID));
            }
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.header));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.serviceDomain, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.oAuthProvider, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetIntLength(this.gameNo));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.clientID, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.clientUUID, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.token, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetStringLength(this.reserved, "utf-8"));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.oAuthProfile));
            nLength = (nLength + CaldaNix.Internal.XDR.Translator.Serializer.GetMessageLength(this.oAuthData));
            // The last term is oAuthData, because this request has no biData.
            return nLength;
        }
        
        /// <summary>
        /// Writes reserved directly after token, with no endpoint between them, and then the two
        /// nested parts.
        /// </summary>
        public override void Save(System.IO.BinaryWriter stream) {
            if ((this.bSubMessageFlag == false)) {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.header);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.serviceDomain, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.oAuthProvider, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveInt(stream, this.gameNo);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.clientID, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.clientUUID, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.token, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveString(stream, this.reserved, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.oAuthProfile);
            CaldaNix.Internal.XDR.Translator.Serializer.SaveMessage(stream, this.oAuthData);
        }
        
        /// <summary>
        /// Mirrors Save: it stops after oAuthData, and any bytes that follow in the stream stay
        /// unread.
        /// </summary>
        public override void Load(System.IO.BinaryReader stream) {
            if ((this.bSubMessageFlag == false)) {
                int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if ((nMsgID != nMessageID)) {
                    throw new CaldaNix.Internal.XDR.XDRException("ReqToastCheckLoginStatus.Load() - Invalid message identifier");
                }
            }
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.header);
            this.serviceDomain = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.oAuthProvider = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.gameNo = CaldaNix.Internal.XDR.Translator.Serializer.LoadInt(stream);
            this.clientID = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.clientUUID = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.token = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            this.reserved = CaldaNix.Internal.XDR.Translator.Serializer.LoadString(stream, "utf-8");
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.oAuthProfile);
            CaldaNix.Internal.XDR.Translator.Serializer.LoadMessage(stream, this.oAuthData);
        }
        
        /// <summary>
        /// The flag changes the layout of this message alone. Nested parts keep their own flags,
        /// which this setter does not touch.
        /// </summary>
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
}

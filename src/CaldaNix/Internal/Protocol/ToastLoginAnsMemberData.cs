/*
 * Serializes the member data of a reply: one long and nine UTF-8 strings, optionally preceded by a
 * message ID. AnsToastLoginByOAuth holds an instance of it as memberData. GetLength, Save and Load
 * traverse the ten fields in one fixed order. The sub-message flag decides whether the ID prefix
 * is included, so it must match between the writer and the reader of a stream.
 */
namespace CaldaNix.Internal.Protocol
{
    using CaldaNix.Internal.XDR;
    using CaldaNix.Internal.XDR.Translator;
    using System.IO;
    using System.Net;
    
    /**
     * message {ToastLoginAnsMemberData}
     */
    public sealed class ToastLoginAnsMemberData : IMessage
    {
        /// <summary>
        /// Leading integer of a standalone record; Load rejects any other value when the flag is
        /// false.
        /// </summary>
        public const int        nMsgID      = 127277466;
        /// <summary>
        /// True when this record is written without its ID prefix, for example inside another
        /// message. The constructor starts it as false.
        /// </summary>
        private bool bSubMessageFlag;

        /// <summary>
        /// The only numeric field. It is sized, saved and loaded with the long routines, while
        /// every other field goes through the string routines.
        /// </summary>
        public long											memberNo;
        public string										birth;
        public string										oAuthProvider;
        public string										oAuthUserID;
        public string										displayName;
        public string										nickname;
        public string										photoURL;
        public string										thumbnailURL;
        public string										idType;
        public string										reserved;
        
        public ToastLoginAnsMemberData()
        {
            bSubMessageFlag = false;
        }

        ///////////////////////////////////////////////////////////////////////
        // Interface Methods
        ///////////////////////////////////////////////////////////////////////

        // public methods

        /*
         * @Override
         */
        public override int GetID()
        {
            return nMsgID;
        }

        /*
         * @Override
         */
        public override string GetName()
        {
            return "ToastLoginAnsMemberData";
        }

        /*
         * @Override
         */
        public override int GetLength()
        {
            int nTotalLength = 0;

            // Only a standalone record counts the ID, the same condition Save and Load use.
            if (false == bSubMessageFlag) nTotalLength += Serializer.GetIntLength(nMsgID);

            nTotalLength += Serializer.GetLongLength(memberNo);
            nTotalLength += Serializer.GetStringLength(birth, "utf-8");
            nTotalLength += Serializer.GetStringLength(oAuthProvider, "utf-8");
            nTotalLength += Serializer.GetStringLength(oAuthUserID, "utf-8");
            nTotalLength += Serializer.GetStringLength(displayName, "utf-8");
            nTotalLength += Serializer.GetStringLength(nickname, "utf-8");
            nTotalLength += Serializer.GetStringLength(photoURL, "utf-8");
            nTotalLength += Serializer.GetStringLength(thumbnailURL, "utf-8");
            nTotalLength += Serializer.GetStringLength(idType, "utf-8");
            nTotalLength += Serializer.GetStringLength(reserved, "utf-8");

            return nTotalLength;
        }

        /*
         * @Override
         */
        public override void Save(BinaryWriter stream)
        {
            // HostToNetworkOrder gives big-endian bytes from BinaryWriter's little-endian write,
            // so NetworkToHostOrder in Load recovers nMsgID.
            if (false == bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

            // memberNo comes first, so Load must read a long before any string.
            Serializer.SaveLong(stream, memberNo);
            Serializer.SaveString(stream, birth, "utf-8");
            Serializer.SaveString(stream, oAuthProvider, "utf-8");
            Serializer.SaveString(stream, oAuthUserID, "utf-8");
            Serializer.SaveString(stream, displayName, "utf-8");
            Serializer.SaveString(stream, nickname, "utf-8");
            Serializer.SaveString(stream, photoURL, "utf-8");
            Serializer.SaveString(stream, thumbnailURL, "utf-8");
            Serializer.SaveString(stream, idType, "utf-8");
            Serializer.SaveString(stream, reserved, "utf-8");
        }

        /*
         * @Override
         */
        public override void Load(BinaryReader stream)
        {
            if (false == bSubMessageFlag)
            {
                // ReadInt32 throws EndOfStreamException on a stream shorter than four bytes.
                int                                 nMessageID		        = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                
                if (nMsgID != nMessageID)
                {
                    throw new XDRException("ToastLoginAnsMemberData.Load() - Invalid message identifier");
                }
            }

            // Each assignment follows Save's order. If a read fails partway, the earlier fields
            // hold new data and the later ones keep old values.
            memberNo = Serializer.LoadLong(stream);
            birth = Serializer.LoadString(stream, "utf-8");
            oAuthProvider = Serializer.LoadString(stream, "utf-8");
            oAuthUserID = Serializer.LoadString(stream, "utf-8");
            displayName = Serializer.LoadString(stream, "utf-8");
            nickname = Serializer.LoadString(stream, "utf-8");
            photoURL = Serializer.LoadString(stream, "utf-8");
            thumbnailURL = Serializer.LoadString(stream, "utf-8");
            idType = Serializer.LoadString(stream, "utf-8");
            // Reserved is the last field. Adding a new field after it needs matching changes in
            // GetLength and Save.
            reserved = Serializer.LoadString(stream, "utf-8");

        }

        /*
         * @Override
         */
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            // Must be set the same way before GetLength and Save, or the computed size will differ
            // from the bytes written.
            this.bSubMessageFlag = bSubMessageFlag;

   		}

        /*
         * @Override
         */
        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
   		}
    }
    
}

/*
 * Encodes and decodes one reply record as bytes: an optional message ID, then a nested header,
 * nested member data and two UTF-8 strings. GetLength, Save and Load visit the same fields in the
 * same order, so the size GetLength reports matches what Save writes and what Load consumes. The
 * sub-message flag decides whether the leading ID is counted, written and checked, so it has to be
 * set before any of those three calls.
 */
namespace CaldaNix.Internal.Protocol
{
    using CaldaNix.Internal.XDR;
    using CaldaNix.Internal.XDR.Translator;
    using System.IO;
    using System.Net;
    
    /**
     * message {AnsNeoCheckLoginStatus}
     */
    public sealed class AnsNeoCheckLoginStatus : IMessage
    {
        /// <summary>
        /// Goes first on the wire when the message is not nested, and Load rejects a stream whose
        /// first integer differs from this value.
        /// </summary>
        public const int        nMsgID      = 212799034;
        /// <summary>
        /// True means the record is embedded in another message and carries no ID prefix; the
        /// constructor starts it as false.
        /// </summary>
        private bool bSubMessageFlag;

        public AnsHeader									header									=new AnsHeader();
        public NeoLoginAnsMemberData						memberData								=new NeoLoginAnsMemberData();
        public string										returnMessage;
        public string										reserved;
        
        public AnsNeoCheckLoginStatus()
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
            return "AnsNeoCheckLoginStatus";
        }

        /*
         * @Override
         */
        public override int GetLength()
        {
            int nTotalLength = 0;

            // The ID term is counted only for a top-level message, which is the same condition
            // Save and Load use.
            if (false == bSubMessageFlag) nTotalLength += Serializer.GetIntLength(nMsgID);

            nTotalLength += Serializer.GetMessageLength(header);
            nTotalLength += Serializer.GetMessageLength(memberData);
            nTotalLength += Serializer.GetStringLength(returnMessage, "utf-8");
            nTotalLength += Serializer.GetStringLength(reserved, "utf-8");

            return nTotalLength;
        }

        /*
         * @Override
         */
        public override void Save(BinaryWriter stream)
        {
            if (false == bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveMessage(stream, header);
            Serializer.SaveMessage(stream, memberData);
            Serializer.SaveString(stream, returnMessage, "utf-8");
            Serializer.SaveString(stream, reserved, "utf-8");
        }

        /*
         * @Override
         */
        public override void Load(BinaryReader stream)
        {
            if (false == bSubMessageFlag)
            {
                int                                 nMessageID		        = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                
                // For example, a stream that starts with 48000970 stops here. The four ID bytes
                // are already consumed, and no field has been changed yet.
                if (nMsgID != nMessageID)
                {
                    throw new XDRException("AnsNeoCheckLoginStatus.Load() - Invalid message identifier");
                }
            }

            // Keep this order identical to Save and GetLength, because adding or moving a field on
            // only one side shifts every later read.
            Serializer.LoadMessage(stream, header);
            Serializer.LoadMessage(stream, memberData);
            returnMessage = Serializer.LoadString(stream, "utf-8");
            reserved = Serializer.LoadString(stream, "utf-8");

        }

        /*
         * @Override
         */
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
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

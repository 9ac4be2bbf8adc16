/*
 * Serializes a reply record made of a nested header and one UTF-8 string, optionally led by a
 * message ID. GetLength, Save and Load use the same two-field order, and the per-instance
 * sub-message flag switches the ID on or off in each of them.
 */
namespace CaldaNix.Internal.Protocol
{
    using CaldaNix.Internal.XDR;
    using CaldaNix.Internal.XDR.Translator;
    using System.IO;
    using System.Net;
    
    /**
     * message {AnsNeoWithdrawAccount}
     */
    public sealed class AnsNeoWithdrawAccount : IMessage
    {
        /// <summary>
        /// Compared by Load against the stream's first integer whenever the record is top-level.
        /// </summary>
        public const int        nMsgID      = 249696634;
        private bool bSubMessageFlag;

        public AnsHeader									header									=new AnsHeader();
        public string										returnMessage;
        
        public AnsNeoWithdrawAccount()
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
            return "AnsNeoWithdrawAccount";
        }

        /*
         * @Override
         */
        public override int GetLength()
        {
            int nTotalLength = 0;

            // The ID is counted only when the flag is false. Setting the flag removes exactly this
            // term from the total.
            if (false == bSubMessageFlag) nTotalLength += Serializer.GetIntLength(nMsgID);

            nTotalLength += Serializer.GetMessageLength(header);
            nTotalLength += Serializer.GetStringLength(returnMessage, "utf-8");

            return nTotalLength;
        }

        /*
         * @Override
         */
        public override void Save(BinaryWriter stream)
        {
            // Put in network byte order so the value read back by Load matches nMsgID.
            if (false == bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveMessage(stream, header);
            Serializer.SaveString(stream, returnMessage, "utf-8");
        }

        /*
         * @Override
         */
        public override void Load(BinaryReader stream)
        {
            if (false == bSubMessageFlag)
            {
                int                                 nMessageID		        = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                
                if (nMsgID != nMessageID)
                {
                    // The message name is in the text so that a failed load can be traced to this
                    // record type.
                    throw new XDRException("AnsNeoWithdrawAccount.Load() - Invalid message identifier");
                }
            }

            Serializer.LoadMessage(stream, header);
            // Read after the header because Save writes it in that position.
            returnMessage = Serializer.LoadString(stream, "utf-8");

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

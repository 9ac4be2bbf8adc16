/*
 * Builds the launch-settings request and checks its answer, using the transaction id given at
 * construction to pair the two.
 */
using UnityEngine;
using CaldaNix.Internal;
using CaldaNix.Internal.Protocol;

namespace CaldaNix.Internal.Protocol
{
    internal class LaunchingMessage : Message
    {
        public LaunchingMessage(long transactionID)
        {
            TransactionId = transactionID;
        }

        public byte[] MakeReqLoadLaunchingInfo(string reqInfo)
        {
            ReqGetLaunchingInfo reqGetLaunchingInfo = new ReqGetLaunchingInfo();
            reqGetLaunchingInfo.transactionId = TransactionId;
            reqGetLaunchingInfo.reqInfo = reqInfo;

            return Serialize<ReqGetLaunchingInfo>(reqGetLaunchingInfo);
        }


        public OrangeResult CheckAnsLoadLaunchingInfo(byte[] resBytes, ref string response)
        {
            AnsGetLaunchingInfo ansGetLaunchingInfo = Deserialize<AnsGetLaunchingInfo>(resBytes);
            // An answer for a different transaction gives code 5 and leaves response unchanged; a
            // matching one copies ansInfo out and gives 0.
            if (TransactionId != ansGetLaunchingInfo.transactionId)
            {
                return new OrangeResult(5);
            }

            response = ansGetLaunchingInfo.ansInfo;
            return new OrangeResult(0);
        }
    }
}

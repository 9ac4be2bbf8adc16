/*
 * Turns the stored ids, platform type and version strings into heartbeat request bytes, with the
 * versions in JSON extra data.
 */
using CaldaNix.Internal.Network;

namespace CaldaNix.Internal.Protocol
{
    class HeartbeatMessage : Message
    {
        public HeartbeatMessage(long transactionID, int gameNo, long memberNo)
        {
            TransactionId	= transactionID;
            GameNo			= gameNo;
            PlayerMemberNo	= memberNo;
        }

        public byte[] MakeReqHeartbeat(int osType, string gameVersion, string sdkVersion)
        {
            var req = new ReqHeartBeat2();
            
			// Passed by ref, so SetReqHeader writes straight into req's own header.
			SetReqHeader(ref req.header);

            req.extraDataInfo = JsonSerializer.SerializeJSONBIData(osType, gameVersion, sdkVersion);

            return Serialize(req);
        }
    }
}

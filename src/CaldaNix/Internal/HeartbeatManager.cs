/*
 * Runs a coroutine that, while the player stays logged in, waits one heartbeat interval of frame
 * time, sends a heartbeat and waits up to the request timeout for it, then repeats.
 */
using System.Collections;

using CaldaNix.Internal.Network;
using CaldaNix.Internal.Protocol;

using UnityEngine;

namespace CaldaNix.Internal
{
	class HeartbeatManager
	{
		public static void StartSendHeartbeat()
		{
			OrangeCoroutine.AddCoroutine(SendHeartbeat());
		}
		
		public static IEnumerator SendHeartbeat()
		{
			while (true)
			{
				var time = 0.0f;

				while (time < OrangeGameInfo.HeartbeatInterval)
				{
					// Logging out ends the coroutine, but it is only checked during this interval
					// wait.
					if (OrangeGameInfo.IsLoggedIn == false)
						yield break;

					time += Time.deltaTime;
					
					yield return null;
				}

				var msg = new HeartbeatMessage(TalvovikUtil.CreateTransactionId(), OrangeGameInfo.GameNo, PlayerInfo.MemberNo);
				
				var reqBytes = msg.MakeReqHeartbeat((int)OrangeGameInfo.Platform, OrangeGameInfo.GameVersion, OrangeGameInfo.SdkVersion);

				var www = new OrangeLink(reqBytes, true, false);

				var waitTime = 0.0f;

				while (!www.IsDone && waitTime < OrangeGameInfo.RequestTimeout)
				{
					waitTime += Time.deltaTime;
					yield return null;
				}

				// A request that is still pending is only logged, and the loop goes on to the next
				// interval.
				if (!www.IsDone)
				{
					OrangeLog.Error("Failed to send heartbeat.", null, null);
				}
			}
		}
	}
}

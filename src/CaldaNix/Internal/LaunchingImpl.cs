/*
 * Fetches launch settings from the platform server at startup and turns the stored service state
 * into result codes. LoadLaunchingInfo queues a coroutine. The coroutine builds a query string,
 * wraps it in a LaunchingMessage tagged with the caller's handle, and polls an OrangeLink frame by
 * frame until it finishes or RequestTimeout runs out. A good answer is stored in LaunchingInfo,
 * which OnLoadLaunchingInfo and GetLaunchingStateResult then read. The result goes to the callback
 * registered under the handle, which is removed once called. Failures are also reported as
 * LNC_FAILED, and the wait is timed as the LNC profiling section.
 */
using CaldaNix;
using CaldaNix.Internal;
using CaldaNix.Internal.Network;
using CaldaNix.Internal.Protocol;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace CaldaNix.Internal
{
    public class LaunchingImpl
    {
	
        /// <summary>
        /// Service states as the numbers the server sends in the state field;
        /// GetLaunchingStateResult maps OK to 0 and each listed failure to a code from 101 to 111.
        /// </summary>
        private enum LaunchingState : int
        {
            //정의되지 않은 상태
            STATE_LAUNCHING_NON_STATE = -1,
            //구동성공.
            STATE_LAUNCHING_OK = 0,
            //게임 정보 조회 실패
            STATE_LAUNCHING_GAMEINFO_FAIL = 1,
            //클라이언트 버전에러. ex) 클라이언트 버전이 너무 낮은 경우
            STATE_LAUNCHING_CLIENT_VERSION_FAIL = 2,
            //클라이언트최신버전이 있음(스토어 버전이 있으므로 모든 클라이언트에게 노티를 주며.강제 업데이트를 하지 않지만 테스트 버전을 가진 경우 등에서 배제 )
            STATE_LAUNCHING_CLIENT_LATEST_VERSION_EXIST = 3,
            //하네임 점검중.(게임 구동 불가능)
            STATE_LAUNCHING_DRAMETOR_INSPECTION = 4,
            //게임 패킷 점검중 (게임 구동 불가능)
            STATE_LAUNCHING_GAME_INSPECTION = 8,
            //회사 서비스 플랫폼 점검중 (게임 구동 불가능)
            STATE_LAUNCHING_PLATFORM_INSPECTION = 10,
            //리소스 갱신 에러 어플리케이션 강제 종료를 하며 재시작을 유도
            STATE_LAUNCHING_RESOURCE_UPDATE_FAIL = 20,
            //차단된 디바이스
            STATE_LAUNCHING_BLOCKED_DEVICE = 91,
            //사용불가능한 디바이스
            STATE_LAUNCHING_NOT_USABLE_DEVICE = 92,
            //sdk 서비스 제공 기간이 지나 서비스 불가상태
            STATE_LAUNCHING_SERVICE_CLOSED = 98,
            //계정 서버 내부 에러 (디비 커넥션 에러 등)
            STATE_LAUNCHING_INTERNAL_ERROR = 99,
        }

        protected internal OrangeResult GetLaunchingStateResult()
        {
            // Enum.Parse accepts a member name or a number, so a state of "8" becomes
            // STATE_LAUNCHING_GAME_INSPECTION, while a number with no member, such as "5", still
            // parses and falls to the default branch. An empty state (missing or not yet loaded)
            // counts as STATE_LAUNCHING_NON_STATE and falls there too.
            LaunchingState launchingState = string.IsNullOrEmpty(LaunchingInfo.State) ? LaunchingState.STATE_LAUNCHING_NON_STATE : (LaunchingState)System.Enum.Parse(typeof(LaunchingState), LaunchingInfo.State);

            OrangeResult result = null;
            switch (launchingState)
            {
                // Only the OK state carries no message; every listed failure passes the server's
                // state message along with its code.
                case LaunchingState.STATE_LAUNCHING_OK:
                    result = new OrangeResult(0);
                    break;
                case LaunchingState.STATE_LAUNCHING_GAMEINFO_FAIL:
                    result = new OrangeResult(101, LaunchingInfo.StateMessage);
                    break;
                case LaunchingState.STATE_LAUNCHING_CLIENT_VERSION_FAIL:
                    result = new OrangeResult(102, LaunchingInfo.StateMessage);
                    break;
                case LaunchingState.STATE_LAUNCHING_CLIENT_LATEST_VERSION_EXIST:
                    result = new OrangeResult(103, LaunchingInfo.StateMessage);
                    break;
                case LaunchingState.STATE_LAUNCHING_DRAMETOR_INSPECTION:
                    result = new OrangeResult(104, LaunchingInfo.StateMessage);
                    break;
                case LaunchingState.STATE_LAUNCHING_GAME_INSPECTION:
                    result = new OrangeResult(105, LaunchingInfo.StateMessage);
                    break;
                case LaunchingState.STATE_LAUNCHING_PLATFORM_INSPECTION:
                    result = new OrangeResult(106, LaunchingInfo.StateMessage);
                    break;
                case LaunchingState.STATE_LAUNCHING_RESOURCE_UPDATE_FAIL:
                    result = new OrangeResult(107, LaunchingInfo.StateMessage);
                    break;
                case LaunchingState.STATE_LAUNCHING_BLOCKED_DEVICE:
                    result = new OrangeResult(108, LaunchingInfo.StateMessage);
                    break;
                case LaunchingState.STATE_LAUNCHING_NOT_USABLE_DEVICE:
                    result = new OrangeResult(109, LaunchingInfo.StateMessage);
                    break;
                case LaunchingState.STATE_LAUNCHING_SERVICE_CLOSED:
                    result = new OrangeResult(110, LaunchingInfo.StateMessage);
                    break;
                case LaunchingState.STATE_LAUNCHING_INTERNAL_ERROR:
                    result = new OrangeResult(111, LaunchingInfo.StateMessage);
                    break;
                // Reached by STATE_LAUNCHING_NON_STATE (-1) and by any unlisted number, giving 112
                // with a fixed text instead of the server message.
                default:
                    result = new OrangeResult(112, "Unknown Launching Error");
                    break;
            }
            return result;
        }


        protected internal void LoadLaunchingInfo(long handle)
        {
            // Returns at once; the request runs as a queued coroutine, and its result arrives only
            // through the callback stored under handle.
            OrangeCoroutine.AddCoroutine(RequestLoadLaunchingInfo(handle));
        }

        private IEnumerator RequestLoadLaunchingInfo(long handle)
        {
            LaunchingMessage msg = new LaunchingMessage(handle);
            string reqInfo = GetLaunchingQuery(OrangeGameInfo.GameNo,
                                               OrangeGameInfo.GameVersion,
                                               PlayerInfo.Instance.Language,
                                               OrangeGameInfo.SdkVersion,
                                               (int)OrangeGameInfo.Platform,
                                               SystemInfo.operatingSystem,
                                               OrangeGameInfo.ClientUuid);
            // The request carries the handle as its transaction id, which
            // CheckAnsLoadLaunchingInfo later compares with the answer.
            byte[] reqBytes = msg.MakeReqLoadLaunchingInfo(reqInfo);
            BeginLaunchingInfoLoad();
            OrangeLink www = new OrangeLink(reqBytes, false, true);

            // The timeout sums Unity's scaled frame time, so it counts game seconds rather than
            // wall-clock time, and with a time scale of 0 it never runs out.
            float waitTime = 0.0f;
            while (!www.IsDone
                && waitTime < OrangeGameInfo.RequestTimeout)
            {
                waitTime += Time.deltaTime;
                yield return null;
            }

            // The profiling section is closed on every path before the outcome is examined.
            EndLaunchingInfoLoad();
            OrangeResult result = null;
            // A timeout and a transport error both end as code 1; only a finished link with no
            // error is parsed.
            if (www.IsDone && www.Error == null)
            {
                string launchingInfo = null;
                // On a transaction mismatch this returns code 5 and leaves launchingInfo null, so
                // nothing is stored.
                result = msg.CheckAnsLoadLaunchingInfo(www.Bytes, ref launchingInfo);
                if (result.IsSuccess())
                {
                    OrangeLog.Debug("Launching info received.");
                    // Stored before OnLoadLaunchingInfo runs, because that method reads
                    // ServiceDomain back from LaunchingInfo.
                    LaunchingInfo.SetLaunchingInfos(launchingInfo);

                    // A non-empty state message replaces the result with code 100 carrying that
                    // message, so the caller receives the server's notice.
                    if (!string.IsNullOrEmpty(LaunchingInfo.StateMessage))
                    {
                        result = new OrangeResult(100, LaunchingInfo.StateMessage);
                    }
                }
            }
            else
            {
                result = new OrangeResult(1);
            }

            OnLoadLaunchingInfo(handle, result);
            yield break;
        }

        private void OnLoadLaunchingInfo(long handle, OrangeResult result)
        {
            // When the result counts as success, the upper-cased service domain is copied into
            // OrangeGameInfo for later requests such as the photo upload; otherwise an LNC_FAILED
            // report is sent.
            if (result.IsSuccess())
            {
                // 서비스 도메인 설정
                OrangeGameInfo.ServiceDomain = LaunchingInfo.ServiceDomain;
            }
            else
            {
                FailLaunchingInfoLoad(handle, result);
            }

            // The callback is invoked and then removed; a handle with no OrangeDelegate registered
            // is skipped, and its entry is left in place.
            Talvovik.OrangeDelegate callback = CallbackHandler.GetCallback(handle) as Talvovik.OrangeDelegate;
            if (callback != null)
            {
                callback(result);
                CallbackHandler.RemoveCallback(handle);
            }
        }

        private string GetLaunchingQuery(int gameNo, string gameVer, string language, string sdkVer, int osType, string osVer, string uuid)
        {
            // The language parameter is added only when language is non-empty, and it sits between
            // osVersion and udid. For example, gameNo 7, versions "1.0" and "2.0", osType 1 and
            // language "ko" give
            // /getLaunchingInfos.json?gameNo=7&gameClientVersion=1.0&platformSdkVersion=2.0&osType=1&osVersion=...&language=ko&udid=....
            string queryLanguage = "";
            if (!language.Equals(""))
            {
                queryLanguage = "&language=" + language;
            }

            string queryStr = string.Format("/getLaunchingInfos.json?gameNo={0}&gameClientVersion={1}&platformSdkVersion={2}&osType={3}&osVersion={4}{5}&udid={6}",
                                            gameNo, gameVer, sdkVer, osType, osVer, queryLanguage, uuid);
            // EscapeUriString percent-encodes characters such as spaces in the OS version string
            // but keeps ?, & and =, so the query structure survives.
            return System.Uri.EscapeUriString(queryStr);
        }
        /// <summary>
        /// BeginSection and EndSection must use the same LNC name for the load to be timed as one
        /// section.
        /// </summary>
        private void BeginLaunchingInfoLoad()
        {
            InternalReport.Instance.profiling.BeginSection("LNC");
        }
        private void EndLaunchingInfoLoad()
        {
            InternalReport.Instance.profiling.EndSection("LNC");
        }
        private void FailLaunchingInfoLoad(long handle, OrangeResult result)
        {
            // The handle goes into the report as TransactionId, tying the failure to its request;
            // the log level is looked up by the event name.
            Dictionary<string, string> payload = new Dictionary<string, string>();
            payload.Add("TransactionId", handle.ToString());
            InternalReport.Instance.ReportIndex(InternalReport.Instance.RetrieveIndexLogLevel("LNC_FAILED"), "LNC_FAILED", payload, result);
        }

    }

}

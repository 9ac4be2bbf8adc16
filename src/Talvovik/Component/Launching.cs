/*
 * Public launch API that turns callbacks into handles and delegates the work to LaunchingImpl and
 * LaunchingInfo.
 */
using System.Collections.Generic;
using CaldaNix;
using CaldaNix.Internal;

namespace Talvovik.Component
{
    internal class Launching : LaunchingImpl, ILaunching
	{
        public void LoadLaunchingInfo(OrangeDelegate callback)
        {
            long handle = CallbackHandler.AddCallback(callback);
            // Resolves to the inherited LaunchingImpl.LoadLaunchingInfo(long), which queues the
            // request under this handle.
            LoadLaunchingInfo(handle);
        }

        public string GetLaunchingData(string key)
        {
            return CaldaNix.Internal.LaunchingInfo.GetLaunchingInfoByKey(key);
        }

        public Dictionary<string, string> GetLaunchingDataAll()
        {
            return CaldaNix.Internal.LaunchingInfo.GetLaunchingInfos();
        }

        public bool CheckLaunchingState(out OrangeResult result)
        {
            // The out result comes from the state field, while the return value comes from the
            // separate loginable flag, so the two can disagree.
            result = GetLaunchingStateResult();
            return CaldaNix.Internal.LaunchingInfo.IsLoginable;
        }
    }

}

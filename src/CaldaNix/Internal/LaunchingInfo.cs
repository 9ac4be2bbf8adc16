/*
 * Holds the launch settings as a flat string dictionary behind a lazily created singleton and
 * offers typed accessors over it. SetLaunchingInfos replaces the whole dictionary with the parsed
 * JSON. Every accessor goes through GetLaunchingInfoByKey, which returns an empty string for a
 * missing key.
 */
using CaldaNix;
using System;
using System.Collections.Generic;
using Talvovik;

namespace CaldaNix.Internal
{
	internal class LaunchingInfo
    {
        private Dictionary<string, string> launchingInfoDic;
        static private LaunchingInfo instance;

        public static LaunchingInfo Instance
        {
            get
            {
                // The dictionary starts empty, so lookups made before any launch data arrives
                // return empty strings rather than failing.
                if (instance == null)
                {
                    instance = new LaunchingInfo();
                    instance.launchingInfoDic = new Dictionary<string, string>();
                }
                return instance;
            }
        }

        public static bool IsPlayable
        {
            get
            {
                // Compared after upper-casing, so both "y" and "Y" give true; a missing key yields
                // "" and therefore false.
                if (GetLaunchingInfoByKey("playable").ToUpper().Equals("Y"))
                    return true;
                return false;
            }
        }

        public static bool IsLoginable
        {
            get
            {
                if (GetLaunchingInfoByKey("loginable").ToUpper().Equals("Y"))
                    return true;
                return false;
            }
        }

        public static string State
        {
            get
            {
                return GetLaunchingInfoByKey("state");
            }
        }

        public static string StateMessage
        {
            get
            {
                return GetLaunchingInfoByKey("stateMessage");
            }
        }

        public static string ServiceDomain
        {
            get
            {
                // Upper-cased so that ClientId and OrangeGameInfo can match it case-insensitively
                // against the known domain names.
                return GetLaunchingInfoByKey("serviceDomain").ToUpper ();
            }
        }

        public static string ClientId
        {
            get
            {
                // Two of the three recognized domains read the same client-id key; any other
                // domain, or none at all, gives an empty string.
                if (ServiceDomain.Equals ("KAKAOGAME"))
                    return GetLaunchingInfoByKey ("kakaoClientId");
                else if (ServiceDomain.Equals ("GLOBALGAME_ROYAL"))
                    return GetLaunchingInfoByKey ("toastClientId");
                else if (ServiceDomain.Equals ("TOASTGAME"))
                    return GetLaunchingInfoByKey ("toastClientId");

                return "";
            }
        }

        public static string FBAppId
        {
            get
            {
                return GetLaunchingInfoByKey("fbAppId");
            }
        }

        public static string FBAppSecret
        {
            get
            {
                return GetLaunchingInfoByKey("fbAppSecret");
            }
        }

        public static string HGAppId
        {
            get
            {
                return GetLaunchingInfoByKey("hgAppId");
            }
        }

        public static string HGAppSecret
        {
            get
            {
                return GetLaunchingInfoByKey("hgAppSecret");
            }
        }

        public static string PhotoServerURL
        {
            get
            {
                return GetLaunchingInfoByKey ("photoServerUrl");
            }
        }

        public static string ToastAuthUrl
        {
            get
            {
                return GetLaunchingInfoByKey ("toastAuthUrl");
            }
        }


        public static void SetLaunchingInfos(string jsonData)
        {
            // The previous settings are dropped, not merged, so a key absent from the new JSON
            // reads as empty afterwards.
            Instance.launchingInfoDic = JsonSerializer.DeserializeJSONLaunchingInfo(jsonData);
        }

        public static Dictionary<string, string> GetLaunchingInfos()
        {
            // Returns the stored dictionary itself, so any change a caller makes to it changes
            // what every accessor reads.
            return Instance.launchingInfoDic;
        }

        public static string GetLaunchingInfoByKey(string key)
        {
            // A null or empty key and a key the server did not send both give "".
            string retInfo = "";
            if(!String.IsNullOrEmpty(key) && Instance.launchingInfoDic.ContainsKey(key))
                retInfo = Instance.launchingInfoDic[key];

            return retInfo;
        }
    }

}

using System;
using System.Collections;
using System.Collections.Generic;
using Talvovik.LitJson;
#if UNITY_IPHONE || UNITY_ANDROID || UNITY_WP8
using CaldaNix;
#endif

namespace CaldaNix.Internal {
	/// 
	/// DESERIALIZE JSON FORMAT : (launching.json)
	///    "serviceDomain"
	///  	 "photoServerUrl"
	///  	 "gameServerAddress"
	///  	 "csUrl"
	///  	 "maintenanceUrl"
	///  	 "toastAuthUrl"
	/// 
  internal class JsonSerializer
  {
  	/// <summary>
    /// The keys for Login
    /// </summary>
    public const string LOGIN_KEY_TOAST_ACCESS_TOKEN = "accessToken";
    public const string LOGIN_KEY_TOAST_ACCESS_TOKEN_SECRET = "accessTokenSecret";
    public const string LOGIN_KEY_TOAST_EXPIRE_TIME = "expireTime";
    public const string LOGIN_KEY_TOAST_ERR_TYPE = "errType";
    public const string LOGIN_KEY_HG_WEB_TICKET = "webTicket";

    /// <summary>
    /// The keys for LaunchingInfo
    /// </summary>
    public const string LNCINFO_KEY_PLAYABLE = "playable";
    public const string LNCINFO_KEY_LOGINABLE = "loginable";
    public const string LNCINFO_KEY_STATE = "state";
    public const string LNCINFO_KEY_STATE_MSG = "stateMessage";
    public const string LNCINFO_KEY_SERVICE_DOMAIN = "serviceDomain";
    public const string LNCINFO_KEY_PHOTO_SERVER_URL = "photoServerUrl";
    public const string LNCINFO_KEY_GAME_SERVER_ADDRESS = "gameServerAddress";
    public const string LNCINFO_KEY_CS_URL = "csUrl";
    public const string LNCINFO_KEY_MAINTENANCE_URL = "maintenanceUrl";
    public const string LNCINFO_KEY_TOAST_AUTH_URL = "toastAuthUrl";
    public const string LNC_KEY_TOAST_CLIENT_ID = "toastClientId";
    public const string LNC_KEY_FB_APP_ID = "fbAppId";
    public const string LNC_KEY_FB_APP_SECRET = "fbAppSecret";
    public const string LNC_KEY_HG_APP_ID = "hgAppId";
    public const string LNC_KEY_HG_APP_SECRET = "hgAppSecret";
    public const string LNC_KEY_KAKAO_CLIENT_ID = "kakaoClientId";

    /// <summary>
    /// The keys for CollectionImageURL
    /// </summary>
    public const string IMAGE_URL_KEY_PHOTO = "photoURL";
    public const string IMAGE_URL_KEY_THUMBNAIL = "thumbnailURL";

    /// <summary>
    /// The keys for CollectionResetTime
    /// </summary>
    public const string RESETTIME_KEY_RESETTIME = "resetTime";

    /// <summary>
    /// The keys for ItemInfo
    /// </summary>
    public const string ITEMINFO_KEY_STOREID = "storeId";
    public const string ITEMINFO_KEY_SENT_MEMBERNO = "sentMemberNo";

    /// <summary>
    /// The keys for PaymentInfo
    /// </summary>
    public const string PAYMENTINFO_KEY_REQUESTID = "requestId";

		/// <summary>
		/// The keys for FB Profile Info
		/// </summary>
    public const string FBPROFILEINFO_KEY_FIRST_NAME = "firstName";
		public const string FBPROFILEINFO_KEY_NAME = "name";
    public const string FBPROFILEINFO_KEY_USERID = "userId";
    public const string FBPROFILEINFO_KEY_GENDER = "gender";
    public const string FBPROFILEINFO_KEY_LOCALE = "locale";
    public const string FBPROFILEINFO_KEY_PHOTO_URL = "photoUrl";

		/// <summary>
		/// The keys for FB PaymentInfo.
		/// </summary>
    public const string FBPAYMENTINFO_KEY_PAYMENTID = "paymentId";
    public const string FBPAYMENTINFO_KEY_QUANTITY = "quantity";
    public const string FBPAYMENTINFO_KEY_STATUS = "status";
    public const string FBPAYMENTINFO_KEY_SIGNED_REQUEST = "signedRequest";
    public const string FBPAYMENTINFO_KEY_ERR_CODE = "errorCode";
    public const string FBPAYMENTINFO_KEY_ERR_MSG = "errorMessage";

    /// <summary>
    /// The keys for Stability Info.
    /// </summary>
    public const string STABILITY_KEY_USE_FLAG = "useFlag";
    public const string STABILITY_KEY_URL = "stabiliryServerurl";
    public const string STABILITY_KEY_APP_KEY = "appKey";
    public const string STABILITY_KEY_LOG_LEVEL = "logLevel";
    public const string STABILITY_KEY_CUSTOM_KEY = "customKey";

    /// <summary>
    /// Determine whether it has a key.
    /// </summary>
    private static bool JsonDataContainsKey (JsonData data, string key) {
        bool flag = false;

    		if (data == null) return flag;
        if (!data.IsObject) return flag;
        IDictionary idata = data as IDictionary;
        if (idata == null) return flag;
        if (idata.Contains(key)) flag = true;
        return flag;
    }

		/// Create BI CheckInfo.
    /// 
    public static string SerializeJSONBIData(
    	int osType,
    	string gameVer,
    	string sdkVer) 
    {
			Dictionary<string, string> data = new Dictionary<string, string>();
			data.Add("os_no", osType.ToString());
			data.Add("telecom_cd", "");
			data.Add("game_ver", gameVer);
			data.Add("platform_sdk_ver", sdkVer);
			data.Add("devicemodel", "");
			data.Add("countrycode", "ZZ");
			data.Add("marketcode", "");
      return JsonMapper.ToJson(data);
		}
    
    /// <summary> 
    /// Create a JSON string for receipt. 
    /// </summary>
		public static string SerializeJSONReceipt(string receipt) {
			Dictionary<string, string> data = new Dictionary<string, string>();
			data.Add("signed_request", receipt);
      return JsonMapper.ToJson(data);
		}
    
    /// <summary> 
    /// Parse JSON data.(/game/launching.json)
    /// </summary>
    public static Dictionary<string, string> DeserializeJSONLaunchingInfo(string jsonData) {
      Dictionary<string, string> ret = new Dictionary<string, string>();
      if (String.IsNullOrEmpty(jsonData)) return ret;
      JsonData json = JsonMapper.ToObject(jsonData);
      if (JsonDataContainsKey(json, LNCINFO_KEY_PLAYABLE)) {
        ret.Add(LNCINFO_KEY_PLAYABLE, (string)json[LNCINFO_KEY_PLAYABLE]);
      }
      if (JsonDataContainsKey(json, LNCINFO_KEY_LOGINABLE)) {
        ret.Add(LNCINFO_KEY_LOGINABLE, (string)json[LNCINFO_KEY_LOGINABLE]);
      }
      if (JsonDataContainsKey(json, LNCINFO_KEY_STATE)) {
        ret.Add(LNCINFO_KEY_STATE, (string)json[LNCINFO_KEY_STATE]);
      }
      if (JsonDataContainsKey(json, LNCINFO_KEY_STATE_MSG)) {
        ret.Add(LNCINFO_KEY_STATE_MSG, (string)json[LNCINFO_KEY_STATE_MSG]);
      }
      if (JsonDataContainsKey(json, LNCINFO_KEY_SERVICE_DOMAIN)) {
        ret.Add(LNCINFO_KEY_SERVICE_DOMAIN, (string)json[LNCINFO_KEY_SERVICE_DOMAIN]);
      }
      if (JsonDataContainsKey(json, "serverInfos")) {
        JsonData json2 = json["serverInfos"];
        if (JsonDataContainsKey(json2, "PHOTO")) {
          string val = (string)json2["PHOTO"];
          ret.Add(LNCINFO_KEY_PHOTO_SERVER_URL, val);
        }
        if (JsonDataContainsKey(json2, "GAMESVR")) {
          string val = (string)json2["GAMESVR"];
          ret.Add(LNCINFO_KEY_GAME_SERVER_ADDRESS, val);
        }
      }
      if (JsonDataContainsKey(json, "loginUrl")) {
        JsonData json2 = json["loginUrl"];
       if (JsonDataContainsKey(json2, "toastLoginUrl")) {
          string val = (string)json2["toastLoginUrl"];
          ret.Add(LNCINFO_KEY_TOAST_AUTH_URL, val);
        }
      }
      if (JsonDataContainsKey(json, LNCINFO_KEY_CS_URL)) {
        ret.Add(LNCINFO_KEY_CS_URL, (string)json[LNCINFO_KEY_CS_URL]);
      }
      if (JsonDataContainsKey(json, "maintenanceInfoUrl")) {
        ret.Add(LNCINFO_KEY_MAINTENANCE_URL, (string)json["maintenanceInfoUrl"]);
      }
      if (JsonDataContainsKey(json, "idpInfo")) {
        JsonData json2 = json["idpInfo"];
        
        if (JsonDataContainsKey(json2, "facebook")) {
          JsonData json3 = json2["facebook"];
          
          if (JsonDataContainsKey(json3, "channelId")) {
            ret.Add(LNC_KEY_FB_APP_ID, (string)json3["channelId"]);
          }
          if (JsonDataContainsKey(json3, "channelSecret")) {
            ret.Add(LNC_KEY_FB_APP_SECRET, (string)json3["channelSecret"] );
          }
        }
        
        if (JsonDataContainsKey(json2, "hangame")) {
          JsonData json3 = json2["hangame"];
          if (JsonDataContainsKey(json3, "channelId")) {
            ret.Add(LNC_KEY_HG_APP_ID, (string)json3["channelId"]);
          }
          if (JsonDataContainsKey(json3, "channelSecret")) {
            ret.Add(LNC_KEY_HG_APP_SECRET, (string)json3["channelSecret"] );
          }
        }
        
        if (JsonDataContainsKey(json2, "toast")) {
          JsonData json3 = json2["toast"];
          if (JsonDataContainsKey(json3, "clientId")) {
            ret.Add(LNC_KEY_TOAST_CLIENT_ID, (string)json3["clientId"] );
          }
        }
        
      }
      
      if (JsonDataContainsKey(json, "hspClient")) {
        JsonData json1 = json["hspClient"];
        JsonData json2 = JsonDataContainsKey(json1, "stability") ? json1["stability"] : null;
        if (JsonDataContainsKey(json2, STABILITY_KEY_USE_FLAG)) {
          ret.Add(STABILITY_KEY_USE_FLAG, (string)json2[STABILITY_KEY_USE_FLAG] );
        }
        if (JsonDataContainsKey(json2, "url")) {
          ret.Add(STABILITY_KEY_URL, (string)json2["url"] );
          
        }
        if (JsonDataContainsKey(json2, STABILITY_KEY_APP_KEY)) {
          ret.Add(STABILITY_KEY_APP_KEY, (string)json2[STABILITY_KEY_APP_KEY] );
        }
        if (JsonDataContainsKey(json2, STABILITY_KEY_LOG_LEVEL)) {
          ret.Add(STABILITY_KEY_LOG_LEVEL, (string)json2[STABILITY_KEY_LOG_LEVEL] );
        }
        if (JsonDataContainsKey(json2, STABILITY_KEY_CUSTOM_KEY)) {
          ret.Add(STABILITY_KEY_CUSTOM_KEY, (string)json2[STABILITY_KEY_CUSTOM_KEY] );
        }
      }
      
      return ret;
    }

    /// <summary> 
    /// Parse JSON data.(collection\image_url.json)
    /// </summary>
    public static Dictionary<string, string> DeserializeJSONImageURL(string jsonData) {
      Dictionary<string, string> ret = new Dictionary<string, string>();
      if (String.IsNullOrEmpty(jsonData)) return ret;
      JsonData json = JsonMapper.ToObject(jsonData);
      if (JsonDataContainsKey(json, "pho")) {
        ret.Add(IMAGE_URL_KEY_PHOTO, (string)json["pho"]);
      }
      if (JsonDataContainsKey(json, "thm")) {
        ret.Add(IMAGE_URL_KEY_THUMBNAIL, (string)json["thm"]);
      }
      return ret;
    }

    /// <summary> 
    /// Parse JSON data.(collection\api_reset_time.json)
    /// </summary>
    public static Dictionary<string, string> DeserializeJSONResetTime(string jsonData) {
      Dictionary<string, string> ret = new Dictionary<string, string>();
      if (String.IsNullOrEmpty(jsonData)) return ret;
      JsonData json = JsonMapper.ToObject(jsonData);
      if (JsonDataContainsKey(json, RESETTIME_KEY_RESETTIME)) {
        ret.Add(RESETTIME_KEY_RESETTIME, (string)json[RESETTIME_KEY_RESETTIME]);
      }
      return ret;
    }

    /// <summary>
    /// Parse JSON data.(payment\item.json)
    /// </summary>
    public static Dictionary<string, string> DeserializeJSONItemInfo(string jsonData) {
      Dictionary<string, string> ret = new Dictionary<string, string>();
      if (String.IsNullOrEmpty(jsonData)) return ret;
      JsonData json = JsonMapper.ToObject(jsonData);
      if (JsonDataContainsKey(json, ITEMINFO_KEY_STOREID)) {
        ret.Add(ITEMINFO_KEY_STOREID, (string)json[ITEMINFO_KEY_STOREID]);
      }
      if (JsonDataContainsKey(json, ITEMINFO_KEY_SENT_MEMBERNO)) {
        ret.Add(ITEMINFO_KEY_SENT_MEMBERNO, json[ITEMINFO_KEY_SENT_MEMBERNO].ToString());
      }
      return ret;
    }

    /// <summary>
    /// Parse JSON data.(payment\billing_payment.json)
    /// </summary>
    public static Dictionary<string, string> DeserializeJSONPaymentInfo(string jsonData) {
      Dictionary<string, string> ret = new Dictionary<string, string>();
      if (String.IsNullOrEmpty(jsonData)) return ret;
      JsonData json = JsonMapper.ToObject(jsonData);
      if (JsonDataContainsKey(json, "billingPaymentSequence")) {
        ret.Add(PAYMENTINFO_KEY_REQUESTID, (string)json["billingPaymentSequence"]);
      }
      return ret;
    }
    
    /// <summary>
    /// Parse JSON data for facebook payment.
    /// </summary>
    public static Dictionary<string, string> DeserializeJSONFBPaymentInfo(string jsonData) {
      Dictionary<string, string> ret = new Dictionary<string, string>();
      if (String.IsNullOrEmpty(jsonData)) return ret;
      JsonData json = JsonMapper.ToObject(jsonData);
      if (JsonDataContainsKey(json,"payment_id")) {
        ret.Add(FBPAYMENTINFO_KEY_PAYMENTID, json["payment_id"].ToString() );
      }
      if (JsonDataContainsKey(json,FBPAYMENTINFO_KEY_QUANTITY)) {
        ret.Add(FBPAYMENTINFO_KEY_QUANTITY, (string)json[FBPAYMENTINFO_KEY_QUANTITY] );
      }
      if (JsonDataContainsKey(json,FBPAYMENTINFO_KEY_STATUS)) {
        ret.Add(FBPAYMENTINFO_KEY_STATUS, (string)json[FBPAYMENTINFO_KEY_STATUS] );
      }
      if (JsonDataContainsKey(json, "signed_request")) {
        ret.Add(FBPAYMENTINFO_KEY_SIGNED_REQUEST, (string)json["signed_request"] );
      }
      if (JsonDataContainsKey(json, "error_code")) {
        ret.Add(FBPAYMENTINFO_KEY_ERR_CODE, json["error_code"].ToString() );
      }
      if (JsonDataContainsKey(json, "error_message")) {
        ret.Add(FBPAYMENTINFO_KEY_ERR_MSG, (string)json["error_message"] );
      }
      return ret;
    }

    /// <summary>
    /// Parse JSON data for toast auth.
    /// </summary>
    public static Dictionary<string, string> DeserializeJSONToastAuthInfo(string jsonData) {
      Dictionary<string, string> ret = new Dictionary<string, string>();
      if (String.IsNullOrEmpty(jsonData)) return ret;
      JsonData json = JsonMapper.ToObject(jsonData);
      if (JsonDataContainsKey(json, "access_token")) {
        ret.Add(LOGIN_KEY_TOAST_ACCESS_TOKEN, (string)json["access_token"]);
      }
      if (JsonDataContainsKey(json, "access_token_secret")) {
        ret.Add(LOGIN_KEY_TOAST_ACCESS_TOKEN_SECRET, (string)json["access_token_secret"]);
      }
      if (JsonDataContainsKey(json, "expires_in")) {
        ret.Add(LOGIN_KEY_TOAST_EXPIRE_TIME, (string)json["expires_in"]);
      }
      if (JsonDataContainsKey(json, "errorType")) {
        ret.Add(LOGIN_KEY_TOAST_ERR_TYPE, (string)json["errorType"]);
      }
      return ret;
    }
    
    /// <summary> 
    /// Parse JSON data.(/mtg/hanoiclient/LoginRenewal.livp)
    /// </summary>
    public static Dictionary<string, string> DeserializeTicketRenewalData(string jsonData) {
      Dictionary<string, string> ret = new Dictionary<string, string>();
      
      if (String.IsNullOrEmpty(jsonData)) return ret;
      
      JsonData json = JsonMapper.ToObject(jsonData);

      string accessToken = null, hgWebTicket = null;
      if (JsonDataContainsKey(json, "accesstoken")) {
        accessToken = (string)json["accesstoken"];
      }
      if (JsonDataContainsKey(json, "webidentifier")) {
        hgWebTicket = (string)json["webidentifier"];
      }
      
      ret.Add(LOGIN_KEY_TOAST_ACCESS_TOKEN, accessToken);
      ret.Add(LOGIN_KEY_HG_WEB_TICKET, hgWebTicket);
    
      return ret;
    }    
  }
}

/*
 * Sends each login, token login, test login and logout call to the inherited Hsp helpers.
 */
using UnityEngine;
using System.Collections.Generic;

using CaldaNix.Internal;
using CaldaNix.Internal.Network;

namespace Talvovik.Component
{
	class Auth : CaldaNix.Internal.AuthImpl, IAuth
	{
		public void Login(LoginType loginType, IDictionary<string, string> datas, OrangeDelegate callback)
		{
			// Only FACEBOOK and GUEST are handled, so any other type does nothing and never calls
			// the callback.
			switch (loginType)
			{
				case LoginType.FACEBOOK:
					HspLogin(loginType, datas, callback);
					break;

				case LoginType.GUEST:
					HspGuestLogin(callback, null);
					break;
			}
		}

		public void LoginWithAccessToken(LoginType loginType, IDictionary<string, string> datas, OrangeDelegate callback)
		{
			HspLogin(loginType, datas, callback);
		}

		public void TestLogin(string uuid, OrangeDelegate callback)
		{
			// A test login is a guest login that passes the given uuid instead of null.
			HspGuestLogin(callback, uuid);
		}

		public void Logout(OrangeDelegate callback)
		{
			HspLogout(callback);
		}
	}
}

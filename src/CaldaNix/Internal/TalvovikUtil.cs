/*
 * Static helpers for identifiers and URLs: a 20-hex-digit device id folded from a SHA-1 hex
 * string, a random long from a fresh GUID, the Unix time in milliseconds, and a small query-string
 * builder.
 */
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace CaldaNix.Internal {
  internal class TalvovikUtil {
  	
  	/** Create DeviceUuid which is used by Talvovik. */
  	public static string CreateClientUuid(string udid) {
			// Input that is not exactly 40 characters is first replaced by its 40-digit lowercase
			// SHA-1 hex. A 40-character input is used as is and must be hex, or Convert.ToByte
			// throws.
			if (udid.Length != 40) {
				SHA1 sha1 = new SHA1CryptoServiceProvider();
				byte[] data = sha1.ComputeHash(Encoding.UTF8.GetBytes(udid));

				StringBuilder sb = new StringBuilder();
				foreach (byte b in data)
					sb.Append(b.ToString("x2"));
				udid = sb.ToString();
			}

			byte[] result = new byte[10];
			for (int i = 0; i < result.Length; i++) {
				// Folds the first 20 hex digits onto the last 20: for i = 0, the digits "ab" and
				// "01" give 0xab ^ 0x01, written as "aa".
				byte t1 = System.Convert.ToByte(udid.Substring(i*2,2), 16);
				byte t2 = System.Convert.ToByte(udid.Substring(i*2+20,2), 16);
				result[i] = (byte)(t1 ^ t2);
			}

			StringBuilder sb2 = new StringBuilder();
			for(int i=0; i<result.Length; i++)
				sb2.Append(result[i].ToString("x2"));
			return sb2.ToString();
		}

		
		public static long CreateTransactionId() {
			long key = 0;
			long key2 = 0;
			System.Guid id = System.Guid.NewGuid();
			byte[] guidBytes = id.ToByteArray();

			for (int i = 0; i < 8; ++i) {
				key = key << 8;
				key |= guidBytes[i];
			}

			for (int i = 8; i < 16; ++i) {
				key2 = key2 << 8;
				key2 |= guidBytes[i];
			}
			
			// Each GUID half is packed into a long by shift-then-OR, and the two halves are XORed
			// into the result.
			key ^= key2;
			
			return key;
		}


		public static bool IsNullorEmpty<T> (ICollection< T >  collection) {
			if ( collection == null || collection.Count == 0 ) {
				return true;
			}
			
			return false;
		}
	
		public static long GetUnixTimeStamp()
		{
			return (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0)).TotalMilliseconds;
		}

		public class Uri {
			private System.UriBuilder uri;

			public Uri(string baseUri) {
				uri = new System.UriBuilder(baseUri);
			}

			public void AddPath(string path) {
				uri.Path += path;
			}

			public void AddQueryString(string key, string value) {
				string newQuery = key + "=" + System.Uri.EscapeDataString(value);
				// UriBuilder.Query returns the leading '?', which is stripped here; with the query
				// "?a=1", adding b = "x y" gives "a=1&b=x%20y".
				if (uri.Query != null && uri.Query.Length > 1) {
					uri.Query = uri.Query.Substring(1) + "&" + newQuery;
				} else {
					uri.Query = newQuery;
				}
			}

			public override string ToString() {
				return uri.ToString();
			}
		}
	}
}

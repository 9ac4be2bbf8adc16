/*
 * Validates and sends player-profile changes and reports each outcome through the callback
 * registered under a handle. Each public method rejects bad input at once with code 3. Otherwise
 * it queues a coroutine that sends a PlayerMessage over an OrangeLink, polls until done or
 * RequestTimeout, parses the answer and, on success, updates the cached PlayerInfo. The photo
 * upload instead posts a form directly to the photo server named in LaunchingInfo and builds the
 * stored photo URLs itself. Every path ends in an On* method that logs, invokes the callback once
 * and removes it.
 */
using Talvovik;
using CaldaNix;
using CaldaNix.Internal;
using CaldaNix.Internal.Network;
using CaldaNix.Internal.Protocol;
using System;
using System.Collections;
using UnityEngine;

namespace CaldaNix.Internal
{
    public class PlayerImpl
    {

        protected internal string GetPlayerProfileInfo(PlayerInfoType type)
        {
            return PlayerInfo.Instance.GetProfileInfo(type);
        }

        protected internal void ModifyNickname(long handle, string nickname)
        {
            // Invalid input is answered synchronously: the callback runs with code 3 before this
            // method returns, and no request is sent.
            if (string.IsNullOrEmpty(nickname))
            {
                OrangeLog.Error("Failed to modify nickname.");
                OnModifyNickname(handle, new OrangeResult(3, "Invalid nickname."));
                return;
            }

            OrangeCoroutine.AddCoroutine(RequestModifyNickname(handle, nickname));
        }

        protected internal void ModifyAge(long handle, string birthDate)
        {
            if (string.IsNullOrEmpty(birthDate))
            {
                OrangeLog.Error("Failed to modify birth date.");
                OnModifyAge(handle, new OrangeResult(3, "Invalid birth date."));
                return;
            }

            int birthDateValue;
            // Eight digits always fit in an int, so TryParse fails only on non-numeric text; a
            // sign counts toward the length, so "-1234567" passes here, but its year of -123 is
            // rejected below.
            bool isNumeric = int.TryParse(birthDate, out birthDateValue);
            if (!isNumeric || birthDate.Length != 8) {
                OrangeLog.Warn ("Birth date is not numeric type.");
                OnModifyAge(handle, new OrangeResult(3, "Birth date is not numeric type."));
                return;
            }
            // The digits split as yyyyMMdd: "19900115" gives year 1990, month 1 and day 15 and
            // passes, while "19901301" has month 13 and is rejected.
            int year = Convert.ToInt32 (birthDate.Substring (0, 4));
            int month = Convert.ToInt32 (birthDate.Substring (4, 2));
            int day = Convert.ToInt32 (birthDate.Substring (6, 2));
            if (year < 1900 || month < 1 || month > 12 || day < 1 || day > 31) {
                OrangeLog.Warn ("Birth date is invalid");
                OnModifyAge(handle, new OrangeResult(3, "Birth date is invalid."));
                return;
            }

            OrangeCoroutine.AddCoroutine(RequestModifyAge(handle, birthDate));
        }

        protected internal void ModifyGender(long handle, GenderType type)
        {
            // Gender has no local check and always goes to the server.
            OrangeCoroutine.AddCoroutine(RequestModifyGender(handle, type));
        }

        protected internal void ModifyStatusMessage(long handle, string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                OrangeLog.Error("Failed to modify status msg.");
                OnModifyStatusMessage(handle, new OrangeResult(3, "Invalid status message."));
                return;
            }

            OrangeCoroutine.AddCoroutine(RequestModifyStatusMessage(handle, message));
        }

        protected internal void UploadProfilePhoto(long handle, byte[] photo, ImageType type)
        {
            // Only a null array is rejected here; an empty one is uploaded as it is.
            if (photo == null)
            {
                OrangeLog.Error("Failed to upload photo.");
                OnUploadProfilePhoto(handle, new OrangeResult(3, "Invalid photo data."));
                return;
            }

            OrangeCoroutine.AddCoroutine(RequestUploadProfilePhoto(handle, photo, type));
        }

        private IEnumerator RequestModifyNickname(long handle, string nickname)
        {
            PlayerMessage msg = new PlayerMessage(handle, OrangeGameInfo.GameNo, PlayerInfo.MemberNo);
            byte[] reqBytes = msg.MakeReqModifyNickname(nickname);
            OrangeLink www = new OrangeLink(reqBytes);

            float waitTime = 0.0f;
            while (!www.IsDone && waitTime < OrangeGameInfo.RequestTimeout)
            {
                waitTime += Time.deltaTime;
                yield return null;
            }

            OrangeResult result;
            // Only IsDone is tested, so a finished link is always handed to the parser, which
            // decides the result; a timeout gives code 1.
            if (www.IsDone)
            {
                result = msg.CheckAnsModifyNickname(www.Bytes);
                if (result.IsSuccess())
                {
                    // The cached nickname changes only after the server accepts it, so a failed
                    // call leaves the old value in place.
                    PlayerInfo.Nickname = nickname;
                }
            }
            else
            {
                OrangeLog.Error(string.Format("Request timeout({0})", handle));
                result = new OrangeResult(1);
            }

            OnModifyNickname(handle, result);
            yield break;
        }

		private IEnumerator RequestModifyAge(long handle, string birthDate)
		{
			PlayerMessage msg = new PlayerMessage(handle, OrangeGameInfo.GameNo, PlayerInfo.MemberNo);
			byte[] reqBytes = msg.MakeReqModifyAge(birthDate);
			OrangeLink www = new OrangeLink(reqBytes);

			float waitTime = 0.0f;
			while (!www.IsDone && waitTime < OrangeGameInfo.RequestTimeout)
			{
				waitTime += Time.deltaTime;
				yield return null;
			}
			// The age stored on success is the one CheckAnsModifyAge returns, not one computed
			// from birthDate; it stays 0 unless the check sets it.
			int age = 0;

			OrangeResult result;
			if (www.IsDone)
			{
				result = msg.CheckAnsModifyAge(www.Bytes, ref age);
				if (result.IsSuccess())
				{
					PlayerInfo.Instance.Age = age;
				}
			}
			else
			{
				OrangeLog.Error(string.Format("Request timeout({0})", handle));
				result = new OrangeResult(1);
			}

			OnModifyAge(handle, result);
			yield break;
		}

		private IEnumerator RequestModifyGender(long handle, GenderType gender)
		{
			PlayerMessage msg = new PlayerMessage(handle, OrangeGameInfo.GameNo, PlayerInfo.MemberNo);
			byte[] reqBytes = msg.MakeReqModifyGender(gender);
			OrangeLink www = new OrangeLink(reqBytes);

			float waitTime = 0.0f;
			while (!www.IsDone && waitTime < OrangeGameInfo.RequestTimeout)
			{
				waitTime += Time.deltaTime;
				yield return null;
			}

			OrangeResult result;
			if (www.IsDone)
			{
				result = msg.CheckAnsModifyGender(www.Bytes);
				if (result.IsSuccess())
				{
					PlayerInfo.Instance.Gender = gender;
				}
			}
			else
			{
				OrangeLog.Error(string.Format("Request timeout({0})", handle));
				result = new OrangeResult(1);
			}

			OnModifyGender(handle, result);
			yield break;
		}

		private IEnumerator RequestModifyStatusMessage(long handle, string statusMessage)
		{
			PlayerMessage msg = new PlayerMessage(handle, OrangeGameInfo.GameNo, PlayerInfo.MemberNo);
			byte[] reqBytes = msg.MakeReqModifyStatusMessage(statusMessage);
			OrangeLink www = new OrangeLink(reqBytes);

			float waitTime = 0.0f;
			while (!www.IsDone && waitTime < OrangeGameInfo.RequestTimeout)
			{
				waitTime += Time.deltaTime;
				yield return null;
			}

			OrangeResult result;
			if (www.IsDone)
			{
				result = msg.CheckAnsModifyStatusMessage(www.Bytes);
				if (result.IsSuccess())
				{
					// As with the other changes, the cache is updated only when the answer counts
					// as success.
					PlayerInfo.Instance.StatusMessage = statusMessage;
				}
			}
			else
			{
				OrangeLog.Error(string.Format("Request timeout({0})", handle));
				result = new OrangeResult(1);
			}

			OnModifyStatusMessage(handle, result);
			yield break;
		}

        private IEnumerator RequestUploadProfilePhoto(long handle, byte[] photo, ImageType type)
        {
            OrangeResult result;
            // Without a photo server URL from the launch settings, the upload fails at once with
            // code 300 and nothing is sent.
            if (string.IsNullOrEmpty(LaunchingInfo.PhotoServerURL))
            {
                result = new OrangeResult(300);
            }
            else
            {
                string mimeType = null;
                string extension = null;
                // Only JPG and PNG set a MIME type and a file extension.
                switch (type)
                {
                    case ImageType.JPG:
                        mimeType = "image/jpeg";
                        extension = "jpg";
                        break;
                    case ImageType.PNG:
                        mimeType = "image/png";
                        extension = "png";
                        break;
                }

                WWWForm postForm = new WWWForm();
                postForm.AddBinaryData("fileUpload", photo, "OrangeProfileImage." + extension, mimeType);

                string uri = GetPhotoUploadUri();
                OrangeLog.Debug("Photo upload server = " + LaunchingInfo.PhotoServerURL, this);
                WWW www = new WWW(uri, postForm);
                // This loop has no RequestTimeout; it waits until the WWW finishes or reports an
                // error.
                while (!(www.isDone || www.error != null))
                {
                    yield return null;
                }

                // A finished upload without an error marks success here: the response body is not
                // read, and the new photo URLs are built locally from the server URL and the member
                // number.
                if (www.isDone && www.error == null)
                {
                    result = new OrangeResult(0);
                    PlayerInfo.PhotoUrl = GetPhotoDownloadUri();
                    PlayerInfo.ThumbnailUrl = GetPhotoDownloadUri(true);
                }
                else
                {
                    OrangeLog.Error(string.Format("Request timeout({0})", handle));
                    result = new OrangeResult(1);
                }
                www.Dispose();
            }

            OnUploadProfilePhoto(handle, result);
            yield break;
        }

		/// <summary>
		/// Like the other On* handlers, this logs the outcome, then invokes the callback and
		/// removes it; a handle with no OrangeDelegate registered is skipped.
		/// </summary>
		private void OnModifyNickname(long handle, OrangeResult result)
		{
			if (result.IsSuccess())
			{
				OrangeLog.Info("Modify nickname success.");
			}
			else
			{
				OrangeLog.Error("Failed to modify nickname.");
			}

			OrangeDelegate callback = CallbackHandler.GetCallback(handle) as OrangeDelegate;
			if (callback != null)
			{
				callback(result);
				CallbackHandler.RemoveCallback(handle);
			}
		}

		private void OnModifyAge(long handle, OrangeResult result)
		{
			if (result.IsSuccess())
			{
				OrangeLog.Info("Modify birth date success.");
			}
			else
			{
				OrangeLog.Error("Failed to modify birth date.");
			}

			OrangeDelegate callback = CallbackHandler.GetCallback(handle) as OrangeDelegate;
			if (callback != null)
			{
				callback(result);
				CallbackHandler.RemoveCallback(handle);
			}
		}

		private void OnModifyGender(long handle, OrangeResult result)
		{
			if (result.IsSuccess())
			{
				OrangeLog.Info("Modify gender success.");
			}
			else
			{
				OrangeLog.Error("Failed to modify gender.");
			}

			OrangeDelegate callback = CallbackHandler.GetCallback(handle) as OrangeDelegate;
			if (callback != null)
			{
				callback(result);
				CallbackHandler.RemoveCallback(handle);
			}
		}

		private void OnModifyStatusMessage(long handle, OrangeResult result)
		{
			if (result.IsSuccess())
			{
				OrangeLog.Info("Modify status msg success.");
			}
			else
			{
				OrangeLog.Error("Failed to modify status msg.");
			}

			OrangeDelegate callback = CallbackHandler.GetCallback(handle) as OrangeDelegate;
			if (callback != null)
			{
				callback(result);
				CallbackHandler.RemoveCallback(handle);
			}
		}

		private void OnUploadProfilePhoto(long handle, OrangeResult result)
		{
			if (result.IsSuccess())
			{
				OrangeLog.Info("Upload photo success.");
			}
			else
			{
				OrangeLog.Error("Failed to upload photo.");
			}

			OrangeDelegate callback = CallbackHandler.GetCallback(handle) as OrangeDelegate;
			if (callback != null)
			{
				callback(result);
				CallbackHandler.RemoveCallback(handle);
			}
		}

		private string GetPhotoUploadUri()
		{
            TalvovikUtil.Uri uri = new TalvovikUtil.Uri(LaunchingInfo.PhotoServerURL);
			// Uploads go to slot 1 of the member's profile, with the auth ticket, member number,
			// game number and the service domain set during launching as query parameters.
			uri.AddPath(string.Format("hsp1_1/profiles/{0}/slots/1",PlayerInfo.MemberNo.ToString()));
			uri.AddQueryString("auth",OrangeGameInfo.AuthTicket);
			uri.AddQueryString("userNo",PlayerInfo.MemberNo.ToString());
			uri.AddQueryString("gameNo",OrangeGameInfo.GameNo.ToString());
			uri.AddQueryString("serviceDomain",OrangeGameInfo.ServiceDomain);
			return uri.ToString ();
		}

        private string GetPhotoDownloadUri(bool isThumbnail=false)
        {
            TalvovikUtil.Uri uri = new TalvovikUtil.Uri(LaunchingInfo.PhotoServerURL);
            // Member 123 gives a path ending in profiles/123/slots/1/photo, with thumbnail=true
            // added for the thumbnail URL; this path has to match the slot the upload writes to.
            uri.AddPath(string.Format("hsp1_1/profiles/{0}/slots/1/photo", PlayerInfo.MemberNo.ToString()));
            if (isThumbnail) {
                uri.AddQueryString("thumbnail", "true");
            }
            return uri.ToString ();
		}
	}
}

/*
 * Public player-profile API: each change registers the caller's callback to get a handle, then
 * passes that handle first to the matching PlayerImpl overload, which reports the outcome through
 * it.
 */
using CaldaNix;
using CaldaNix.Internal;

namespace Talvovik.Component
{
    internal class Player : PlayerImpl, IPlayer
	{
        public string GetPlayerProfile(PlayerInfoType type)
        {
            return GetPlayerProfileInfo(type);
        }

        public void ModifyNickname(string nickname, OrangeDelegate callback)
		{
			// The handle has to exist before the call, because invalid input is reported through
			// it synchronously, before ModifyNickname returns.
			long handle = CallbackHandler.AddCallback(callback);
			ModifyNickname(handle, nickname);
		}

		public void ModifyAge(string birth, OrangeDelegate callback)
		{
			long handle = CallbackHandler.AddCallback(callback);
			ModifyAge(handle, birth);
		}

		public void ModifyGender(GenderType gender, OrangeDelegate callback)
		{
			long handle = CallbackHandler.AddCallback(callback);
			ModifyGender(handle, gender);
		}

		public void ModifyStatusMessage(string statusMessage, OrangeDelegate callback)
		{
			long handle = CallbackHandler.AddCallback(callback);
			ModifyStatusMessage(handle, statusMessage);
		}

		public void UploadProfilePhoto(byte[] photo, ImageType type, OrangeDelegate callback)
		{
			long handle = CallbackHandler.AddCallback(callback);
			UploadProfilePhoto(handle, photo, type);
		}
	}

}

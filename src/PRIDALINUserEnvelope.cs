using System;
using UnityEngine;
#if USE_FACEBOOK238
using Facebook;
#endif
using PRIDALIN;

public class PRIDALINUserEnvelope
{
	public string UserName;
    public string FullName = string.Empty;
    public string Email = string.Empty;

	public Texture2D ProfilePicture;
	public PRIDALINMultiplayerSocialManager.Account accountType;

	public bool profilePictureLoaded;
	public string Score;

	public PRIDALINUserEnvelope(string _userName)
	{
		UserName = _userName;
		if(UserName.Contains("Guest"))
			accountType = PRIDALINMultiplayerSocialManager.Account.Guest;
		else if(!char.IsDigit(UserName[0]))
			accountType = PRIDALINMultiplayerSocialManager.Account.Eltetix;
		else
			accountType = PRIDALINMultiplayerSocialManager.Account.Facebook;

		PRIDALINMultiplayerSocialManager.Instance.LoadEnvelopDataInBackground(this);
		PRIDALINMultiplayerSocialManager.Instance.LoadScoresGeneric(UserName, delegate(string _score,bool success) {
			if(success)
				Score = _score;
			
			Debug.Log(UserName + " - Score : " + Score);
		});
	}
}

/*
 * Logs the device into PlayFab with a custom ID built from the device identifier, then fetches
 * title data and copies the keys it recognises into static settings on BmData and AppChecker.
 * Control runs from Start to a delayed login, then to OnLoginSuccess, which stores the player ID,
 * then to ClientGetTitleData. A failed login shows a toast and loads scene 1 instead. GetUserData
 * queries the static PlayFabUserID set at login, and every split in the title-data callback reuses
 * the valueParts field.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using System;
using System.Globalization;

public class PlayFabManager : MonoBehaviour {

	/// <summary>
	/// Copied into PlayFabSettings.TitleId just before login, so a value set in the Inspector takes
	/// effect.
	/// </summary>
	public string mPlayFabId = "YOUR_TITLE_ID";
	
	public static string PlayFabUserID = string.Empty;

	string[] valueParts;

	
	public void Start() {
		// Unity's Invoke runs callPlayFab once, half a second after Start.
		Invoke ("callPlayFab", 0.5f);
	}

	void callPlayFab()
	{
		// The title ID is set here, immediately before the login request that depends on it.
		PlayFabSettings.TitleId = mPlayFabId;
		
		// CreateAccount makes the first login on a device create the account, and later logins
		// with the same device identifier reach that same account.
		var request = new LoginWithCustomIDRequest { CustomId = "a" + SystemInfo.deviceUniqueIdentifier, CreateAccount = true};

		PlayFabClientAPI.LoginWithCustomID(request, OnLoginSuccess, OnLoginFailure);
	}

	/// <summary>
	/// Looks up the account for a fixed username and only logs its PlayFab ID; on failure it logs a
	/// marker and does nothing else.
	/// </summary>
	private void GetingPlayFabIdForUser()
	{
		var request = new GetAccountInfoRequest();

		request.Username = "demo_user";
		PlayFabClientAPI.GetAccountInfo(request,
		                                (result) => { Debug.Log("id "+result.AccountInfo.PlayFabId); },
		                                (error) => { Debug.Log ("id A");});
	}
	
	private void OnLoginSuccess(LoginResult result) {
		// Stored statically so GetUserData can address this player; title data is requested only
		// after this succeeds.
		PlayFabUserID = result.PlayFabId;
		ClientGetTitleData();
	}
	
	private void OnLoginFailure(PlayFabError error) {
		Debug.LogWarning("Something went wrong with your first API call.  :(");
		Debug.LogError("Here's some debug information:");
		Debug.LogError(error.GenerateErrorReport());
		MyToast.mee.MyShowToastMethod("error "+error.GenerateErrorReport());
			// Loads the scene at build index 1; title data is not fetched on this path, so BmData
			// keeps the values it already had.
			Application.LoadLevel (1);
	}


	public void ClientGetTitleData(){
		PlayFabClientAPI.GetTitleData(new GetTitleDataRequest(),
		                              result => { 
					// Each key is copied only if present, so a key missing from title data leaves
					// its existing setting untouched.
					if (result.Data != null)
					{
						if (result.Data.ContainsKey("needMenuAd")) { BmData.NeedMenuAd = result.Data["needMenuAd"];}

						if (result.Data.ContainsKey("needratebtn")) { BmData.needratebtn = result.Data["needratebtn"];}

						if (result.Data.ContainsKey("infomsg")) { BmData.infomsg =result.Data["infomsg"]; }
						if (result.Data.ContainsKey("isinsale")) { BmData.isinsale =result.Data["isinsale"]; 
							Debug.Log("----------------- sale "+BmData.isinsale); 
						}

						// Parsed as an integer using the device's current culture.
						if (result.Data.ContainsKey("noadsstore")) { BmData.noadsstore = int.Parse(result.Data["noadsstore"]);}
						
						if (result.Data.ContainsKey("showads")) { BmData.showads = result.Data["showads"];}

						
						if (result.Data.ContainsKey("showexternalad")) { 
							// Expects "flag_url": "yes_X" splits into needExternalAd "yes" and
							// MenuAdUrl "X".
							valueParts = result.Data["showexternalad"].Split('_'); 
							BmData.needExternalAd = valueParts[0];
							BmData.MenuAdUrl = valueParts[1];

							if (BmData.needExternalAd=="yes")
							{
								// The image key is read and the image loaded only when the flag is
								// exactly "yes".
								BmData.MenuAdImage = result.Data["externalimage"];
								LoadImageData.mee.LoadImageNow(BmData.MenuAdImage,BmData.MenuAd_Image);
							}
						}

						if (result.Data.ContainsKey("downloadgame")) { BmData.GameToDownload = result.Data["downloadgame"];}

						// valueParts is shared scratch, so the NeedRate split overwrites this
						// icon list.
						if (result.Data.ContainsKey("morgamesIcons")) { valueParts = result.Data["morgamesIcons"].Split('#'); }

						// InvariantCulture makes "0.5" parse as 0.5 even on devices whose locale
						// uses a comma as the decimal separator.
						if (result.Data.ContainsKey("adddelay")) { BmData.AddDelay = float.Parse(result.Data["adddelay"], CultureInfo.InvariantCulture);}

						if (result.Data.ContainsKey("AddDelay_menu")) { BmData.AddDelay_menu = float.Parse(result.Data["AddDelay_menu"], CultureInfo.InvariantCulture);}

						if (result.Data.ContainsKey("AddtoAddDelay")) { BmData.MAddDelay = float.Parse(result.Data["AddtoAddDelay"], CultureInfo.InvariantCulture);
							// Also copied onto the BmData instance, not only into the static
							// field.
							BmData.mee.Addtoadddelay = BmData.MAddDelay;}

						if (result.Data.ContainsKey("AddDelay_levelpage")) { BmData.AddDelay_levelpage = float.Parse(result.Data["AddDelay_levelpage"], CultureInfo.InvariantCulture);}

						if (result.Data.ContainsKey("AddDelay_fail")) { BmData.AddDelay_fail = float.Parse(result.Data["AddDelay_fail"], CultureInfo.InvariantCulture);}

						if (result.Data.ContainsKey("NeedRate")) { 
							// Expects "flag_count": "yes_3" gives NeedRate "yes" and RateAtNum 3.
							valueParts = result.Data["NeedRate"].Split('_'); 
							BmData.NeedRate = valueParts[0];
							BmData.RateAtNum = int.Parse(valueParts[1]);}

						if (result.Data.ContainsKey("GiftGamePackage")) { AppChecker.GiftGamePackage = result.Data["GiftGamePackage"];}
						if (result.Data.ContainsKey("GiftGameName")) { AppChecker.GiftGameName = result.Data["GiftGameName"];}
					}
					// Runs whether or not Data was null.
					Debug.Log(BmData.MenuAdUrl+" got data: "+BmData.needExternalAd+" :: "+BmData.MenuAdUrl);
		                              },
		                              error => {
		                                  // On failure nothing in BmData or AppChecker changes;
		                                  // the player sees a toast and the report goes to the
		                                  // log.
		                                  Debug.Log("Got error getting titleData:");
											MyToast.mee.MyShowToastMethod("Error came ");

		                                  Debug.Log(error.GenerateErrorReport());
		                              });
	}
	
	
	
	
	
	void SetUserData() {
		// Writes two fixed keys as Public user data for the logged-in player.
		var request = new UpdateUserDataRequest {
			Data = new Dictionary<string, string>() {
				{"Ancestor", "Arthur"}, {"Successor", "Fred"}
			},
			Permission = UserDataPermission.Public
		};
		PlayFabClientAPI.UpdateUserData(request, result => {
			Debug.Log("Successfully updated user data ");
		}, error => {
			Debug.Log("Got error setting user data Ancestor to Arthur");
			Debug.Log(error.GenerateErrorReport());
		});
	}
	
	void GetUserData() {
	
		// Keys set to null asks for every user data key; PlayFabUserID stays empty until a login
		// has succeeded.
		var request = new GetUserDataRequest() { PlayFabId = PlayFabUserID, Keys = null };

		PlayFabClientAPI.GetUserData(request, result => {
			Debug.Log("Got user data:");
			// Covers both a null dictionary and one without the Ancestor key before indexing into
			// it.
			if (result.Data == null || !result.Data.ContainsKey("Ancestor"))
				Debug.Log("No Ancestor");
			else
				Debug.Log("Ancestor: " + result.Data["Ancestor"].Value);
		}, error => {
			Debug.Log("Got error retrieving user data:");
			Debug.Log(error.GenerateErrorReport());
		});
	}
}

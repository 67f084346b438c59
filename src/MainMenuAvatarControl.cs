/*
 * Shows the player's avatar and total money on the main menu. Start loads the avatar index from
 * the "avatar" preference. Every frame Update maps the shared static currentAvatar to a sprite
 * name on both avatar sprites, so any other script that sets currentAvatar sees the change on the
 * next frame.
 */
using UnityEngine;

public class MainMenuAvatarControl : MonoBehaviour {
	
	public UISprite avatarImage;
	public UISprite avatarImageInSetting;
	public UILabel lblMoney;
	/// <summary>
	/// Reloaded from PlayerPrefs in Start; this script does not write changes back to PlayerPrefs.
	/// </summary>
	public static int currentAvatar;



	// Use this for initialization
	void Start () {
		currentAvatar = PlayerPrefs.GetInt ("avatar");
		// The empty-string prefix turns the stored integer into label text.
		lblMoney.text = ""+PlayerPrefs.GetInt ("totalMoney");
	}
	
	// Update is called once per frame
	void Update () {
		// The sprite name is the index plus one, so index 4 shows "Avatar-5". Values outside 0 to
		// 11 leave both sprites as they were.
		if(currentAvatar == 0){
			avatarImage.spriteName = "Avatar-1";
			avatarImageInSetting.spriteName = "Avatar-1";
		}
		else if(currentAvatar == 1){
			avatarImage.spriteName = "Avatar-2";
			avatarImageInSetting.spriteName = "Avatar-2";
		}
		else if(currentAvatar == 2){
			avatarImage.spriteName = "Avatar-3";
			avatarImageInSetting.spriteName = "Avatar-3";
		}
		else if(currentAvatar == 3){
			avatarImage.spriteName = "Avatar-4";
			avatarImageInSetting.spriteName = "Avatar-4";
		}
		else if(currentAvatar == 4){
			avatarImage.spriteName = "Avatar-5";
			avatarImageInSetting.spriteName = "Avatar-5";
		}
		else if(currentAvatar == 5){
			avatarImage.spriteName = "Avatar-6";
			avatarImageInSetting.spriteName = "Avatar-6";
		}
		else if(currentAvatar == 6){
			avatarImage.spriteName = "Avatar-7";
			avatarImageInSetting.spriteName = "Avatar-7";
		}
		else if(currentAvatar == 7){
			avatarImage.spriteName = "Avatar-8";
			avatarImageInSetting.spriteName = "Avatar-8";
		}
		else if(currentAvatar == 8){
			avatarImage.spriteName = "Avatar-9";
			avatarImageInSetting.spriteName = "Avatar-9";
		}
		else if(currentAvatar == 9){
			avatarImage.spriteName = "Avatar-10";
			avatarImageInSetting.spriteName = "Avatar-10";
		}
		else if(currentAvatar == 10){
			avatarImage.spriteName = "Avatar-11";
			avatarImageInSetting.spriteName = "Avatar-11";
		}
		else if(currentAvatar == 11){
			avatarImage.spriteName = "Avatar-12";
			avatarImageInSetting.spriteName = "Avatar-12";
		}

	}
	void OnClick()
	{
	}
}

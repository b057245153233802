/*
 * Builds the menu with immediate-mode GUI on every OnGUI pass and saves the music toggle,
 * vibration toggle and chosen mode in PlayerPrefs. Start reads the saved settings and asks
 * ADSManager for an interstitial unless remove_ads is stored as "true". OnGUI then reads the saved
 * values again each frame to pick the toggle images and set AudioListener.volume. A world banner
 * press passes a name to checkLevelUnlockable, which loads a fixed scene index. The remove-ads
 * button hands off to BillingManager.
 */
using UnityEngine;
/// <summary>
/// Main menu drawn with immediate-mode GUI. While mainMenuShown is true it shows play, quit and
/// remove-ads buttons; once play is pressed it shows five full-width world banners instead.
/// </summary>
public class menu : MonoBehaviour {
	public GUIText UnlockText;
	public GUIStyle mystyle;
	public GUIStyle mystyleC;
	public GUIStyle mystyleQ;
	public GUIStyle myStyle3;
	public GUIStyle myStyle4;
	public Texture2D ima;
	public Texture2D ima1;
	public Texture2D ima2;
	public Texture2D ima3;
	public Texture2D RemoveAds;
	/// <summary>
	/// These hold only the value written to PlayerPrefs: 2 means off and 1 means on.
	/// </summary>
	static int vib_on;
	static int music_on;
	bool mainMenuShown =true;
	/// <summary>
	/// Ads stay on, and the remove-ads button stays visible, for any stored value other than the
	/// exact string "true".
	/// </summary>
	public static string isRemoveads=string.Empty;
	public Texture2D ForestImage;
	public Texture2D Egypt_Image;
	public Texture2D Space_Image;
	public Texture2D Water_Image;
	public Texture2D City_Image;
	/// <summary>
	/// musicState and vibrationState follow the saved music and vibration values on every scene
	/// load: 2 when stored as off, else 1, so the first press of a toggle turns the saved setting over.
	/// </summary>
	public int musicState=1;
	public int vibrationState=1;
	void Start()
	{
		// Start needs a tagged object carrying a GUIText, or this lookup fails before the settings
		// are read.
		UnlockText = (GUIText)GameObject.FindGameObjectWithTag("UnlockLabel").GetComponent("GUIText");
		// The label height scales with the screen, so a screen 1080 pixels tall gives 72. Update
		// repeats this so the size follows resolution changes.
		UnlockText.fontSize = Screen.height/15;
		UnlockText.enabled=false;
		isRemoveads = PlayerPrefs.GetString ("remove_ads");
		// Any stored value other than 2 counts as on, including an unset key, which GetInt reads
		// as 0.
		musicState = PlayerPrefs.GetInt("music")==2 ? 2 : 1;
		vibrationState = PlayerPrefs.GetInt("vibration")==2 ? 2 : 1;
		// mainMenuShown is always true inside Start, so this branch never runs here.
		if((!mainMenuShown) && Application.loadedLevel == 0 && PlayerPrefs.GetInt("unlock_level")== 1)
		{
			UnlockText.enabled=false;
		}
		if(isRemoveads != "true")
		{
			ADSManager.Instance.ShowIntersential();
		}
	}
	void Update()
	{
		UnlockText.fontSize = Screen.height/15;
		if((!mainMenuShown) && Application.loadedLevel == 0 && PlayerPrefs.GetInt("unlock_level")== 1)
		{
			UnlockText.enabled=false;
		}
	}
	void OnGUI()
	{
		// Reading PlayerPrefs each frame keeps the images and volume matched to the saved value,
		// even if the state fields differ from it.
		if(PlayerPrefs.GetInt("vibration")==2)
		{
			myStyle4.normal.background = ima3;
		}else{
			myStyle4.normal.background=ima2;
		}
		if(PlayerPrefs.GetInt("music")==2)
		{
			myStyle3.normal.background=ima;
			AudioListener.volume = 0;
		}else{
			myStyle3.normal.background=ima1;
			AudioListener.volume=1;
		}
		// At 1920x1080 the vibration toggle sits at x=1632 and is 96 by 108 pixels. The music
		// toggle below uses x=1440.
		if(GUI.Button (new Rect((17*Screen.width/20),2, Screen.width/20 , 2*Screen.height/20), string.Empty, myStyle4))
		{
			PlayClickSound();	
			// The new value is saved at once, and the image changes in the same frame, so the
			// button shows the new state right away.
			if(vibrationState==1)
			{
				vib_on=2;
				PlayerPrefs.SetInt("vibration",vib_on);
				vibrationState++;
				myStyle4.normal.background = ima3;

			}
			else if(vibrationState==2)
			{
				vib_on=1;
				PlayerPrefs.SetInt("vibration",vib_on);
				myStyle4.normal.background = ima2;
				vibrationState--;
			}
		}
		if(GUI.Button (new Rect((15*Screen.width/20),2, Screen.width/20 , 2*Screen.height/20), string.Empty, myStyle3))
		{
			PlayClickSound();
			if(musicState==1)
			{
				music_on=2;
				PlayerPrefs.SetInt("music",music_on);
				AudioListener.volume = 0;
				musicState++;
				myStyle3.normal.background = ima;

			}
			else if(musicState==2)
			{
				music_on=1;
				PlayerPrefs.SetInt("music",music_on);
				myStyle3.normal.background = ima1;
				AudioListener.volume = 1;
				musicState--;
			}
		}
		// The three buttons share a column starting at 5/7 of the width and 2/7 wide. Their rows
		// start at 1/9, 3/9 and 5/9 of the height, and each is 1/7 tall. A 1920-wide screen gives
		// a font size of 91.
		if(mainMenuShown)
		{
			mystyle.fontSize = Screen.width / 21;
			mystyleC.fontSize = Screen.width / 21; 
			mystyleQ.fontSize = Screen.width / 21;
			if(GUI.Button( new Rect((5f*Screen.width)/7f,(Screen.height)/ 9, (2f*Screen.width)/7f , (Screen.height)/ 7), string.Empty, mystyle))
			{
				PlayClickSound();
				
				PlayerPrefs.SetInt("mode",1);
				mystyle.normal.textColor = Color.black;
				// The world banners first appear on the next OnGUI pass.
				mainMenuShown=false;
			}
			if(GUI.Button (new Rect((5f*Screen.width)/7f, (3 * Screen.height)/9, (2* Screen.width)/7, (Screen.height/7)), string.Empty, mystyleQ))
			{
				PlayClickSound();
				mystyleQ.normal.textColor = Color.black;
				Application.Quit();
			}
			if(isRemoveads != "true")
			{
				if(GUI.Button (new Rect((5f*Screen.width)/7f, (5 * Screen.height)/9, (2* Screen.width)/7, (Screen.height/7)), RemoveAds,GUIStyle.none))
				{
					PlayClickSound();
					purchaseAds();
				}
				// This check sits inside the ads branch, so Escape quits from the main menu only
				// while ads are still on.
				if(Input.GetKey(KeyCode.Escape))
				{
					Application.Quit();
				}
			}
		}
		else
		{
			
			// The five banners are each 2/11 of the height and start at 1/11, 3/11 … 9/11, so the
			// last one reaches the bottom edge. Each image is drawn after its button, so it covers
			// the button skin while the button still takes the click.
			if(GUI.Button( new Rect(0,(Screen.height)/ 11,Screen.width, 2*(Screen.height)/ 11), string.Empty))
			{
				PlayClickSound();
				PlayerPrefs.SetInt("mode",1);
				checkLevelUnlockable("CITY_LEVEL");
			}
			GUI.DrawTexture(new Rect(0,(Screen.height)/ 11,Screen.width, 2*(Screen.height)/ 11),City_Image);

			if(GUI.Button( new Rect(0,(3*Screen.height)/ 11 ,Screen.width, 2*(Screen.height)/ 11), string.Empty))
			{
				PlayClickSound();
				PlayerPrefs.SetInt("mode",1);
				checkLevelUnlockable("JUNGLE_LEVEL");
			}
			GUI.DrawTexture(new Rect(0,(3*Screen.height)/ 11,Screen.width, 2*(Screen.height)/ 11),ForestImage);
			if(GUI.Button(new Rect(0,(5*Screen.height)/ 11, Screen.width, 2*(Screen.height)/ 11), string.Empty))
			{
				PlayClickSound();
				PlayerPrefs.SetInt("mode",1);
				checkLevelUnlockable("WATER_LEVEL");
			}
			GUI.DrawTexture(new Rect(0,(5*Screen.height)/ 11,Screen.width, 2*(Screen.height)/ 11),Water_Image);

			if(GUI.Button(new Rect(0,(7*Screen.height)/ 11, Screen.width, 2*(Screen.height)/ 11), string.Empty))
			{
				PlayClickSound();
				PlayerPrefs.SetInt("mode",1);
				checkLevelUnlockable("DESERT_LEVEL");
			}
			GUI.DrawTexture(new Rect(0,(7*Screen.height)/ 11,Screen.width, 2*(Screen.height)/ 11),Egypt_Image);

			if(GUI.Button(new Rect(0, (9 * Screen.height)/ 11, Screen.width, 2*(Screen.height)/ 11), string.Empty))
			{
				PlayClickSound();
				PlayerPrefs.SetInt("mode",1);
				checkLevelUnlockable("SPACE_LEVEL");
			}
			GUI.DrawTexture(new Rect(0,(9*Screen.height)/ 11, Screen.width, 2*(Screen.height)/ 11),Space_Image);
			// Goes back when Escape is let go, so the held key doesn't reach the main menu's quit.
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				mainMenuShown = true;
			}
		}
		
	}
	/// <summary>
	/// This needs a main camera with an AudioSource attached.
	/// </summary>
	void PlayClickSound()
	{
		Camera.main.audio.Play();
	}
	
	/// <summary>
	/// The names map to build indices: city 1, jungle 2, desert 3, space 4, water 5. An unknown
	/// name loads nothing and only hides the label.
	/// </summary>
	void checkLevelUnlockable(string levelName)
	{
		UnlockText.enabled=false;
		if(levelName == "CITY_LEVEL")
		{
			UnlockText.enabled=false;
			Application.LoadLevel(1);
		}
		if(levelName == "JUNGLE_LEVEL")
		{
			UnlockText.enabled=false;
			Application.LoadLevel(2);
		}
		if(levelName == "WATER_LEVEL")
		{
			Application.LoadLevel(5);
		}
		if(levelName == "DESERT_LEVEL")
		{
			Application.LoadLevel(3);
		}
		if(levelName == "SPACE_LEVEL")
		{
			UnlockText.enabled=false;
			Application.LoadLevel(4);
		}
	}
	/// <summary>
	/// Nothing here changes isRemoveads, so the button stays visible until Start reads PlayerPrefs
	/// again.
	/// </summary>
	void purchaseAds()
	{
		Debug.Log("Purchase Request");
		BillingManager.Instance.Purchase();
	}
}

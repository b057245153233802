using UnityEngine;
using ChartboostSDK;


/// <summary>
/// Score is static so other scripts can raise UpdateScore and read score; it resets to zero in
/// Start, so each scene load starts a new round.
/// </summary>
public class scoring : MonoBehaviour {
	
	private birdmotion motion;
	public static int score;
	private int i;
	public bool gameover = false;
	private int highscore;
	public static bool UpdateScore;

	/// <summary>
	/// Seconds between gas drops; at 60, a round that lasts 3 minutes loses three gas levels.
	/// </summary>
	static float delay = 60f; 
	private float next;
	
	
	public Texture2D ima;       //   initializing textures
	public Texture2D ima1;
	public Texture2D ima2;
	public Texture2D ima3;
	public Texture2D ima4;
	public Texture2D ima5;
	
	
	private Vector2 finalPosition;
	public Texture tex;       // end_screen
	public Texture replay;
	public Texture MainMenu;
	public GUIStyle mystyle;  // hurdles
	public GUIStyle mystyleg;     //gas
	public GUIStyle endscreenStyle;
	
	public int gaslevel = 1;
	public int gasno=5;
	

	
	
	// Use this for initialization
	void Start () {
		// With no saved key these reads return 0, so a first run starts at gaslevel 0 and gasno 0
		// rather than the field defaults 1 and 5.
		highscore = PlayerPrefs.GetInt("Highscore");    //getting highscore from preferences
		score = 0;
		UpdateScore = false ;
		gaslevel = PlayerPrefs.GetInt("gaslevel");  //getting gaslevel from Playerprefs
		gasno = PlayerPrefs.GetInt("gasno");   //getting no of cans from Player prefs
		
		next = Time.time + delay;  //  time utilised for decreasing the gaslevel
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// Looked up every frame because the collision handler sets gravity on it.
		motion = GetComponent<birdmotion>();
		
		if (gameover && score > highscore) {      //  saving the highscore once the game is over
			highscore = score;
			PlayerPrefs.SetInt("Highscore",highscore);
			
		}
		
		// Each tick pushes the deadline a full delay past the current time, so a late frame shifts
		// every later tick rather than catching up.
		if (Time.time > next)      // after every 1 min gas level decreases
	{
		next = Time.time + delay;
		
		if(gaslevel>1){
		gaslevel--;
		
		PlayerPrefs.SetInt("gaslevel",gaslevel);
		gaslevel = PlayerPrefs.GetInt("gaslevel");
		}
		// Refills only while gasno is 5 or less, so the can count tops out at 6; at 6 the level
		// stays at 1.
		if(gaslevel==1)               // when the gaslevel reaches level 1 it increments to max level and also gasno is accordingly increased
			
		{ if(gasno<=5){
			gasno++;
			gaslevel = 5;
			}
			
			PlayerPrefs.SetInt("gasno",gasno);
			gasno = PlayerPrefs.GetInt("gasno");
			
			
		}
		// A saved gasno of 0 is bumped to 1 with a full level of 5.
		if(gasno == 0)
		{   gasno++;                 // if the gasno is 0 the the gas level is increased back to 5 and gasno to one
			gaslevel = 5;
		}
		PlayerPrefs.SetInt("gasno",gasno);
		PlayerPrefs.SetInt("gaslevel",gaslevel);
		
		
		
	}
	

		
	}
	
	
	
	
	void FixedUpdate() {
		
		// Adds at most one point per raised flag, once the bird passes the first object tagged
		// "Hurdle".
		if (UpdateScore)      //score updation
			if (transform.position.x > GameObject.FindWithTag ("Hurdle").transform.position.x) {
				score++;
				UpdateScore = false;
			}
		
		// Pins the bird each physics step at the spot stored on the hit.
		if(gameover)            // when the game is over position is frozen for giving an effect
		{
			transform.position = finalPosition;
		}
	}
	void OnGUI (){
		
		// Values are reloaded from PlayerPrefs each GUI pass, so the saved copy drives the gauge.
		gaslevel = PlayerPrefs.GetInt("gaslevel");   // interger for fetching gaslevel
		gasno = PlayerPrefs.GetInt("gasno");       // interger for fectching no of full gas cans
		
		
		if (gameover) {
			
			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), tex);     // displaying the end screen
			GUI.TextField(new Rect(Screen.width/2,(int)((2.5)*Screen.height/9),300,Screen.height/5),""+highscore,endscreenStyle);  //  for displaying highscore at end screen
			GUI.TextField(new Rect(Screen.width/2,5*Screen.height/9,300,Screen.height/5),""+score,endscreenStyle);       //for displaying score at endscreen
			                     
				//button for replay
		if( GUI.Button(new Rect((int)(0.8*Screen.width/9),(int)(6.5*Screen.height/9),Screen.width/4,Screen.height/7),"",mystyle))
				{
				Application.LoadLevel(Application.loadedLevel);        //  reloads the scene
				}
			// button for mainmenu
				if(GUI.Button(new Rect(6*Screen.width/9,(int)(6.5*Screen.height/9),Screen.width/4,Screen.height/7),"",mystyle))
					{
					Application.LoadLevel(0);   // loads the first scene
					}
			
		} else {
			GUI.Label(new Rect(Screen.width/2 - 10, 5, 200, 200), score.ToString(), mystyle);     // displays score on the screen
			GUI.Label(new Rect(1,1,100,60)," ", mystyleg);              //gs level displayed at 1,1,
			
		  	// Levels 1 to 6 map to ima through ima5; any other value keeps the last background.
		  	if(gaslevel == 1)     // changing corresponding images with gaslevel
			{
				mystyleg.normal.background = ima;	
			}
			if(gaslevel == 2)
			{
				mystyleg.normal.background = ima1;	
			}
			if(gaslevel == 3)
			{
				mystyleg.normal.background = ima2;	
			}
			if(gaslevel == 4)
			{
				mystyleg.normal.background = ima3;	
			}
			if(gaslevel == 5)
			{
				mystyleg.normal.background = ima4;	
			}
			if(gaslevel == 6)
			{
				mystyleg.normal.background = ima5;	
			}
			
			
			GUI.Label(new Rect(110,1,50,50),gasno.ToString() ,mystyle);     // no of gas cans on the respective image
			
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		// Either tag ends the round; other collisions are ignored.
		if(coll.gameObject.tag == "Hurdle"|| coll.gameObject.tag == "extraObstacle")  //if the  bird hits an with obstacle 
		{
			gameover = true;           //   sets to true when game is over
			motion.gravity = new Vector3(0.0f,-9.8f,0.0f);     // gravity
			

			coll.gameObject.audio.Play();                // sound of the hit obstacle is played
			gameObject.audio.Stop();                    // bird's own sound is stopped
			this.gameObject.rigidbody2D.isKinematic=true;           // it is set to kinematic so that bird stays on the place where it hit
			
			finalPosition = gameObject.transform.position;  // stores the position of the bird
			

			
		}
	}
}

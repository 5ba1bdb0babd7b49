/*
 * Ends a run when an object tagged Player enters this trigger. It pauses time, plays a sound and,
 * if the user is signed in, reports the stored best score to the Play Games leaderboard. It then
 * sets a flag that makes OnGUI draw the game-over panel. From that panel a button fades out and
 * reloads scene 2, and another button opens the leaderboard. Start must run first, because it
 * finds the camera, player, destroyer and play button objects by name.
 */
using UnityEngine;
using GooglePlayGames;

public class PlayerDestroy : MonoBehaviour {
	private GUI.WindowFunction windowFunction;

	private bool showGUI;
	public GUISkin customSkin;
	public AudioClip clip;

	private GameObject playButton;


	/// <summary>
	/// The layout fields from here on are fractions of the screen size; OnGUI multiplies them by
	/// Screen.width or Screen.height.
	/// </summary>
	public float gameSignFontSize;
	public float gameOverSignX;
	public float gameOverSignY;
	public float gameOverSignW;
	public float gameOverSignH;

	public float scoreX;
	public float scoreY;
	public float scoreW;
	public float scoreH;

	public float scoreW2;
	public float scoreH2;

	public float scoreX2;
	public float scoreY2;

	public float playX;
	public float playY;
	public float playW;
	public float playH;

	public float leaderX;
	public float leaderY;

	GUIStyle style = new GUIStyle ();
	string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
	private int highScore;

	public bool over;
	private int score;
	private GameObject player;
	private GameObject destroyer;
	private GameObject camera;
	
	void Start () {
		camera = GameObject.Find ("Main Camera");
		player = GameObject.Find ("player");
		player.GetComponent<MovePlayer> ().isOver = false;
		destroyer = GameObject.Find ("Destroyer");

		over = false;
		playButton = GameObject.Find("Play Again");

		// The font size scales with the screen, so a 1080-pixel-high screen gives 162.
		style.fontSize = (int)(0.15* Screen.height);
		style.normal.textColor = Color.white;
	
		playButton.SetActive (true);
		// The play button stays active but hidden until a game over turns its renderer back on.
		playButton.transform.renderer.enabled = false;
	}                                          
	
	void OnTriggerEnter2D(Collider2D other){
				
		// The over flag makes only the first hit count; later trigger entries do nothing until
		// Start runs again in a new scene.
		if(other.CompareTag("Player") && over == false){
			over = true;
			player.GetComponent<MovePlayer> ().isOver = true;

			AudioSource.PlayClipAtPoint(clip, transform.position);
			// Pausing here also stops MovePlayer dragging, which checks timeScale.
			Time.timeScale = 0f;

			showGUI = true;
			playButton.transform.renderer.enabled = true;

			if (Social.localUser.authenticated) {
				// This reports the best score kept under "highScoreTime", not the score of this
				// run; the result of the callback is ignored.
				Social.ReportScore(PlayerPrefs.GetInt("highScoreTime"),
				                   leaderboard,
				                   success => {
				});
			}

		}		
	}
		 
	public void OnGUI() {
		GUI.skin = customSkin;

		// OnGUI runs several times per frame, so the scores are read from PlayerPrefs again on
		// each call while the panel is shown.
		if (showGUI == true) {
			score = PlayerPrefs.GetInt("score");
			highScore =  PlayerPrefs.GetInt("highScoreTime");

			// This local style hides the field of the same name inside this block.
			GUIStyle style = new GUIStyle();
			style.alignment = TextAnchor.MiddleCenter; 
			style.fontSize = (int)(gameSignFontSize * Screen.height);
			style.normal.textColor = Color.black;
			GUI.Label(new Rect(Screen.width*gameOverSignX, Screen.height*0.35f, Screen.width*gameOverSignW, Screen.height*gameOverSignH), "Game Over!",style);

			GUIStyle style1 = new GUIStyle();
			style1.alignment = TextAnchor.MiddleCenter; 
			style1.fontSize = (int)(0.05 * Screen.height) ;
			style1.normal.textColor = Color.black;

			GUIStyle style5 = new GUIStyle();
			style5.alignment = TextAnchor.MiddleCenter; 
			style5.fontSize = (int)(0.05 * Screen.height) ;
			style5.normal.textColor = Color.black;

			GUI.Label(new Rect(Screen.width* scoreX, Screen.height*scoreY, Screen.width*scoreW, Screen.height*scoreH), "Score: " + score + "  Best: " + 
					         highScore,style1);

			// The thresholds are strict: 301 gives Emerald, 300 gives Ruby, 151 gives Ruby, and
			// 150 or lower gives Sapphire.
			if(score > 500){
				style1.normal.textColor = Color.black;
				GUI.Label(new Rect(Screen.width* scoreX2, Screen.height*scoreY2, Screen.width*scoreW2, Screen.height*scoreH2), "Rank : Obsidian",style1);
			}
			else if(score > 300){
				style1.normal.textColor = Color.green;
				GUI.Label(new Rect(Screen.width* scoreX2, Screen.height*scoreY2, Screen.width*scoreW2, Screen.height*scoreH2), "Rank : Emerald",style1);
			}
			else if(score > 150){
				style1.normal.textColor = Color.red;
				GUI.Label(new Rect(Screen.width* scoreX2, Screen.height*scoreY2, Screen.width*scoreW2, Screen.height*scoreH2), "Rank : Ruby",style1);
			}

			else {
				style1.normal.textColor = Color.blue;
				GUI.Label(new Rect(Screen.width* scoreX2, Screen.height*scoreY2, Screen.width*scoreW2, Screen.height*scoreH2), "Rank : Sapphire",style1);
			}

			// This button has no caption; a click anywhere in its rectangle restarts the level.
			if (GUI.Button(new Rect(Screen.width*playX,Screen.height*playY, Screen.width*playW, Screen.height*playH), string.Empty)) {
					ReloadLevel();
			}

			// The cast needs Social.Active to be a PlayGamesPlatform, or it throws
			// InvalidCastException.
			if (GUI.Button(new Rect(Screen.width*0.16f,Screen.height*0.7f, Screen.width*playW, Screen.height*playH), "Leaderboard", style5)) {
				((PlayGamesPlatform) Social.Active).ShowLeaderboardUI (leaderboard);
			}
		}
	}
		
	/// <summary>
	/// Stops the camera and destroyer scripts before the fade, then loads scene 2 once the fade's
	/// callback runs.
	/// </summary>
	private void ReloadLevel () {
		camera.GetComponent<Camera_Scroll> ().enabled = false;
		camera.GetComponent<HS> ().enabled = false;
		destroyer.GetComponent<Destroyer_Scroll> ().enabled = false;
		// Time.timeScale carries over when a scene loads, so it is reset here so the reloaded
		// scene does not start paused.
		Time.timeScale = 1;
		CameraFade.StartAlphaFade( Color.black, false, 0.5f, 0.5f , () =>{
			Application.LoadLevel(2);
		});
	}
}

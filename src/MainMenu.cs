/*
 * Runs the main menu. On start it activates Google Play Games, signs the local user in and marks
 * sound as on. Each OnGUI pass draws the play, rate, social page and sound buttons plus credit
 * labels. Button positions are inspector fractions of the screen size, so the layout scales with
 * resolution. Play stores a flag and fades out before loading the next scene. The sound button
 * flips the AudioSource mute and keeps the on and off icons and the stored sound value in step.
 */
using UnityEngine;







public class MainMenu : MonoBehaviour {


    public GUISkin customSkin;
    
    public float playButton_Y;
    public float playButton_X;

    public float rateButton_Y;
    public float rateButton_X;
   

    public float facebookButton_Y;
    public float facebookButton_X;

    public float sound_Y;
    public float sound_X;
    public float music_Y1;
    public float music_X1;
    public float music_Y2;
    public float music_X2;

    public float sound_W;
    public float sound_H;

    public GameObject on;
    public GameObject off;

    string leaderboard = "YOUR_LEADERBOARD_ID"; // This is unique id that is generated from Google play game service.
    void Start() {
        GooglePlayGames.PlayGamesPlatform.Activate();
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        // Authentication only logs the outcome, and Start carries on without waiting for it.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("success");
            }
            else
            {
                Debug.Log("fail");
            }
         });
        
        // Start shows the on icon and stores sound as on at each load, without reading a saved
        // value.
        off.transform.renderer.enabled = false;
        on.transform.renderer.enabled = true;
        PlayerPrefs.SetString("sound","on");

        

        // A second sign-in request is made with its own log messages.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                // Successfully logged in.
                Debug.Log("You've successfully logged in");
            }
            else
            {
                // Couldn't log in for some reason.
                Debug.Log("Login failed for some reason");
            }
        });

    }   
    
    void OnGUI() {
        GUI.skin = customSkin;
       
        
       


        // set up button styles
        GUIStyle style = new GUIStyle();
        // Font sizes scale with screen height: at 1080 pixels this style is 108 and style3 is 32
        // (0.03 × 1080 = 32.4, truncated).
        style.fontSize = (int)(0.1 * Screen.height);
        style.normal.textColor = Color.white;

        GUIStyle style1 = new GUIStyle();
        style1.fontSize = (int)(0.07 * Screen.height);
        style1.normal.textColor = Color.white;

        GUIStyle style2 = new GUIStyle();
        style2.fontSize = (int)(0.18 * Screen.height);
        style2.normal.textColor = Color.white;

        GUIStyle style3 = new GUIStyle();
        style3.fontSize = (int)(0.03 * Screen.height);
        style3.normal.textColor = Color.white;
       
        // calculate play button bounds


        if (GUI.Button(
            new Rect (Screen.width*playButton_X,Screen.height*playButton_Y,Screen.width*0.7f,Screen.height*0.1f),
            "")) {
            
           
            
            PlayerPrefs.SetInt("k",1);
           
            // The scene at build index 2 is loaded only in the callback given to CameraFade, after
            // k has been stored as 1.
            CameraFade.StartAlphaFade(Color.black, false, 0.5f, 0.5f, () => { Application.LoadLevel(2); });  
          
        }


        // calculate rate button bounds
        
        if (GUI.Button(
            new Rect (Screen.width*rateButton_X,Screen.height*rateButton_Y,Screen.width*0.5f,Screen.height*0.1f),"Rate",style1)) {
            Application.OpenURL ("market://details?id=com.example.dragnfly");
        }

        
       
          // Like the play button, this button has an empty label and relies on the skin for its
          // look.
          if(GUI.Button(
             new Rect (Screen.width*facebookButton_X,Screen.height*facebookButton_Y,Screen.width*0.15f,Screen.height*0.1f),
              ""))
            {
                Application.OpenURL("https://www.facebook.com/pages/Drag-n-Fly/000000000000000");      
            }
            
        if(GUI.Button(new Rect(Screen.width*sound_X,Screen.height*sound_Y,Screen.width*sound_W,Screen.height*sound_H),""))
            {

              // The toggle reads mute from the AudioSource on this object, then swaps which icon
              // renders and saves the new state under sound.
              if(audio.mute == false)
                {
                    
                    on.transform.renderer.enabled = false;
                    off.transform.renderer.enabled = true;
                    audio.mute = true;
                    PlayerPrefs.SetString("sound","off");
                }
              else
                {
                    
                    on.transform.renderer.enabled = true;
                    off.transform.renderer.enabled = false;
                    audio.mute = false;
                    PlayerPrefs.SetString("sound","on");
                }
            }

       
       
        GUI.Label (new Rect(Screen.width*music_X1,Screen.height*music_Y1,Screen.width*0.9f,Screen.height*0.1f), "Music: Jaunty Gumption", style3);
        GUI.Label (new Rect(Screen.width*music_X2,Screen.height*music_Y2,Screen.width*0.9f,Screen.height*0.1f), "by Kevin MacLeod", style3);
    }
}

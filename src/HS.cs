/*
 * Counts a time score after the player's first touch and shows it on screen during play. Each
 * fixed step it writes the score and the best score to PlayerPrefs.
 */
using UnityEngine;

//I think this script keeps track of your current and high score
public class HS : MonoBehaviour {
	GameObject player;

	public float score_X ;
	public float score_Y ;
	public GUISkin customSkin;



	public int t ;
    public int counter;
	public bool wait = true;
	

	void Start () {
		player = GameObject.Find("player");
		t =0;

		counter = 0;
	}
	
	void FixedUpdate () {

		if (player.GetComponent<MovePlayer>().firstTouch == true)
        {
		
	        // The first 81 fixed steps after the first touch only count up and reset. After that,
	        // t rises by 1 every 8 fixed steps.
	        if (wait == true && counter>= 0)
	        {
			    if(counter <80)
			    {
			        counter ++;
			    } 
                else 
                {
                    counter = 0;
                    wait = false;
                }
		    }
		    else
	        {

			    counter ++;
			    if(counter == 8)
			    {
				    t = t +1;
				    counter = 0;
			    }

		    }
		}


		if(t>PlayerPrefs.GetInt("highScoreTime"))
		{
		   PlayerPrefs.SetInt("highScoreTime",t);
		}

		PlayerPrefs.SetInt("score",t ); 
	}
	void OnGUI () {
		if (player.GetComponent<MovePlayer>().isOver != true && player.GetComponent<MovePlayer>().firstTouch == true) {

			GUIStyle style = new GUIStyle ();
			style.alignment = TextAnchor.MiddleCenter;
			style.fontSize = (int)(0.06 * Screen.height);
			style.normal.textColor = Color.black;

			// Width and height are zero, so score_X and score_Y place the centered text as
			// fractions of the screen.
			GUI.Label (new Rect (Screen.width * score_X, Screen.height * score_Y, Screen.width*0, Screen.height*0), "" + t, style);
		}
	}
}

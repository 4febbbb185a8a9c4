/*
 * Shows the selected level's goals with a typewriter effect, and keeps the touch-control canvas
 * disabled until the player dismisses the panel. Start reads the level from PlayerPrefs, picks the
 * goal text and starts showString, which reveals one more character on each call; once the text is
 * complete the OK button appears, and okbtneasytouch hides the panel and turns the canvas back on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class InstructionPanel : MonoBehaviour {

	public Text instruction_text;
    int typedLength;
	/// <summary>
	/// Kept as the text when the stored level is outside 1 to 10.
	/// </summary>
	string str = "Obsario";
	public GameObject ok_btn;
	public GameObject inst_panel;
	public GameObject EasyTouchCanvas;
    string typedText;

	
	void Start () {
		ok_btn.SetActive (false);

		EasyTouchCanvas.GetComponent<Canvas>().enabled = false; 
		typedLength = 0;

        int LevelValue = PlayerPrefs.GetInt("SelectLevel");
        if (LevelValue == 1)
        {
            str = "Hit 6 Chickens \n Collect 3 Coins";
        }
        else if(LevelValue == 2)
        {
            str = "Hits \n 12 Chickens \n 2 Benches \n Collect 5 Coins";

        }
        else if (LevelValue == 3)
        {
            str = "Hits \n 16 Chickens \n 4 Benches \n Collect 6 Coins";
        } else if (LevelValue == 4)
        {
            str = "Hits \n 20 Chickens \n 6 Benches \n Collect 10 Coins";
        } else if (LevelValue == 5)
        {
            str = "Hits \n 15 Chickens \n 5 Benches \n 3 Trash boxes \n Collect 15 Coins";
        } else if (LevelValue == 6)
        {
            str = "Hits \n 16 Chickens \n 6 Benches \n 6 Trash boxes \n Collect 18 Coins";
        }
        if(LevelValue == 7)
        {
            str = "Hits \n 20 Chickens \n 8 Benches \n 8 Trash boxes \n Collect 20 Coins ";
        }
        else if(LevelValue == 8)
        {
            str = "Hits \n 22 Chickens \n 4 Benches \n 4 Trash boxes \n 4 Lamps \n Collect 25 Coins";
        }
        else if (LevelValue == 9)
        {
            str = "Hits \n 24 Chickens \n 8 Benches \n 6 Trash boxes \n 4 Lamps \n Collect 28 Coins";
        }
        else if (LevelValue == 10)
        {
            str = "Hits \n 30 Chickens \n 10 Benches \n 10 Trash boxes \n 10 Lamps \n Collect 30 Coins";
        }

        showString ();
       
    }
	
	void Update () {
	}

   void showString()
    {
        if(typedLength <str.Length)
        {
            typedLength += 1;
            // For "Hit 6 Chickens...", the third call gives "Hit".
            typedText = str.Substring(0, typedLength);
            // Each call schedules the next, so an n-character text takes about n × 0.05 s;
            // "Obsario" takes about 0.35 s.
            Invoke("showString", 0.05f);
        }
        else
        {
            ok_btn.SetActive (true);
        }

        // Looks up the object named instruction_text on every call instead of using the field.
        GameObject.Find("instruction_text").GetComponent<Text>().text = typedText;
    }
	public void okbtneasytouch()
	{
		inst_panel.SetActive (false);
		EasyTouchCanvas.GetComponent<Canvas>().enabled = true; 


	}

}

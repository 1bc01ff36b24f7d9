/*
 * Shows the shared static score on this object's Text, refreshed every frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class ScoreScript : MonoBehaviour {
    public static int score;
public Text Scoretext;
    // Use this for initialization
    void Awake () {

        Scoretext = GetComponent <Text>( );
        // Resetting the static here makes the score restart at zero whenever this object wakes.
        score = 0;

    }
	
	void Start () {
		
    }
void Update () {

        Scoretext.text = "Score :" + score;
    }
}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Shows the active scene's build index, not the stored "CurrentLevel".
/// </summary>
public class LevelNumberScript : MonoBehaviour {
	Text text;
	int SceneIndex;
	// Use this for initialization
	void Start () {
		text = GetComponent<Text>();
		SceneIndex = SceneManager.GetActiveScene ().buildIndex;
	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame even though the index never changes after Start.
		text.text = "Level" + SceneIndex;
	}
}

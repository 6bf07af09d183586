/*
 * Shows the current score and the best score, writing main.self.score to PlayerPrefs "hScore" when
 * it ties or beats the stored best.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameover : MonoBehaviour {
    int hScore;
	void Start () {
        transform.FindChild("Score").GetComponent<Text>().text=language.content("35")+main.self.score;
        hScore = PlayerPrefs.GetInt("hScore");
        if(hScore <= main.self.score)
        {
            hScore = main.self.score;
            PlayerPrefs.SetInt("hScore", hScore);
        }
        transform.FindChild("hScore").GetComponent<Text>().text=language.content("36")+hScore;
    }
	
	void Update () {
    }

}

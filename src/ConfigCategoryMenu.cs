/*
 * Fills the category menu's seven buttons with a label, a saved progress count out of 40 and a
 * font size scaled from Global.W, and returns to MainMenu when Escape is pressed. Start finds each
 * button by name and writes to its child Text, while Update starts the DoFade coroutine, which
 * fades the Canvas out before loading the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ConfigCategoryMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Font size is Global.W/20 rounded half to even, so W = 480 gives 24 and W = 490 gives
        // 24.5, which becomes 24. If no object has this name, Find returns null and Start stops
        // with an exception.
        GameObject.Find("BtnNature").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 20.0, 0);
        // PlayerPrefs.GetInt returns 0 for a key never saved, so a fresh install shows 0/40.
        GameObject.Find("BtnNature").GetComponentInChildren<Text>().text = "Природа " + PlayerPrefs.GetInt("Nature") + "/40";

        GameObject.Find("BtnEmotions").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 20.0, 0);
        GameObject.Find("BtnEmotions").GetComponentInChildren<Text>().text = "Эмоции " + PlayerPrefs.GetInt("Emotions") + "/40";

        GameObject.Find("BtnCities").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 20.0, 0);
        GameObject.Find("BtnCities").GetComponentInChildren<Text>().text = "Города " + PlayerPrefs.GetInt("Cities") + "/40";

        GameObject.Find("BtnCountries").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 20.0, 0);
        GameObject.Find("BtnCountries").GetComponentInChildren<Text>().text = "Страны " + PlayerPrefs.GetInt("Countries") + "/40";

        GameObject.Find("BtnScience").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 20.0, 0);
        GameObject.Find("BtnScience").GetComponentInChildren<Text>().text = "Наука " + PlayerPrefs.GetInt("Science") + "/40";

        GameObject.Find("BtnTechnics").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 20.0, 0);
        GameObject.Find("BtnTechnics").GetComponentInChildren<Text>().text = "Техника " + PlayerPrefs.GetInt("Technics") + "/40";

        GameObject.Find("BtnOther").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 20.0, 0);
        GameObject.Find("BtnOther").GetComponentInChildren<Text>().text = "Другое " + PlayerPrefs.GetInt("Other") + "/40";
	}

    // Update is called once per frame
    void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			StartCoroutine(DoFade());
		}
	}
	
	/// <summary>
	/// Lowers alpha by twice the frame time each frame, so fading from 1 takes about half a second;
	/// input is then disabled and MainMenu is loaded.
	/// </summary>
	IEnumerator DoFade()
	{
		CanvasGroup canvasGroup = GameObject.Find ("Canvas").GetComponent<CanvasGroup>();
		while(canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 2;
			yield return null;
		}
		canvasGroup.interactable = false;
		SceneManager .LoadScene("MainMenu");
		yield return null;
	}
}

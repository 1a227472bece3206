/*
 * Prepares saved data for the main screen and sizes its text. When no Score key exists yet, it
 * fills PlayerPrefs from the Text/settings resource. It then shows the score, adds the Button1 to
 * Button14 flags at 0 and Rate at 1 when they are missing, and scales fonts from Global.W.
 */
using UnityEngine;
using UnityEngine.UI;


public class ConfigScore : MonoBehaviour
{
    public GameObject ScoreText;


    // Use this for initialization
    void Start ()
    {

        if (!PlayerPrefs.HasKey("Score"))
        {
            TextAsset settings = Resources.Load("Text/settings") as TextAsset;
            string[] lines = settings.text.Split('\n');

            foreach (var line in lines)
            {
                // Each line must read key:value. The key is the text before the first colon and
                // the value is the integer after the last one, so "Score:150" stores Score = 150.
                // A line without a colon, such as an empty last line, makes Remove throw and ends
                // Start.
                string key = line.Remove(line.IndexOf(':'), line.Length - line.IndexOf(':'));
                int value = System.Convert.ToInt32(line.Substring((line.LastIndexOf(":") + 1)));
                PlayerPrefs.SetInt(key, value);
            }
            ScoreText.GetComponent<Text>().text = System.Convert.ToString(PlayerPrefs.GetInt("Score"));            
        }
        else
        {
            ScoreText.GetComponent<Text>().text = System.Convert.ToString(PlayerPrefs.GetInt("Score"));
        }

        if(!PlayerPrefs.HasKey("Button1"))
        {
            // Only Button1 is checked, so if it exists the other thirteen keep their saved values.
            for (int i = 1; i <= 14; i++)
            {
                PlayerPrefs.SetInt("Button" + System.Convert.ToString(i), 0);                
            }
        }

        // If any lookup finds no object, the exception is swallowed here and the sizes after it in
        // this block are skipped.
        try
        {
            GameObject.Find("CaptionGame4Photo").GetComponent<Text>().fontSize = (int)System.Math.Round(Global.W / 6.0, 0);
            GameObject.Find("CaptionGame1Word").GetComponent<Text>().fontSize = (int)System.Math.Round(Global.W / 6.0, 0);
            if (Global.W <= 320)
            {
                GameObject.Find("ButtonPlay").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 16.0, 0);
            }
            else
            {
                GameObject.Find("ButtonPlay").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 12.0, 0);
            }
            if (Global.W <= 320)
            {
                GameObject.Find("ButtonOtherGames").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 20.0, 0);
            }
            else
            {
                GameObject.Find("ButtonOtherGames").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 16.0, 0);
            }
            GameObject.Find("ScoreText").GetComponent<Text>().fontSize = (int)System.Math.Round(Global.W / 20.0, 0);
        }
        catch
        {
        }
        // This runs after the try block, so it replaces the ScoreText size set inside it: W = 320
        // gives 320/18 ≈ 17.8, rounded to 18.
        if (Global.W <= 320)
        {
            GameObject.Find("ScoreText").GetComponent<Text>().fontSize = (int)System.Math.Round(Global.W / 18.0, 0);
        }
        else
        {
            GameObject.Find("ScoreText").GetComponent<Text>().fontSize = (int)System.Math.Round(Global.W / 20.0, 0);
        }

        if (!PlayerPrefs.HasKey("Rate"))
        {            
            PlayerPrefs.SetInt("Rate", 1);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}

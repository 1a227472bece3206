/*
 * Sizes the ButtonFirstGame label to Global.W/16, rounded. Both branches of the width test use
 * that divisor, so W = 480 gives 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfigOtherGames : MonoBehaviour {

    // Use this for initialization
    void Start () {

        if (Global.W <= 320)
        {
            GameObject.Find("ButtonFirstGame").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 16.0, 0);
        }
        else
        {
            GameObject.Find("ButtonFirstGame").GetComponentInChildren<Text>().fontSize = (int)System.Math.Round(Global.W / 16.0, 0);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Sets up the four photo slots when the level starts: the first shows photo_1 from
 * Images/<Global.NameCategory>/<Global.NumberLevel>, and the other three show Images/vopros.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfigLevel : MonoBehaviour {

    public GameObject photo1;
    public GameObject photo2;
    public GameObject photo3;
    public GameObject photo4;

    // Use this for initialization
    void Start () {
        // If no sprite exists at that path, Resources.Load returns null and the Image gets no
        // sprite.
        photo1.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/" + Global.NameCategory + "/" + Global.NumberLevel + "/photo_1");
        photo2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/vopros");
        photo3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/vopros");
        photo4.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/vopros");
    }

    // Update is called once per frame
    void Update () {
	
	}
}

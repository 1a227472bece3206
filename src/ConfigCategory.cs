/*
 * Builds a level-select screen for the current category. It shows the category title, sizes fonts
 * from screen width, and turns a level button green when that level's PlayerPrefs value is 1.
 * Pressing Escape fades the canvas out and then loads the CategoriesMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
public class ConfigCategory : MonoBehaviour
{



    public GameObject TextCategory;
    /// <summary>
    /// Levels 1 to 40 are scanned, so the scene needs objects BtnLevel1 to BtnLevel40; otherwise
    /// Find returns null and the component call throws.
    /// </summary>
    private int countLevel=40;
   


   
    void Start()
    {
        TextCategory.GetComponent<Text>().text = Global.GlobalCategory;
        // Title size is W/15, so a W of 480 gives 32.
        TextCategory.GetComponent<Text>().fontSize= (int)Math.Round(Global.W / 15d, 0);
        

            for (int i = 1; i<= countLevel;i++)
            {
            

            string levelKey = Global.NameCategory + Convert.ToString(i);
            // GetInt returns 0 for an absent key, so unplayed levels keep their colour.
            int userLevel = PlayerPrefs.GetInt(levelKey);

            if (userLevel == 1)
            {
               string lastChar = Convert.ToString(levelKey[levelKey.Length - 1]);
               string prevChar = Convert.ToString(levelKey[levelKey.Length - 2]);
               // Rebuilds the level number from the key's end. If the second-last character is not
               // e, r or s, two characters are used: a key ending "12" finds BtnLevel12. Otherwise
               // only the last is used: a key ending "s7" finds BtnLevel7.
               if(prevChar != "e" && prevChar != "r" && prevChar != "s")
               {   
               string Level = prevChar + lastChar;
               GameObject.Find("BtnLevel" + Level).GetComponent<Image>().color =  Color.green;
                }
                else
                {   
              
               GameObject.Find("BtnLevel" + lastChar).GetComponent<Image>().color =  Color.green;
            
                }
               
                
            }
            
            
            if(Global.W <= 320)
            {
                // With W of 320 this is 16.
                GameObject.Find("BtnLevel" + Convert.ToString(i)).GetComponentInChildren<Text>().fontSize = (int)Math.Round(Global.W / 20d, 0);
                
            }
            else
            {
                
                 GameObject.Find("BtnLevel" + Convert.ToString(i)).GetComponentInChildren<Text>().fontSize = (int)Math.Round(Global.W / 20d, 0);
               
            }
            
            }
        
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            StartCoroutine(DoFade());
        }
    }

    IEnumerator DoFade()
    {
        CanvasGroup canvasGroup = GameObject.Find("Canvas").GetComponent<CanvasGroup>();
        // Alpha falls by 2 per second, so the fade lasts about half a second before input is
        // disabled and the scene changes.
        while (canvasGroup.alpha > 0f)
        {
            canvasGroup.alpha -= Time.deltaTime * 2f;
            yield return null;
        }
        canvasGroup.interactable = false;
        SceneManager.LoadScene("CategoriesMenu");
        yield return null;
    }
   
             



    
       
}

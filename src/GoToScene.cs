/*
 * Drives navigation between the category menu, the level menu and level scenes, fading the active
 * canvas before each scene load. Choices reach the next scene through Global's static fields:
 * ChooseCategory and DoFade store the category, and ChooseLevel and ChangeLevel store the level
 * number. Category unlocking rests on PlayerPrefs counts summed in a fixed order. Start uses these
 * sums to remove lock icons, and ChooseCategory uses them to let a button through or raise an
 * OnGUI dialog. Level state is read from PlayerPrefs keys formed as the category name plus the
 * level number.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class GoToScene : MonoBehaviour {


	public string NameLevel;
	public string Category;
	public string NameCategory;
	public string NumberLevel;
	/// <summary>
	/// Activated together with the locked-category dialog and deactivated by its OK button.
	/// </summary>
	public GameObject modalPanel;
	/// <summary>
	/// OnGUI draws the dialog only while this is true; ChooseCategory sets it and the OK button
	/// clears it.
	/// </summary>
	private bool ShowDialog;
	/// <summary>
	/// Threshold text shown in the dialog, such as "50".
	/// </summary>
	private string count;
	// Made once, at the dialog's first draw, and reused by every later OnGUI call.
	private Texture2D boxBackground, btnBackground;
	public GameObject Canvas;
	[SerializeField]
	private string URLName;

	//Для случая, если пользователь заново зашёл в игру и ему
	//нужно удалить замочки
	void Start(){
		// Canvas children 2 to 7 are category entries, and child 1 of each is removed once the
		// running total passes its threshold. Each threshold sums every earlier category, and
		// missing keys read as 0; for example, Nature 15 plus Emotions 35 gives 50 and unlocks
		// child 3.
		if(PlayerPrefs.GetInt("Nature") >= 20){
			Destroy(Canvas.transform.GetChild(2).transform.GetChild(1).gameObject);
		}
		if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") >= 50){
			Destroy(Canvas.transform.GetChild(3).transform.GetChild(1).gameObject);
		}
		if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
			PlayerPrefs.GetInt("Cities") >= 80){
			Destroy(Canvas.transform.GetChild(4).transform.GetChild(1).gameObject);
		}
		if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
			PlayerPrefs.GetInt("Cities") + PlayerPrefs.GetInt("Countries") >= 120){
			Destroy(Canvas.transform.GetChild(5).transform.GetChild(1).gameObject);
		}
		if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
			PlayerPrefs.GetInt("Cities") + PlayerPrefs.GetInt("Countries") + PlayerPrefs.GetInt("Science") >= 150){
			Destroy(Canvas.transform.GetChild(6).transform.GetChild(1).gameObject);
		}
		if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
			PlayerPrefs.GetInt("Cities") + PlayerPrefs.GetInt("Countries") + PlayerPrefs.GetInt("Science") + PlayerPrefs.GetInt("Technics") >= 180){
			Destroy(Canvas.transform.GetChild(7).transform.GetChild(1).gameObject);
		}
	}

	void Update () {
	}

	public void ChangeScene()
	{
		//запуск корутины перехода на другую сцену с затемнением текущей
		StartCoroutine(DoFade());
	}

	//Корутина перехода на другую сцену с затемнением текущей
	private IEnumerator DoFade()
	{
		CanvasGroup _canvasGroup;
		// GameObject.Find returns null when no "Canvas" exists, so GetComponent throws and the
		// catch falls back to "CanvasLevel".
		try
		{
			//Если мы на сцене с категориями
			_canvasGroup = GameObject.Find("Canvas").GetComponent<CanvasGroup>();
		}
		catch
		{
			//Если мы на сцене с уровнем игры 
			_canvasGroup = GameObject.Find("CanvasLevel").GetComponent<CanvasGroup>();
		}
		// Alpha drops by twice the frame time each frame, so a fade from 1 reaches 0 in about half
		// a second.
		while (_canvasGroup.alpha > 0)
		{
			_canvasGroup.alpha -= Time.deltaTime * 2;
			yield return null;
		}

		_canvasGroup.interactable = false;
		// An empty Category or NameCategory keeps the value Global already holds.
		if(Category != String.Empty)
		{
			Global.GlobalCategory = Category;
		}
		if(NameCategory != String.Empty)
		{
			Global.NameCategory = NameCategory;
		}
		SceneManager.LoadScene(NameLevel);
		yield return null;
	}

	public void BackFromGame()
	{
		// The banner is hidden only when BorI is 0; otherwise bannerView is not touched.
		if(Global.BorI == 0)
		{
			Global.bannerView.Hide();
		}
		ChangeScene();
	}

	/// <summary>
	/// Fills width*height pixels with one colour and uploads them with Apply; the dialog uses it
	/// for 2x2 solid backgrounds.
	/// </summary>
	private Texture2D MakeTex(int width, int height, Color col )
	{
		Color[] pix = new Color[width * height];
		for(int i = 0; i < pix.Length; i ++)
		{
			pix[i] = col;
		}
		Texture2D result = new Texture2D(width,height); 
		result.SetPixels(pix);
		result.Apply();
		return result;
	}
	
	/// <summary>
	/// Unity may call this several times per frame, and the dialog is redrawn on each call while
	/// the flag is set.
	/// </summary>
	public void OnGUI(){
		if(ShowDialog == true)
			ShowDialogHowOpenCategory();
	}
	
	public void ShowDialogHowOpenCategory()
	{
		// Styles are rebuilt on every call, while the two textures are created once and cached.
		GUIStyle style = new GUIStyle(GUI.skin.box);
		if(boxBackground == null)
			boxBackground = MakeTex(2,2,new Color(255f,0f,0f,1f));
		style.normal.background = boxBackground;
		GUIStyle btnStyle = new GUIStyle(GUI.skin.button);
		// Font sizes scale with Global.W; a width of 1080 gives 54 for the button and 83 for the
		// title.
		btnStyle.fontSize = (int)Math.Round(Global.W / 20.0,0);
		btnStyle.normal.textColor = Color.white;
		if(btnBackground == null)
			btnBackground = MakeTex(2,2,new Color(0f, 0f, 0f, 0.8f));
		btnStyle.normal.background = btnBackground;
		btnStyle.alignment = TextAnchor.MiddleCenter;
		GUIStyle DialogLabel = new GUIStyle();
		DialogLabel.fontSize = (int)Math.Round(Global.W / 13.0,0);
		DialogLabel.normal.textColor = Color.white;
		GUIStyle DialogLabelMain = new GUIStyle();
		DialogLabelMain.fontSize = (int)Math.Round(Global.W / 20.0,0);
		DialogLabelMain.normal.textColor = Color.white;
		//При нажатии на кнопку категории, когда нажать ее нельзя,
		//будет всплывать сообщение
		GUI.Box(new Rect(Screen.width / 6, Screen.height / 3, 
		        Screen.width / 1.5f, Screen.height / 4), "", style);
		// The box drawn above spans x from width/6 to 5/6 of the screen, leaving equal margins,
		// and starts a third of the way down.
		GUI.Label(new Rect(Screen.width / 6 + Screen.width / 18, Screen.height / 3, 
		                   Screen.width / 6 + Screen.width / 8, Screen.height / 6 - Screen.height / 8), 
		          "Доступ закрыт!", DialogLabel);
		GUI.Label(new Rect(Screen.width / 6 + Screen.width / 18, Screen.height / 2.5f, 
		                   Screen.width / 6 + Screen.width / 8, Screen.height / 4 - Screen.height / 8), 
		          "Для открытия категории\nпройдите "+ count + " уровней", DialogLabelMain);
		// GUI.Button returns true on the call where the click is released, which closes both the
		// dialog and the panel.
		if(GUI.Button(new Rect(Screen.width / 6 + Screen.width / 5, Screen.height / 3
		                        + Screen.height / 6, Screen.width / 4 + Screen.width / 40, 
		                        Screen.height / 6 - Screen.height / 8), "ОК", btnStyle)){ 
			ShowDialog = false;
			//Закроет окно
			modalPanel.SetActive(false);
		}
	}

	/// <summary>
	/// Category values are written to Global before the unlock check, so they change even when the
	/// dialog blocks the move. Thresholds 20/50/80/120/150/180 match Start, BtnNature is never
	/// blocked, and for each button exactly one of the two complementary checks runs.
	/// </summary>
	public void ChooseCategory()
	{
		if(Category != String.Empty)
		{
			Global.GlobalCategory = Category;
		}
		if(NameCategory != String.Empty)
		{
			Global.NameCategory = NameCategory;
		}
		// The button that raised the click is the EventSystem's selected object, and its name
		// picks the branch below.
		string name_button = 
			UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
		if(name_button == "BtnNature"){
			StartCoroutine(DoFade());
		}

		if(name_button == "BtnEmotions"){
			// With Nature at 19, the dialog opens asking for 20 levels.
			if(PlayerPrefs.GetInt("Nature") < 20){
				count = "20";
				ShowDialog = true;
				modalPanel.SetActive(true);
			}
			if(PlayerPrefs.GetInt("Nature") >= 20)
			{
				StartCoroutine(DoFade());
			}
		}

		if(name_button == "BtnCities"){
			if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") < 50){
				count = "50";
				ShowDialog = true;
				modalPanel.SetActive(true);
			}
			if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") >= 50)
			{
				StartCoroutine(DoFade());
			}
		}

		if(name_button == "BtnCountries"){
			if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
				PlayerPrefs.GetInt("Cities") < 80){
				count = "80";
				ShowDialog = true;
				modalPanel.SetActive(true);
			}
			if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
			   PlayerPrefs.GetInt("Cities") >= 80)
			{
				StartCoroutine(DoFade());
			}
		}

		if(name_button == "BtnScience"){
			if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
				PlayerPrefs.GetInt("Cities") + PlayerPrefs.GetInt("Countries") < 120)
			{
				count = "120";
				ShowDialog = true;
				modalPanel.SetActive(true);
			}
			if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
			   PlayerPrefs.GetInt("Cities") + PlayerPrefs.GetInt("Countries") >= 120)
			{
				StartCoroutine(DoFade());
			}
		}

		// Technics needs the first five categories to total at least 150.
		if(name_button == "BtnTechnics"){
			{
				if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
					PlayerPrefs.GetInt("Cities") + PlayerPrefs.GetInt("Countries") + 
					PlayerPrefs.GetInt("Science") < 150)
				{
					count = "150";
					ShowDialog = true;
					modalPanel.SetActive(true);
				}
			}
			if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
			   PlayerPrefs.GetInt("Cities") + PlayerPrefs.GetInt("Countries") + 
			   PlayerPrefs.GetInt("Science") >= 150)
			{
				StartCoroutine(DoFade());
			}
		}

		// Other needs all six categories to total at least 180.
		if(name_button == "BtnOther"){
			if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
				PlayerPrefs.GetInt("Cities") + PlayerPrefs.GetInt("Countries") +
				PlayerPrefs.GetInt("Science") + PlayerPrefs.GetInt("Technics") < 180)
			{
				count = "180";
				ShowDialog = true;
				modalPanel.SetActive(true);
			}
			if(PlayerPrefs.GetInt("Nature") + PlayerPrefs.GetInt("Emotions") +
			   PlayerPrefs.GetInt("Cities") + PlayerPrefs.GetInt("Countries") +
			   PlayerPrefs.GetInt("Science") + PlayerPrefs.GetInt("Technics") >= 180)
			{
				StartCoroutine(DoFade());
			}
		}
	}

	//Если уровень открыт, то тогда можно будет загрузть этот уровень
	public void ChooseLevel(){
		// NameCategory "X" and NumberLevel "7" give the key "X7"; the level opens only when the
		// stored value is 0, which includes a missing key.
		string levelKey = Global.NameCategory + NumberLevel;
		if(PlayerPrefs.GetInt(levelKey) == 0){
			if(NumberLevel != String.Empty)
			{
				Global.NumberLevel = NumberLevel;
			}
			StartCoroutine(DoFade());
		}
	}
	
	//Если следующий уровень открыт, то перейдет на следующий уровень
	//Если уровень пройден, то перейдет на следующий открытый уровень
	public void ChangeLevel(){
		// Convert.ToInt32 turns null into 0 and throws FormatException on non-numeric text.
		int level = Convert.ToInt32(Global.NumberLevel);
		if(level == 40){
			StartCoroutine(Level40());
		}
		else{
			level = level + 1;
			// i and level rise together. The first following level whose key is not 1 is loaded;
			// for example, from 5 with levels 6 and 7 at 1, level 8 loads. If 40 is reached with
			// its key at 1, Level40 runs and the loop ends.
			for(int i = level; i <= 40; i++){
				if(PlayerPrefs.GetInt(Global.NameCategory + Convert.ToString(level)) != 1){
					// As in BackFromGame, the banner is hidden only when BorI is 0.
					if(Global.BorI == 0)
					{
						Global.bannerView.Hide();
					}
					Global.NumberLevel = Convert.ToString(level);
					StartCoroutine(DoFade());
					break;
				}
				if(level == 40){
					StartCoroutine(Level40());
				}
				else{
					level = level + 1;
				}
			}
		}
	}

	//Корутина для достижения последнего уровня, в котором все уровни пройдены
	private IEnumerator Level40()
	{
		// Needs a "CanvasLevel" object. Alpha is lowered for a single frame only, then the canvas
		// is disabled and "LevelsMenu" loads, ignoring NameLevel.
		CanvasGroup _canvasGroup = GameObject.Find("CanvasLevel").GetComponent<CanvasGroup>();
		_canvasGroup.alpha -= Time.deltaTime * 2;
		yield return null;
		_canvasGroup.interactable = false;
		SceneManager.LoadScene("LevelsMenu");
		yield return null;
	}

	public void GoToOtherGame()
	{
		// Opens the address set on this component in the inspector.
		Application.OpenURL(this.URLName);
	}

	//Выйти из игры
	public void ExitGame()
	{
		Application.Quit();
	}
}

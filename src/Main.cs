using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Startup component: keeps the display awake, initializes the game singletons in a fixed order and
/// handles the back key.
/// </summary>
public class Main : MonoBehaviour {

	//Quit window
	public GameObject QuitWindow;
	public Text quit_yes;
	public Text quit_no;
	public Text quit_text;

	// Use this for initialization
	void Start () {
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep; //Desactivate sleep mode
		Analytics.GetInstance ().SendScreen ("ini_app");

		SoundManagerActivity.getInstance().init (); //Initialize sound variables
		Visor3DActivity.getInstance ().init (); //Initialize visor 3d variables
		MonsterActivity.getInstance ().init (); //Load each monster parameters and capacities
		AnimalActivity.getInstance ().init (); //Load each animal parameters and capacities
		QuestActivity.getInstance().init (); //Load all game quest variables

	}
	
	// Update is called once per frame
	void Update () {

		// GetKey is true on every frame the key is held, so this branch runs each of those frames.
		if (Input.GetKey (KeyCode.Escape)) {//Android back button, editor key = escape

			// Back quits straight away from the initial menu; anywhere else it only opens the
			// confirmation window.
			if(MainActivity.getInstance().b_ini_menu){
				Application.Quit();
			}else{
				QuitWindow.SetActive(true);
				quit_yes.text = Language.Get("yes","General").ToUpper();//"YES";
				quit_no.text = Language.Get("no","General").ToUpper();//"NO";
				quit_text.text =Language.Get("quit_confirmation","General");//"QUIT GAME?";
			}

		}
	}
	/// <summary>
	/// Waits one second before capturing. For example, num 2 on a 1080x1920 screen writes
	/// Screenshot2_1080x1920.png.
	/// </summary>
	IEnumerator takeCaptures(int num){

		yield return new WaitForSeconds (1);

		Application.CaptureScreenshot ("Screenshot" + num + "_" + Screen.width + "x" + Screen.height + ".png");
	}

	//Exit game
	public void Quit(){
		Application.Quit ();
	}

	//Close window
	public void CloseQuit(){
		QuitWindow.SetActive (false);
	}
}

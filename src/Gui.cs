using UnityEngine;

public abstract class Gui : MonoBehaviour {

	//Display window
	public void show (){
		gameObject.SetActive (true);
	}

	//Hide window
	public void hide (){
		gameObject.SetActive (false);
	}
}

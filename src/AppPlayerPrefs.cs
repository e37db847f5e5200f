using UnityEngine;

public class AppPlayerPrefs {

	public enum PARAM_TYPE { INT }

	//Saved value as text, "0" when none is saved
	public static string getValue (string key, PARAM_TYPE type){
		return PlayerPrefs.GetInt (key).ToString ();
	}

	public static void recordValue (string key, string value, PARAM_TYPE type){
		PlayerPrefs.SetInt (key, int.Parse (value));
	}
}

/*
 * Main screen state: the lantern switch, ability flag and selected tool, set by plain assignments,
 * plus the tutorial arrow, which is moved before it is shown, and the confirmation window. Tool
 * icons are loaded from Resources by their key.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainGUI : Gui {

	public bool b_lantern;
	public bool b_hability_active;
	public Params.Tool selected_tool;

	public Image hability1_icon;
	public GameObject tuto_arrow;
	public GameObject confirmation_window;

	public void hideTutoArrow (){
		tuto_arrow.SetActive (false);
	}

	public void showTutoArrow (Vector3 position, bool b){
		tuto_arrow.transform.position = position;
		tuto_arrow.SetActive (true);
	}

	public void disableActiveHabilities (){
		b_hability_active = false;
	}

	public Sprite getToolIcon (string key){
		return Resources.Load<Sprite> (key);
	}

	public void selectTool (Params.Tool tool){
		selected_tool = tool;
	}

	public void toogleLantern (){
		b_lantern = !b_lantern;
	}

	//Confirm window before teleport
	public void ShowConfirmation (){
		confirmation_window.SetActive (true);
	}
}

using UnityEngine;

public class Character : MonoBehaviour {

	public float current_THIRST = 100;
	public bool combat_enabled;

	//Time passes to the other half of the day
	public void wait (){
		Climate climate = MainActivity.getInstance ().climate;
		climate.b_day = !climate.b_day;
	}

	//Sleep until day
	public void sleep (bool b){
		MainActivity.getInstance ().climate.b_day = true;
	}
}

/// <summary>
/// Keeps each item's count in saved preferences under key + "_num", reading 0 when none is saved;
/// adding stores the read count plus num and removing adds -num, so removing 2 from 1 stores -1.
/// </summary>
public class ItemsActivity {

	private static ItemsActivity instance = new ItemsActivity ();

	public static ItemsActivity getInstance (){
		return instance;
	}

	//Number of one object in the inventory
	public int getInventoryNumObject (string key){
		return int.Parse (AppPlayerPrefs.getValue (key + "_num", AppPlayerPrefs.PARAM_TYPE.INT));
	}

	public void addInventoryNumObject (string key, int num){
		AppPlayerPrefs.recordValue (key + "_num", (getInventoryNumObject (key) + num).ToString (), AppPlayerPrefs.PARAM_TYPE.INT);
	}

	public void removeInventoryNumObject (string key, int num){
		addInventoryNumObject (key, -num);
	}
}

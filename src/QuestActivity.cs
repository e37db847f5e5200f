/// <summary>
/// init reads the current quest number from saved preferences, 0 when none has been saved.
/// </summary>
public class QuestActivity {

	public int current_quest;

	private static QuestActivity instance = new QuestActivity ();

	public static QuestActivity getInstance (){
		return instance;
	}

	//Load all game quest variables
	public void init (){
		current_quest = int.Parse (AppPlayerPrefs.getValue ("current_quest", AppPlayerPrefs.PARAM_TYPE.INT));
	}
}

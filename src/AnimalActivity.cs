using System.Collections.Generic;

public class AnimalActivity {

	//Parameters and capacities per name
	public Dictionary<string, string[]> animals;

	private static AnimalActivity instance = new AnimalActivity ();

	public static AnimalActivity getInstance (){
		return instance;
	}

	//Load each animal parameters and capacities
	public void init (){
		animals = MonsterActivity.load ("Animals");
	}
}

using System.Collections.Generic;
using UnityEngine;

public class MonsterActivity {

	//Parameters and capacities per name
	public Dictionary<string, string[]> monsters;

	private static MonsterActivity instance = new MonsterActivity ();

	public static MonsterActivity getInstance (){
		return instance;
	}

	//Load each monster parameters and capacities
	public void init (){
		monsters = load ("Monsters");
	}

	//One line each: name;health;attack;speed;capacities
	public static Dictionary<string, string[]> load (string file){
		Dictionary<string, string[]> data = new Dictionary<string, string[]> ();
		foreach (string line in Resources.Load<TextAsset> (file).text.Split ('\n')) {
			string[] values = line.Trim ().Split (';');
			if (values.Length > 1) {
				data [values [0]] = values;
			}
		}
		return data;
	}
}

//Replacement for the localisation plug-in: a key's English text from Resources/Languages/<sheet>.txt, key=value lines
using UnityEngine;

public class Language {
	public static string Get (string key, string sheet){
		foreach (string line in Resources.Load<TextAsset> ("Languages/" + sheet).text.Split ('\n')) {
			if (line.StartsWith (key + "=")) {
				return line.Substring (key.Length + 1).Trim ();
			}
		}
		return key;
	}
}

//Stand-ins for the attribution, analytics and ad services, which can't run here: they log, and keep what they were sent
using System.Collections.Generic;
using UnityEngine;

namespace TuneSDK {

	public class TuneEvent {
		public string name, contentType, receipt, receiptSignature, currencyCode;
		public double revenue;
		public TuneEvent (string name){ this.name = name; }
	}

	public class Tune {
		public static void MeasureEvent (TuneEvent tune_event){
			Debug.Log ("Tune event " + tune_event.name + " " + tune_event.revenue + " " + tune_event.currencyCode);
		}
	}
}

public class Analytics {
	static Analytics instance = new Analytics ();
	public List<string> sent = new List<string> ();

	public static Analytics GetInstance (){ return instance; }

	public void SendScreen (string name){ Send (name); }

	public void SendEvent (string category, string action){ Send (category + " " + action); }

	void Send (string hit){
		sent.Add (hit);
		Debug.Log ("Analytics " + hit);
	}
}

//Shows no ad: counts the request
public class Ads {
	public static int requests;

	public static void Show (){
		requests++;
		Debug.Log ("Ad requested");
	}
}

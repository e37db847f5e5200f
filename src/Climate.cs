/*
 * Holds the day or night flag that waiting flips and sleeping sets to day.
 */
using UnityEngine;

public class Climate : MonoBehaviour {

	public bool b_day = true;
}

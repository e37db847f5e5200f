using System.Reflection;
using UnityEngine;
using Xunit;

public class StartTest {

	[Fact]
	public void StartInitialisesTheGame (){
		Main main = new GameObject ("Main").AddComponent<Main> ();
		typeof(Main).GetMethod ("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (main, null);

		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Contains ("ini_app", Analytics.GetInstance ().sent);
		Assert.Equal ("Sounds/click", SoundManagerActivity.click.name);
		Assert.Equal (1f, Visor3DActivity.getInstance ().zoom);
		Assert.Equal (3, MonsterActivity.getInstance ().monsters.Count);
		Assert.Equal (3, AnimalActivity.getInstance ().animals.Count);
	}
}

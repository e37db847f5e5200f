/*
 * Checks the start of the game and the back key. Rebuilding the scene must set the screen never to
 * sleep, send the ini_app hit, load the sounds, reset the viewer zoom, read the monster and animal
 * tables and restore the saved quest. Escape opens the quit window in game and quits only on the
 * start menu, and the window's buttons close it or quit.
 */
using UnityEngine;
using Xunit;

public class StartTest : SceneTest {

	[Fact]
	public void StartInitialisesTheGame (){
		Screen.sleepTimeout = 0;
		Analytics.GetInstance ().sent.Clear ();
		Visor3DActivity.getInstance ().zoom = 0;
		PlayerPrefs.SetInt ("current_quest", 4);
		// Built again after the values above are set, so the checks see what building changes.
		scene = Scene.Build ();

		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Contains ("ini_app", Analytics.GetInstance ().sent);
		Assert.Equal ("Sounds/click", SoundManagerActivity.click.name);
		Assert.Equal (1f, Visor3DActivity.getInstance ().zoom);
		Assert.Equal ("80", MonsterActivity.getInstance ().monsters ["ZOMBIE"] [1]);
		Assert.Equal ("bite,pack", AnimalActivity.getInstance ().animals ["WOLF"] [4]);
		Assert.Equal (4, QuestActivity.getInstance ().current_quest);
	}

	[Fact]
	public void BackKeyOpensTheQuitWindowInGameAndQuitsOnTheStartMenu (){
		Main main = Get<Main> ();
		main.QuitWindow.SetActive (false);
		bool quit = false;
		Application.quitting += () => quit = true;

		Do ("key Escape");
		Assert.True (main.QuitWindow.activeSelf);
		Assert.Equal (new[] { "YES", "NO", "Quit game?" }, new[] { main.quit_yes.text, main.quit_no.text, main.quit_text.text });
		Assert.False (quit);

		Do ("set MainActivity b_ini_menu true");
		Do ("key Escape");
		Assert.True (quit);
	}

	[Fact]
	public void QuitWindowButtonsCloseOrQuit (){
		bool quit = false;
		Application.quitting += () => quit = true;

		Do ("Main CloseQuit");
		Assert.False (Get<Main> ().QuitWindow.activeSelf);
		Assert.False (quit);
		Do ("Main Quit");
		Assert.True (quit);
	}
}

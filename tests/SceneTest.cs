using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

//Each test plays its job on a new scene, built and driven as the host does it
public abstract class SceneTest {

	protected List<MonoBehaviour> scene;
	protected StringWriter log = new StringWriter ();
	protected ItemsActivity items = ItemsActivity.getInstance ();

	protected SceneTest (){
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Purchaser.m_StoreController = null;
		Console.SetOut (log);
		scene = Scene.Build ();
	}

	protected T Get<T> (){
		return scene.OfType<T> ().First ();
	}

	protected void Do (string line){
		Scene.Command (scene, line);
	}

	protected string Pref (string key){
		return AppPlayerPrefs.getValue (key, AppPlayerPrefs.PARAM_TYPE.INT);
	}
}

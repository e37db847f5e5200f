/*
 * Loads three clips from Resources into static fields and plays sounds through one audio source
 * that init creates, so init must run before PlaySound. Each call sets that single source's clip,
 * loop and volume anew, so a new sound replaces the one playing.
 */
using UnityEngine;

public class SoundManagerActivity {

	public static AudioClip click;
	public static AudioClip sleep;
	public static AudioClip explorer_device;

	private static SoundManagerActivity instance = new SoundManagerActivity ();
	private AudioSource source;

	public static SoundManagerActivity getInstance (){
		return instance;
	}

	//Initialize sound variables
	public void init (){
		source = new GameObject ("Sound").AddComponent<AudioSource> ();
		click = Resources.Load<AudioClip> ("Sounds/click");
		sleep = Resources.Load<AudioClip> ("Sounds/sleep");
		explorer_device = Resources.Load<AudioClip> ("Sounds/explorer_device");
	}

	public void PlaySound (AudioClip clip, float delay, bool loop = false, float volume = 1f){
		source.clip = clip;
		source.loop = loop;
		source.volume = volume;
		source.PlayDelayed (delay);
	}
}

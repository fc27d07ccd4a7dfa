/*
 * Plays background music and effects through three audio sources and applies the stored sound and
 * music settings to them. Looper plays clips picked from BGz by index, while the one-shot sources
 * play whatever clips callers pass in. Update resets the volumes every frame, so volume changes
 * made elsewhere do not last.
 */
using UnityEngine;

/// <summary>
/// SoundManager is used to play and stop the sounds
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager> {

	[Header("Audio Sources")]
	[Space(5f)]
	public AudioSource Looper;
	public AudioSource OneShotLooper, OneShotSfx;

	[Space(5f)]
	[Header("BG Sounds")]
	[Space(5f)]

	public AudioClip[] BGz;

	public AudioClip Button, keySound, monsterOne, monsterTwo, jump, whirPool, running, hit, failed, sucess, slides, plantEat, booster;


    private void Update() {
        // A stored 0, which is also what a missing key returns, means on; any other value mutes.
        if (PlayerPrefs.GetInt("Sound") == 0){
			OneShotLooper.volume = 0.9f;
			OneShotSfx.volume = 0.5f;
		}
		else{
			OneShotLooper.volume = 0f;
			OneShotSfx.volume = 0f;
		}

		if (PlayerPrefs.GetInt("Music") == 0) {
			Looper.volume = 0.7f;
		}else{
			Looper.volume = 0f;
		}

    }

    public void PlayBackGround(int index){
		// An index outside BGz throws before playback starts.
		Looper.clip = BGz[index];
		Looper.Play();
	}


	public void BgOff(){
		// Pause keeps the playback position so BGOn resumes from it, whereas StopBgs rewinds.
		Looper.Pause();
	}

	public void BGOn(){
		Looper.UnPause();
	}

	public void PlayOneShots(AudioClip toPlay){
		OneShotSfx.GetComponent<AudioSource>().PlayOneShot(toPlay);
	}
	public void PlayLooper(AudioClip toPlay){
		Looper.GetComponent<AudioSource>().PlayOneShot(toPlay);
	}
	public void PlayOneShootLooper(AudioClip toPlay){
		OneShotLooper.GetComponent<AudioSource>().PlayOneShot (toPlay);
	}
	public void StopBgs(){
		Looper.Stop();
	}
	public void StopOneShot(){
		OneShotSfx.Stop ();
	}
	public void StopOneShotLooper(){
		OneShotLooper.Stop();
	}
}

/*
 * Plays background music and sound effects through two AudioSources, and exposes the instance
 * through a static property that is set in Awake.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	[Header("Audio clip")]
	public AudioClip audioBackGame;
	public AudioClip audioBackMenu;
	public AudioClip audioEat;
	public AudioClip audioButtonClick;
	public AudioClip[] audioMonsterAttack;
	public AudioClip[] audioRandMonster;
	[Header("Audio source")]
	public AudioSource sourceBackground;
	public AudioSource sourceSound;

	// Link on this object
	public static SoundManager LinkOnObj { get; private set; }
	void Awake() {
		// The most recently awakened instance replaces any earlier one.
		LinkOnObj = this;
	}

	public void playMenuMusic() {
		sourceBackground.clip = audioBackMenu;
		sourceBackground.Play();
	}

	public void playGameMusic() {
		sourceBackground.clip = audioBackGame;
		sourceBackground.Play();
	}

	public void playEatSound() {
		// All effects share one source, so starting a new effect replaces the clip of any effect
		// already playing.
		sourceSound.clip = audioEat;
		sourceSound.Play();
	}

	public void playButtonClick() {
		sourceSound.clip = audioButtonClick;
		sourceSound.Play();
	}

	public void playMonsterAttack() {
		// The integer overload of Random.Range excludes its upper bound, so the index stays within
		// the array.
		sourceSound.clip = audioMonsterAttack[Random.Range(0, audioMonsterAttack.Length)];
		sourceSound.Play();
	}

	public void offSound() {
		// Muting silences output without stopping playback, and onSound simply unmutes.
		sourceSound.mute = true;
		sourceBackground.mute = true;
	}

	public void onSound() {
		sourceSound.mute = false;
		sourceBackground.mute = false;
	}

}

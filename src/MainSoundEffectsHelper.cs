/*
 * Plays one of three clips, assigned from outside, at this object's position and full volume; each
 * public method plays the clip it names.
 */
using UnityEngine;

public class MainSoundEffectsHelper : SoundEffectsHelper {

	public AudioClip beepSound;
	public AudioClip p1music4Sound;
	public AudioClip p2music1Sound;

	public void beep() {
		AudioSource.PlayClipAtPoint(beepSound, transform.position, 1.0f);
	}

	public void p1music4() {
		AudioSource.PlayClipAtPoint(p1music4Sound, transform.position, 1.0f);
	}

	public void p2music1() {
		AudioSource.PlayClipAtPoint(p2music1Sound, transform.position, 1.0f);
	}
}

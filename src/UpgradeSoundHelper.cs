/*
 * Plays the upgrade scene's purchase, error and beep clips as one-shot sounds at this object's
 * position. Other scripts reach it through the static Instance that is set in Awake.
 */
using UnityEngine;

public class UpgradeSoundHelper : MonoBehaviour {
	public static UpgradeSoundHelper Instance;
	
	public AudioClip purchase;
	public AudioClip error;
	public AudioClip beep;
	
	void Awake() {
		// Register the singleton
		if (Instance != null) {
			Debug.LogError ("Multiple instances of SoundEffectsHelper!");
		} 
		// A second instance logs an error but still replaces Instance, so the last one to wake is
		// the one used.
		Instance = this;
	}
	
	public void Purchase() {
		AudioSource.PlayClipAtPoint(purchase, transform.position, 1.0f);
	}
	
	public void Error() {
		AudioSource.PlayClipAtPoint(error, transform.position, 1.0f);
	}
	
	public void Beep() {
		AudioSource.PlayClipAtPoint(beep, transform.position, 1.0f);
	}
	
	private void MakeSound(AudioClip originalClip) {
		AudioSource.PlayClipAtPoint(originalClip, transform.position);
	}
}

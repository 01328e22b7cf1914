/*
 * Plays the battle's sound effects through one shared instance, which other scripts reach through
 * the static Instance. Each public method plays a clip once at this object's position with
 * AudioSource.PlayClipAtPoint, which makes a temporary audio source for that clip, so calls that
 * overlap play together. Each method has a fixed volume, and methods that go through MakeSound
 * play at the default volume of 1.
 */
using UnityEngine;

public class BattleSounds : MonoBehaviour {
	public static BattleSounds Instance;

	public AudioClip main_laser, main_laser_charge, main_missile, main_boost, main_repair;
	public AudioClip fighter_laser, fighter_missile, fighter_deploy, blast, blast2, explosion, 
		hitSound, asteroid, shipDestroyed;

	private void Awake()
	{
		// A second copy only logs an error and still overwrites Instance below, so other scripts
		// reach whichever object woke last.
		if (Instance != null)
		{
			Debug.LogError("Multiple instances of SoundEffectsHelper!");
		}
		
		Instance = this;
	}

	public void MainLaser(){
		AudioSource.PlayClipAtPoint(main_laser, transform.position, 0.5f);
	}

	public void MainBoost(){
		AudioSource.PlayClipAtPoint(main_boost, transform.position, 1.0f);
	}

	public void MainRepair(){
		AudioSource.PlayClipAtPoint(main_repair, transform.position, 0.5f);
	}

	public void MainLaserCharge(){
		AudioSource.PlayClipAtPoint(main_laser_charge, transform.position, 0.5f);
	}

	public void MainMissile(){
		MakeSound(main_missile);
	}

	public void FighterLaser(){
		AudioSource.PlayClipAtPoint(fighter_laser, transform.position, 0.5f);
	}

	public void FighterMissile(){
		AudioSource.PlayClipAtPoint(fighter_missile, transform.position, 0.5f);
	}

	public void FighterDeploy(){
		AudioSource.PlayClipAtPoint(fighter_deploy, transform.position, 0.5f);
	}

	public void MakeBlastSound()
	{
		MakeSound(blast);
	}

	public void MakeBlastSound2()
	{
		MakeSound(blast2);
	}

	public void MakeExplosionSound()
	{
		AudioSource.PlayClipAtPoint(explosion, transform.position, 0.7f);
	}

	/// <summary>
	/// Uses the same clip as MakeExplosionSound and differs only in volume, 0.4 against 0.7.
	/// </summary>
	public void MakeSmallExplosionSound()
	{
		AudioSource.PlayClipAtPoint(explosion, transform.position, 0.4f);
	}

	public void MakeHitSound()
	{
		MakeSound(hitSound);
	}

	public void MakeAsteroidSound()
	{
		MakeSound(asteroid);
	}

	public void ShipDestroyed()
	{
		MakeSound(shipDestroyed);
	}
	
	private void MakeSound(AudioClip originalClip)
	{
		AudioSource.PlayClipAtPoint(originalClip, transform.position);
	}	
}

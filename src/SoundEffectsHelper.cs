/*
 * A scene-wide sound player reached through the static Instance: each public Make method plays its
 * assigned clip at the helper's position through PlayClipAtPoint.
 */
using UnityEngine;
 
public class SoundEffectsHelper : MonoBehaviour
{
    /// <summary>
    /// Singleton
    /// </summary>
    public static SoundEffectsHelper Instance;
 
    public AudioClip hitSound;
	public AudioClip throwSound;
	public AudioClip buySound;
	public AudioClip tingSound;
	public AudioClip woodSound;
 
 
    void Awake()
    {
        // Register the singleton
        if (Instance != null)
        {
            Debug.LogError("Multiple instances of SoundEffectsHelper!");
        }
 
        // A second instance logs an error but still takes over Instance, so the last one to wake
        // wins.
        Instance = this;
    }
 
    public void MakeHitSound()
    {
        MakeSound(hitSound);
    }
	
	public void MakeThrowSound()
    {
        MakeSound(throwSound);
    }
	
	public void MakeBuySound()
    {
        MakeSound(buySound);
    }
 	
 	public void MakeTingSound()
    {
        MakeSound(tingSound);
    }
	
	public void MakeWoodSound()
    {
        MakeSound(woodSound);
    }
 
    private void MakeSound(AudioClip originalClip)
    {
        AudioSource.PlayClipAtPoint(originalClip, transform.position);
    }
}

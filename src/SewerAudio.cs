/*
 * Plays a sewer's sounds. SetIdleSound loops the idle clip on primarySource, PlayAttackSound plays
 * the attack clip once on secondarySource, and StopSound stops both.
 */
using UnityEngine;

public class SewerAudio : MonoBehaviour
{

	public AudioClip sewerIdle;
	public AudioClip sewerAttack;

	public AudioSource primarySource;
	public AudioSource secondarySource;

	[Range(0f, 4f)] public float idlePitch = 1.0f;
	[Range(0f, 1f)] public float idleVolume = 1.0f;
	[Range(0f, 4f)] public float attackPitch = 1.0f;
	[Range(0f, 1f)] public float attackVolume = 1.0f;

	void Start()
	{
		// Replaces the inspector-assigned sources with the AudioSource on this GameObject for both
		// fields, then turns looping off.
		primarySource = GetComponent<AudioSource>();
		secondarySource = GetComponent<AudioSource>();

		primarySource.loop = false;
		secondarySource.loop = false;
	}

	public void SetIdleSound()
	{
		primarySource.loop = true;
		primarySource.clip = sewerIdle;
		primarySource.pitch = idlePitch;
		primarySource.volume = idleVolume;
		primarySource.Play();
	}

	public void PlayAttackSound()
	{
		secondarySource.loop = false;
		secondarySource.clip = sewerIdle;
		secondarySource.pitch = attackPitch;
		secondarySource.volume = attackVolume;
		// PlayOneShot plays sewerAttack with this source's pitch, scaled by its volume.
		secondarySource.PlayOneShot(sewerAttack);

	}
	
	public void StopSound()
	{
		primarySource.Stop();
		secondarySource.Stop();
	}
	
}

/*
 * Sets up the engine's sounds and flame particle emitters at start and keeps the three engine
 * sounds at the global volume each frame. Start needs at least three AudioSource components and
 * four children named Core Flame, Flickering Flare, Outer Glow and Smoke, each with a
 * ParticleEmitter, and it disables all four emitters.
 */
using System;
using UnityEngine;

[Serializable]
public class jet_engine : MonoBehaviour
{
	public UnityEngine.GameObject AirPlane;
	public float Throttle;
	public float Thrust;
	public float MaxThrust = 100F;
	public float EngineDelay = 3F;

	int mCurrentThrustInPercent;
	int mPrevThrustInPercent;
	UnityEngine.AudioSource mEngineSound;
	UnityEngine.AudioSource mEngineStart;
	UnityEngine.AudioSource mEngineShutDown;
	UnityEngine.ParticleEmitter mCoreFlame;
	UnityEngine.ParticleEmitter mFlickering;
	UnityEngine.ParticleEmitter mOuterGlow;
	UnityEngine.ParticleEmitter mSmoke;

	public virtual void Start()
	{
		// Roles follow component order: index 0 is the engine loop, 1 the shut-down sound and 2
		// the start sound.
		UnityEngine.AudioSource[] sources = this.GetComponents(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource[];
		mEngineSound = sources[0];
		mEngineShutDown = sources[1];
		mEngineStart = sources[2];
		mCoreFlame = (UnityEngine.ParticleEmitter)this.transform.Find("Core Flame").gameObject.GetComponent(typeof(UnityEngine.ParticleEmitter));
		mFlickering = (UnityEngine.ParticleEmitter)this.transform.Find("Flickering Flare").gameObject.GetComponent(typeof(UnityEngine.ParticleEmitter));
		mOuterGlow = (UnityEngine.ParticleEmitter)this.transform.Find("Outer Glow").gameObject.GetComponent(typeof(UnityEngine.ParticleEmitter));
		mSmoke = (UnityEngine.ParticleEmitter)this.transform.Find("Smoke").gameObject.GetComponent(typeof(UnityEngine.ParticleEmitter));
		mCoreFlame.enabled = false;
		mFlickering.enabled = false;
		mOuterGlow.enabled = false;
		mSmoke.enabled = false;
		mEngineStart.Play();
		// The start sound plays at once, while the loop is given a delay argument.
		mEngineSound.Play(((ulong)132300));
	}

	public virtual void Update()
	{
		mEngineSound.volume = global.g_SoundVolume;
		mEngineStart.volume = global.g_SoundVolume;
		mEngineShutDown.volume = global.g_SoundVolume;
	}

	public virtual void Main()
	{
	}
}

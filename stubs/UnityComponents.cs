// Stand-in for the Unity engine's built-in components. Physics is not simulated: a Rigidbody
// keeps its velocity and adds up the forces and torques it is given; wheel contact and collisions
// come from the host. Animation states and the playing sounds advance each frame; rendering,
// lights, cameras and particles keep their state only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints { FreezeRotation = 112 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		// World-space totals of every force and torque given, for the host and the tests to read.
		public Vector3 totalForce, totalTorque;

		public void AddForce(Vector3 force) => totalForce += force;
		public void AddRelativeForce(float x, float y, float z) => AddForce(transform.TransformDirection(new Vector3(x, y, z)));
		public void AddRelativeTorque(float x, float y, float z) => totalTorque += transform.TransformDirection(new Vector3(x, y, z));
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
			totalTorque += Vector3.Cross(position - transform.position, force);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class WheelCollider : Collider
	{
		bool touching;
		// The host sets the contact; a disabled wheel is never grounded.
		public bool isGrounded { get => enabled && touching; set => touching = value; }
		public float brakeTorque, steerAngle;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
		public GameObject gameObject => contacts[0].otherCollider.gameObject;
	}

	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationState
	{
		public string name;
		public float time, speed = 1, length = 1;
		public bool enabled;
		public WrapMode wrapMode;
		public int layer;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		public IEnumerable<AnimationState> States => states.Values;

		public AnimationState this[string clip]
		{
			get
			{
				if (!states.TryGetValue(clip, out var s)) states[clip] = s = new AnimationState { name = clip, wrapMode = wrapMode };
				return s;
			}
		}

		// Play and CrossFade stop the other states of the same layer; Blend leaves them.
		public bool Play(string clip)
		{
			var s = this[clip];
			foreach (var other in states.Values.Where(o => o.layer == s.layer)) other.enabled = false;
			return s.enabled = true;
		}
		public void CrossFade(string clip) => Play(clip);
		public void Blend(string clip) => this[clip].enabled = true;

		// An enabled state moves by speed x deltaTime; a Loop state wraps, any other stops past
		// either end and rewinds.
		internal void Advance(float dt)
		{
			foreach (var s in states.Values.Where(s => s.enabled))
			{
				s.time += s.speed * dt;
				if (s.speed == 0 || s.time >= 0 && s.time <= s.length) continue;
				if (s.wrapMode == WrapMode.Loop) s.time = Mathf.Repeat(s.time, s.length);
				else { s.enabled = false; s.time = 0; }
			}
		}
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		float level = 1, played;
		public float pitch = 1, delay;
		public bool mute, isPlaying, loop;
		public AudioClip clip = new AudioClip();
		public float volume { get => level; set => level = Mathf.Clamp01(value); }
		public void Play() => PlayDelayed(0);
		public void Play(ulong delaySamples) => PlayDelayed(delaySamples / 44100f);
		public void PlayDelayed(float seconds) { isPlaying = true; delay = seconds; played = 0; }
		public void Stop() => isPlaying = false;

		// A source that does not loop stops once its delay and its clip have played; a paused
		// listener holds playback.
		internal void Advance(float dt)
		{
			if (isPlaying && !loop && !AudioListener.pause && (played += dt) >= delay + clip.length) isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string property, Color value) => colors[property] = value;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		public Material material { get => sharedMaterial; set => sharedMaterial = value; }
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class LensFlare : Behaviour { }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
	}

	public class ParticleEmitter : Component
	{
		public bool enabled = true;
		public float minEmission, maxEmission;
	}

	public enum FogMode { Linear = 1, Exponential = 2 }

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor, ambientLight;
		public static float fogDensity;
		public static FogMode fogMode = FogMode.Linear;
	}

	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture { }

	public static class Screen
	{
		public static int width = 1280;
	}

	public class AsyncOperation { }
}

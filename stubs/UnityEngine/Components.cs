// Stand-in for the Unity engine: assets (Texture, Sprite, AudioClip) and plain components (audio, camera, animator, canvas, particles, renderer).
using System;

namespace UnityEngine;

public class Texture : Object
{
	internal int w = 2, h = 2;
	public virtual int width => w;
	public virtual int height => h;
}

public class Texture2D : Texture
{
	public Texture2D(int width, int height) { w = width; h = height; }
}

public class Sprite : Object
{
	public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture?.name };
}

public class AudioClip : Object
{
	public float length { get; } = 1f;   // seconds
}

public class AudioSource : Behaviour
{
	[SerializeField] AudioClip m_Clip;
	[SerializeField] float m_Volume = 1f;
	[SerializeField] bool m_Loop, m_PlayOnAwake = true;
	bool playing;
	float remaining;

	public AudioClip clip { get => m_Clip; set => m_Clip = value; }
	public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
	public bool loop { get => m_Loop; set => m_Loop = value; }
	public bool playOnAwake { get => m_PlayOnAwake; set => m_PlayOnAwake = value; }
	public bool isPlaying => playing;

	public void Play()
	{
		if ((object)m_Clip == null) return;
		if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
		Console.WriteLine("[audio] " + m_Clip.name);
		playing = true;
		remaining = m_Clip.length;
		if (!Engine.audio.Contains(this)) Engine.audio.Add(this);
	}
	public void Stop() { playing = false; Engine.audio.Remove(this); }

	// One frame later; false once a non-looping clip has ended.
	internal bool Advance(float dt)
	{
		if (playing && !destroyed && (m_Loop || (remaining -= dt) > 1e-5f)) return true;
		playing = false;
		return false;
	}

	void OnEnable() { if (m_PlayOnAwake) Play(); }
	void OnDisable() => Stop();
}

public class AudioListener : Behaviour { }

public class Camera : Behaviour
{
	[SerializeField] float m_Depth;
	public float depth { get => m_Depth; set => m_Depth = value; }
}

public class Animator : Behaviour { }

public sealed class Canvas : Behaviour { }   // the start's UI roots carry one: the screen shows only what lies under an active Canvas

public class ParticleSystem : Component
{
	public void Play() { }
}

public class SpriteRenderer : Component
{
	[SerializeField] Color m_Color = Color.white;
	public Color color { get => m_Color; set => m_Color = value; }
}

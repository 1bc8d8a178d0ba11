// Stand-in for the Unity engine's plain parts: cameras, lights, textures, materials, the skybox,
// audio, animation, gizmos and RectTransform. They render and play nothing; sounds, animations, and
// the lines and spheres gizmos draw, go to Engine.Report.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
	}

	public class Light : Behaviour
	{
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Engine.Report.Add("sound " + gameObject.name + " plays");
		}

		public void Stop()
		{
			if (isPlaying)
				Engine.Report.Add("sound " + gameObject.name + " stops");
			isPlaying = false;
		}
	}

	public class Animation : Behaviour
	{
		string clip;
		public void Play(string animation) { CrossFade(animation); }
		public bool IsPlaying(string name) { return clip == name; }

		public void CrossFade(string animation)
		{
			clip = animation;
			Engine.Report.Add("animation " + gameObject.name + ": " + animation);
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { Engine.Report.Add("gizmo line " + from + " to " + to); }
		public static void DrawWireSphere(Vector3 center, float radius) { Engine.Report.Add("gizmo sphere " + center + " r " + radius); }
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
		public Rect rect { get { return new Rect(sizeDelta.x, sizeDelta.y); } }
	}
}

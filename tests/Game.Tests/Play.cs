using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A player's session on the example's scenes.
static class Play
{
	// A new launch in a scene, with nothing saved. The music that an earlier launch kept goes,
	// and its "already kept" flag is down again, as at a new start of the process.
	public static void Start(string scene)
	{
		PlayerPrefs.DeleteAll();
		if (GameObject.FindGameObjectWithTag("Game Music") is GameObject music)
		{
			UnityEngine.Object.Destroy(music);
		}
		typeof(MusicController).GetField("AudioBegin", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Time.timeScale = 1;
		Scenes.Load(scene);
		Frames(1);
	}

	// Scene2 past the tutorial.
	public static void Battle()
	{
		Start("Scene2");
		Do("press FirstPlayManager GameStart");
	}

	public static void Do(params string[] lines)
	{
		foreach (var line in lines)
		{
			Commands.Run(line);
		}
	}

	// What the lines write out.
	public static string Said(params string[] lines)
	{
		var was = System.Console.Out;
		var said = new StringWriter();
		System.Console.SetOut(said);
		Do(lines);
		System.Console.SetOut(was);
		return said.ToString();
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(Commands.FrameLength);
		}
	}

	// Inactive objects too.
	public static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);
	public static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();
	public static int Count(string name) => Engine.Objects.Count(o => o.name == name);
	public static GameObject Spawn(string prefab, float x, float z) => GameObject.Instantiate(Obj(prefab), new Vector3(x, 0.5f, z), Quaternion.identity);
}

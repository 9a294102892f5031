using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean engine with the host's build list, its prints captured.</summary>
public abstract class SceneTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Engine.Reset();
		Engine.buildList = Scenes.BuildList();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	/// <summary>The object of that name, active or not.</summary>
	protected static GameObject Obj(string name)
	{
		return Engine.Objects.First(g => g.name == name);
	}

	protected static T Get<T>(string name)
	{
		return Obj(name).GetComponent<T>();
	}

	protected int Count(string text)
	{
		return output.ToString().Split('\n').Count(l => l.Contains(text));
	}
}

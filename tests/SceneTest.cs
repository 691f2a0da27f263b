using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads scenes through the host's own scene code, with a fresh preferences file, Android as the
/// platform, a fixed seed and the console captured, as the engine stand-in holds one scene at a time.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected SceneTest()
	{
		Console.SetOut(output);
		PlayerPrefs.path = prefsFile;
		Application.platform = RuntimePlatform.Android;
		Time.timeScale = 1;
		Commands.Release();
		UnityEngine.Random.seed = 7;
		Scenes.Register();
	}

	/// <summary>Loads Main and waits out the hard render, so the main menu shows.</summary>
	protected void LoadMain()
	{
		Engine.LoadLevel("Main");
		Commands.Wait(3.1f);
	}

	/// <summary>Loads Main and presses Play.</summary>
	protected void StartRound()
	{
		LoadMain();
		Click("Play");
		Commands.Wait(0.1f);
	}

	protected void Click(string button)
	{
		Assert.Null(Commands.Click(button));
	}

	/// <summary>What the stand-ins printed since the last call.</summary>
	protected string Printed()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
	}
}

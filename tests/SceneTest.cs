using System;
using System.Collections.Generic;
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

	/// <summary>Walks the hero onto the candy and waits for the point it scores.</summary>
	protected static void EatTheCandy()
	{
		Vector3 candy = GameCore.Candy.transform.position;
		Commands.Touch(candy.x, candy.y);
		Assert.True(WaitUntil(() => GameCore.Game.Score == 1, 4));
	}

	/// <summary>Runs frames until the condition holds; false if it never did within the time.</summary>
	protected static bool WaitUntil(Func<bool> condition, float seconds)
	{
		for (float waited = 0; waited < seconds; waited += Engine.FrameTime)
		{
			if (condition())
			{
				return true;
			}
			Commands.Wait(Engine.FrameTime);
		}
		return condition();
	}

	/// <summary>The summoned enemies' views.</summary>
	protected static List<MonoBehaviour> Summoned()
	{
		return Commands.SummonedEnemies();
	}

	/// <summary>Summons one enemy of the type and returns its view.</summary>
	protected static T Summon<T>(EnemyType type) where T : MonoBehaviour
	{
		List<MonoBehaviour> before = Summoned();
		EnemySummoner.SummonEnemy(type);
		foreach (MonoBehaviour view in Summoned())
		{
			if (!before.Contains(view))
			{
				return (T)view;
			}
		}
		return null;
	}

	protected static HeroView Hero
	{
		get { return GameCore.Hero; }
	}

	protected void Click(string button)
	{
		Assert.Null(Commands.Click(button));
	}

	/// <summary>What the stand-ins printed since the last call.</summary>
	protected string Printed()
	{
		string text = output.ToString();
		everything += text;
		output.GetStringBuilder().Clear();
		return text;
	}

	string everything = "";

	/// <summary>A script's exception, logged by the engine stand-in as Unity does, fails the test.</summary>
	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
		Assert.DoesNotContain("Exception", everything + Printed());
	}
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the host in example/ does: its scene builders, its commands, its frames.
/// Each test opens its scene afresh and reads what the device printed.
/// </summary>
public abstract class Play {

	StringWriter printed = new StringWriter();

	protected Play () {
		Console.SetOut(printed);
		Host.Register();
		androidBackButton.freeVersion = true;
		androidBackButton.postedOnFb = false;
		InitializeFirstScene.adRequestSent = false;
		InitializeFirstScene.forAdCount = 0;
		Puzzle.forAdCount = 0;
		GoogleMobileAdsScript.calls.Clear();
	}

	protected void Run (params string[] commands) {
		foreach (string command in commands) Host.Command(command);
	}

	/// <summary>What was printed since the last call.</summary>
	protected string Printed () {
		string text = printed.ToString();
		printed.GetStringBuilder().Clear();
		return text;
	}

	protected static T Get<T> (string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string SpriteOf (string name) {
		return Get<SpriteRenderer>(name).sprite.name;
	}
}

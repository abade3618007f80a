using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine and the game's statics as at a first launch, and ends
/// with no exception thrown inside a frame.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

	static GameTest()
	{
		foreach (Type type in typeof(MenuManager).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters) continue;
			RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral) firstValues[field] = field.GetValue(null);
		}
	}

	/// <summary>Statics back to their first values; the game's static lists all start empty.</summary>
	protected GameTest()
	{
		StandIn.Reset();
		foreach (KeyValuePair<FieldInfo, object> first in firstValues)
		{
			if (first.Value is IList list && !(list is Array)) list.Clear();
			if (!first.Key.IsInitOnly) first.Key.SetValue(null, first.Value is Array array ? array.Clone() : first.Value);
		}
	}

	public void Dispose() { Assert.Empty(StandIn.Errors); }

	/// <summary>The main scene as the host loads it, with a first frame run.</summary>
	protected static void LoadMainScene(string playerName = "Bob")
	{
		if (playerName != null) PlayerPrefs.SetString("playerName", playerName);
		StandIn.SceneLoaders["MainMenuScene"] = MainScene.Build;
		MainScene.Build();
		StandIn.Frame();
	}

	protected static T Live<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	/// <summary>Clicks, runs a frame, and returns the screen the click opened.</summary>
	protected static T Open<T>(Action click) where T : UnityEngine.Object
	{
		click();
		StandIn.Frame();
		T opened = Live<T>();
		Assert.NotNull(opened);
		return opened;
	}
}

using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays from the Welcome scene, laid out by the example host, with the host's commands.
/// </summary>
public abstract class Play : IDisposable
{
	protected Play()
	{
		Scenes.Register();
		Host.Reset(1);
		MyDefine.volumn = 1;
		MyDefine.isStoped = MyDefine.isBack = MyDefine.isBackToWelcome = MyDefine.menuPanelIsMoving = MyDefine.sceneMusicOn = false;
		MyDefine.panelID = MyDefine.nowLevel = 0;
		MyDefine.mapID = 1;
		Host.Load("Welcome");
		Host.Step();
	}

	public void Dispose()
	{
		Assert.Empty(Host.errors);
	}

	protected static string Run(params string[] lines)
	{
		string said = "";
		foreach (string line in lines) said += Game.Run(line);
		return said;
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static UISprite Child(string name, string child)
	{
		return Find(name).transform.FindChild(child).GetComponent<UISprite>();
	}

	protected static int Count(string report)
	{
		return Host.reports.FindAll(r => r == report).Count;
	}

	/// <summary>From Welcome into a map scene, with the map picked on the map panel.</summary>
	protected static void EnterMap(int map)
	{
		Run("click BPlay", "wait 0.5", "click BMap" + map, "wait 0.1", "click BPlay", "wait 0.1");
	}
}

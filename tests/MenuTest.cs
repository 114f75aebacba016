using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the state that the menu keeps in statics, captures what the stand-ins log, and drives the
/// menu through the host: its scene, its taps and its frame step.
/// </summary>
public abstract class MenuTest : IDisposable
{
	private TextWriter console = Console.Out;
	private StringWriter log = new StringWriter();
	
	protected Host host;
	
	protected MenuTest()
	{
		PlayerPrefs.DeleteAll();
		foreach(FieldInfo field in typeof(PlayerData).GetFields().Concat(typeof(GameData).GetFields()))
		{
			field.SetValue(null, 0);
		}
		Console.SetOut(log);
	}
	
	protected void Open(int coins = 0, int gems = 0)
	{
		GameData.CoinsToSpend = coins;
		GameData.GemsToSpend = gems;
		host = new Host();
		host.Frame();
	}
	
	// Taps each item in turn, one frame after each, as the host's input lines do.
	protected void Tap(params string[] names)
	{
		foreach(string name in names)
		{
			host.Tap(name);
			host.Frame();
		}
	}
	
	protected string Screen
	{
		get { return host.Screen(); }
	}
	
	protected string Log
	{
		get { return log.ToString(); }
	}
	
	protected GameObject Preview
	{
		get { return host.Preview; }
	}
	
	public void Dispose()
	{
		Console.SetOut(console);
	}
}

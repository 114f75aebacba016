// The start: a console host that does Unity's part for the character select menu and no more. It builds
// the scene in code, calls Awake and Start by name, opens the menu through the menu manager, then taps
// the UI items named on standard input, running one frame after each line and printing the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	public GameObject Scene = new GameObject("Scene");
	public MenuCharacterSelect Menu;
	
	// Arguments: the coins and the gems that the player brings into the menu.
	public static void Main(string[] args)
	{
		// A missing argument leaves 0; a non-numeric one makes int.Parse throw before any scene is
		// built.
		GameData.CoinsToSpend = args.Length > 0 ? int.Parse(args[0]) : 0;
		GameData.GemsToSpend = args.Length > 1 ? int.Parse(args[1]) : 0;
		
		Host host = new Host();
		host.Frame();
		Console.WriteLine(host.Screen());
		
		string line;
		while((line = Console.ReadLine()) != null)
		{
			// A blank line taps nothing but still runs a frame and reprints the screen.
			if(line.Trim() != "")
			{
				host.Tap(line.Trim());
			}
			host.Frame();
			Console.WriteLine(host.Screen());
		}
	}
	
	// Builds the scene, starts its behaviours and opens the menu.
	public Host()
	{
		// The panel starts hidden so only the menu manager's push shows it, and Screen reports the
		// menu closed while the panel stays inactive.
		Menu = Make("Menu", Scene).AddComponent<MenuCharacterSelect>();
		Menu.Panel = Make("Panel", Menu.gameObject);
		Menu.Panel.SetActive(false);
		
		// Every public GameObject field except the inherited Panel becomes a child of the panel
		// named after the field, and every Component field gets an object carrying that component,
		// so tapped names such as EquipButton are field names; the rows below need
		// CharacterScroll, BikeScroll and the scroll areas from this loop.
		foreach(FieldInfo field in typeof(MenuCharacterSelect).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if(field.FieldType == typeof(GameObject) && field.Name != "Panel")
			{
				field.SetValue(Menu, Make(field.Name, Menu.Panel));
			}
			else if(field.FieldType.IsSubclassOf(typeof(Component)))
			{
				GameObject parent = field.FieldType == typeof(BMXCharaceBikeManager) ? Scene : Menu.Panel;
				field.SetValue(Menu, Make(field.Name, parent).AddComponent(field.FieldType));
			}
		}
		
		Menu.ScrollAreaBike.ContentLength = Menu.ScrollAreaCharacter.ContentLength = 2f;
		Menu.ScrollAreaBike.VisibleAreaLength = Menu.ScrollAreaCharacter.VisibleAreaLength = 1f;
		
		Menu.CharacterDataArray = Enum.GetValues<BMXCharacterBikeIds.Characters>().Select(id =>
		{
			GameObject button = Make(id.ToString(), Menu.CharacterScroll);
			// Initializers run in written order, so the button's children are Sprite, GreenTick,
			// GreyTick, and Screen reads child 1 as the equipped mark.
			return new MenuCharacterSelect.CharacterSelectCharacterData
			{
				CharacterId = id,
				CharacterButton = button.AddComponent<tk2dUIItem>(),
				CharacterSprite = Make("Sprite", button).AddComponent<tk2dSprite>(),
				GreenTick = Make("GreenTick", button).AddComponent<tk2dSprite>(),
				GreyTick = Make("GreyTick", button).AddComponent<tk2dSprite>()
			};
		}).ToArray();
		
		Menu.BikeDataArray = Enum.GetValues<BMXCharacterBikeIds.Bikes>().Select(id =>
		{
			GameObject button = Make(id.ToString(), Menu.BikeScroll);
			return new MenuCharacterSelect.CharacterSelectBikeData
			{
				BikeId = id,
				BikeButton = button.AddComponent<tk2dUIItem>(),
				BikeSprite = Make("Sprite", button).AddComponent<tk2dSprite>(),
				GreenTick = Make("GreenTick", button).AddComponent<tk2dSprite>(),
				GreyTick = Make("GreyTick", button).AddComponent<tk2dSprite>()
			};
		}).ToArray();
		
		Menu.Outfits = new[] { "Outfit1", "Outfit2" }.Select(name => Make(name, Menu.Panel).AddComponent<tk2dUIToggleButton>()).ToArray();
		// Each toggle's padlock is its child 0, which Screen reads as the locked mark.
		Menu.OutfitsPadlocks = Menu.Outfits.Select(outfit => Make("Padlock", outfit.gameObject)).ToArray();
		Menu.OutfitsPadlocks[0].SetActive(false);
		
		Make("Audio", Scene).AddComponent<AudioSource>().gameObject.AddComponent<AudioManager>();
		GameAudioController sounds = Make("GameAudio", Scene).AddComponent<GameAudioController>();
		// Named clips let the AudioSource stub's log say which sound played.
		sounds.MenuBongoTry = new AudioClip { name = "MenuBongoTry" };
		sounds.MenuBack = new AudioClip { name = "MenuBack" };
		Make("MenuManager", Scene).AddComponent<NMenuManager>();
		
		// AddComponent here runs no Awake, so every Awake runs first, then every Start, then the
		// push, which needs NMenuManager.Manager set by its Awake.
		Call("Awake");
		Call("Start");
		NMenuManager.Manager.PushMenu(Menu);
	}
	
	// One frame: Update on each behaviour.
	public void Frame()
	{
		Call("Update");
	}
	
	// Taps the UI item of that name; "escape" is the device's back key.
	public void Tap(string name)
	{
		if(name == "escape")
		{
			Menu.OnBackButtonPressed();
			return;
		}
		
		// All ignores active state, so a hidden item can still be tapped; with duplicate names the
		// first in depth-first order wins, and Sprite and tick children never match because they
		// carry no UI component.
		GameObject item = All(Scene).FirstOrDefault(o => o.name == name && (o.GetComponent<tk2dUIItem>() != null || o.GetComponent<tk2dUIToggleButton>() != null));
		if(item == null)
		{
			Console.WriteLine("No UI item named " + name);
		}
		else if(item.GetComponent<tk2dUIItem>() != null)
		{
			item.GetComponent<tk2dUIItem>().Tap();
		}
		else
		{
			item.GetComponent<tk2dUIToggleButton>().Tap();
		}
	}
	
	// The model shown in the menu, or null.
	public GameObject Preview
	{
		// The placeholder models from the Resources stub carry an Animation, so this finds the
		// first one parented under the panel.
		get { return All(Menu.Panel).FirstOrDefault(o => o.animation != null); }
	}
	
	public string Screen()
	{
		if(!Menu.IsPanelShowing())
		{
			return "[menu closed]";
		}
		
		// Equipped wins over Equip, which wins over the price; the currency word follows whichever
		// price icon is active.
		string action = Menu.EquippedObject.activeSelf ? "Equipped"
			: Menu.EquipObject.activeSelf ? Menu.EquipText.text
			: Menu.PriceOrEquipped.text + (Menu.PriceCoin.activeSelf ? " coins" : " gems");
		
		IEnumerable<string> outfits = Menu.Outfits.Where(o => o.gameObject.activeSelf).Select(o => o.gameObject.name + (o.IsOn ? " on" : " off") + (o.transform.GetChild(0).gameObject.activeSelf ? " locked" : ""));
		
		// One entry for each GreyTick whose button is shown all the way to the root: an active
		// GreyTick adds owned and an active child 1, the GreenTick, adds equipped, as in Bubbles
		// owned equipped.
		IEnumerable<string> ticks = All(Scene).Where(o => o.name == "GreyTick" && Shown(o.transform.parent.gameObject)).Select(o => o.transform.parent.gameObject.name
			+ (o.activeSelf ? " owned" : "")
			+ (o.transform.parent.GetChild(1).gameObject.activeSelf ? " equipped" : ""));
		
		GameObject preview = Preview;
		string model = preview == null ? "none" : preview.name + (Menu.BikeScroll.activeSelf
			? " turned to " + preview.transform.localRotation.eulerAngles.y
			: " playing " + preview.animation.lastPlayed);
		
		return "== " + Menu.MenuTitle.text + " ==\n"
			+ Menu.SelectedName.text + ": " + action + "\n"
			+ "Coins " + Menu.CoinsText.text + ", gems " + Menu.GemsText.text + "\n"
			+ "Outfits: " + string.Join(", ", outfits) + "\n"
			+ "Items: " + string.Join(", ", ticks) + "\n"
			+ "Preview: " + model;
	}
	
	private static GameObject Make(string name, GameObject parent)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent.transform;
		return made;
	}
	
	private static bool Shown(GameObject o)
	{
		return o.activeSelf && (o.transform.parent == null || Shown(o.transform.parent.gameObject));
	}
	
	private static IEnumerable<GameObject> All(GameObject root)
	{
		return new[] { root }.Concat(root.transform.Cast<Transform>().SelectMany(child => All(child.gameObject)));
	}
	
	private void Call(string method)
	{
		// All enumerates the live child lists lazily, so the snapshot stops a behaviour that
		// re-parents objects from changing a list mid-loop, which List would reject by throwing.
		foreach(GameObject o in All(Scene).ToList())
		{
			// Only the first MonoBehaviour on each object is reached, so each behaviour needs its
			// own object; private methods such as these Awake methods are found too.
			MonoBehaviour behaviour = o.GetComponent<MonoBehaviour>();
			MethodInfo found = behaviour == null ? null : behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(found != null)
			{
				found.Invoke(behaviour, null);
			}
		}
	}
}

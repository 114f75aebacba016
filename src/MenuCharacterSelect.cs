/*
 * Runs a menu where the player previews characters and bikes, picks character costumes, and buys
 * or equips them with coins or gems. The nested serializable entry classes wire each list button
 * back to the static menuCharacterSelect, which rebuilds a single preview model through
 * MakeCharacter or MakeBike. Those methods record the previewed id and costume in the prev*
 * fields, and EquipOnPress later reads them to write PlayerData and GameData and to deduct
 * currency. Start must run before any button press, because it sets the static reference and every
 * handler. Show seeds the prev* fields from the saved selection only when the panel was inactive.
 * Prices carry their currency in their sign: zero or more is coins, and a negative price costs its
 * absolute value in gems.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MenuCharacterSelect : IMenu
{
	public static MenuCharacterSelect Instance;
	/// <summary>
	/// Assigned in Start together with Instance, and the nested entry classes call back into the
	/// menu through this reference.
	/// </summary>
	public static MenuCharacterSelect menuCharacterSelect;
	
	public GameObject BubblesTokenSprite;
	public GameObject BubblesBikeTokenSprite;
	public GameObject EricaTokenSprite;
	public GameObject EricaBikeTokenSprite;
	public GameObject CoreyTokenSprite;
	public GameObject CoreyBikeTokenSprite;
	public GameObject MysteryCardIconSprite;
	
	/// <summary>
	/// One character button in the list, filled in the inspector. It is a plain class, not a
	/// component, so the menu's Start must call its Start.
	/// </summary>
	[System.Serializable]
	public class CharacterSelectCharacterData
	{
		public tk2dSprite CharacterSprite;
		public tk2dSprite GreenTick;
		public tk2dSprite GreyTick;
		
		public BMXCharacterBikeIds.Characters CharacterId;
		
		public tk2dUIItem CharacterButton;
		
		/// <summary>
		/// Read once in Start from the manager, and outfit toggles at or beyond this index are
		/// hidden for this character.
		/// </summary>
		private int costumeCount;
		
		public void Start()
		{
			CharacterButton.OnClick+=CharacterButtonOnPress;
			// Needs BMXCharaceBikeManager.Instance to exist by the time the menu's Start runs.
			costumeCount = BMXCharaceBikeManager.Instance.GetCharacterCostumeCount((int)CharacterId);
		}
		
		/// <summary>
		/// Previews costume 0 of this character, then resets the outfit toggles to match. The
		/// nested class may call the menu's private MakeCharacter.
		/// </summary>
		public void CharacterButtonOnPress()
		{
			MenuCharacterSelect.menuCharacterSelect.MakeCharacter((int)CharacterId, 0);
			SetCostumes();
		}
		
		/// <summary>
		/// The grey tick shows ownership of the base costume (index 0) only.
		/// </summary>
		public void CheckIfCharacterOwned()
		{
			if(CharacterData.GetDataForID((int)CharacterId).IsUnlocked(0))
			{
				GreyTick.gameObject.SetActive(true);
			}
			else
			{
				GreyTick.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// The menu calls this on every entry with the same id, so only entries whose CharacterId
		/// matches keep the green tick on.
		/// </summary>
		public void SetGreenTick(int id)
		{
			if(id == (int)CharacterId)
			{
				GreenTick.gameObject.SetActive(true);
			}
			else
			{
				GreenTick.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Shows the first costumeCount toggles and hides the rest, refreshes padlocks, then turns
		/// on toggle 0. For example, with three toggles and costumeCount 2, toggles 0 and 1 show
		/// and toggle 2 hides.
		/// </summary>
		public void SetCostumes()
		{
			for(int i = 0; i < menuCharacterSelect.Outfits.Length; i++)
			{
				menuCharacterSelect.Outfits[i].SetOn(false);
				
				if(i < costumeCount)
				{
					menuCharacterSelect.Outfits[i].gameObject.SetActive(true);
				}
				else
				{
					menuCharacterSelect.Outfits[i].gameObject.SetActive(false);
				}
			}
			
			SetPadlock((int)CharacterId);
			
			// Toggle 0 matches costume 0, which CharacterButtonOnPress has just previewed.
			menuCharacterSelect.Outfits[0].SetOn(true);
		}
		
		/// <summary>
		/// Only the entry for the saved character acts, so the menu can call this on every entry
		/// and the toggles are set just once. PlayerData.CharacterCostumeSelected must be a valid
		/// index into Outfits.
		/// </summary>
		public void InitCostume()
		{
			if(PlayerData.CharacterSelected == (int)CharacterId)
			{
				for(int i = 0; i < menuCharacterSelect.Outfits.Length; i++)
				{
					menuCharacterSelect.Outfits[i].SetOn(false);
					
					if(i < costumeCount)
					{
						menuCharacterSelect.Outfits[i].gameObject.SetActive(true);
					}
					else
					{
						menuCharacterSelect.Outfits[i].gameObject.SetActive(false);
					}
				}
				
				SetPadlock((int)CharacterId);
				
				menuCharacterSelect.Outfits[PlayerData.CharacterCostumeSelected].SetOn(true);
			}
		}
		
		/// <summary>
		/// Ignores ids for other characters, so the menu can broadcast it to all entries. Costume 0
		/// is skipped and never gets a padlock, and OutfitsPadlocks needs at least as many items as
		/// Outfits.
		/// </summary>
		public void SetPadlock(int charId)
		{	
			if(charId == (int)CharacterId)
			{
				for(int i = 1; i < menuCharacterSelect.Outfits.Length; i++)
				{
					if(CharacterData.GetDataForID((int)CharacterId).IsUnlocked(i))
					{
						menuCharacterSelect.OutfitsPadlocks[i].SetActive(false);
					}
					else
					{
						menuCharacterSelect.OutfitsPadlocks[i].SetActive(true);
					}
				}
			}
		}
	}
	
	public CharacterSelectCharacterData[] CharacterDataArray;
	
	/// <summary>
	/// One bike button, built like the character entry but checking ownership through WingsData.
	/// Pressing it hides every outfit toggle, since bikes show no costumes here.
	/// </summary>
	[System.Serializable]
	public class CharacterSelectBikeData
	{
		public tk2dSprite BikeSprite;
		public tk2dSprite GreenTick;
		public tk2dSprite GreyTick;
		
		public BMXCharacterBikeIds.Bikes BikeId;
		
		public tk2dUIItem BikeButton;
		
		public void Start()
		{
			BikeButton.OnClick+=BikeButtonOnPress;
		}
		
		public void BikeButtonOnPress()
		{
			MenuCharacterSelect.menuCharacterSelect.MakeBike((int)BikeId, 0);
			SetCostumes();
		}
		
		/// <summary>
		/// A bike counts as owned when WingsData reports it unlocked, with no costume index
		/// involved.
		/// </summary>
		public void CheckIfBikeOwned()
		{
			if(WingsData.GetDataForID((int)BikeId).IsUnlocked)
			{
				GreyTick.gameObject.SetActive(true);
			}
			else
			{
				GreyTick.gameObject.SetActive(false);
			}
		}
		
		public void SetGreenTick(int id)
		{
			if(id == (int)BikeId)
			{
				GreenTick.gameObject.SetActive(true);
			}
			else
			{
				GreenTick.gameObject.SetActive(false);
			}
		}
		
		public void SetCostumes()
		{
			for(int i = 0; i < menuCharacterSelect.Outfits.Length; i++)
			{
				menuCharacterSelect.Outfits[i].SetOn(false);
				menuCharacterSelect.Outfits[i].gameObject.SetActive(false);
			}
		}
	}
	
	public CharacterSelectBikeData[] BikeDataArray;
	
	public bool fromGame;
	
	public BMXCharaceBikeManager CharacterBikeManager;

	/// <summary>
	/// Blocks Play and Back while set. Only AnimatedHide changes it.
	/// </summary>
	private bool m_Animating;
	
	public tk2dUIScrollableArea ScrollAreaBike;
	public tk2dUIScrollableArea ScrollAreaCharacter;

	public tk2dUIItem ScrollLeft;
	public tk2dUIItem ScrollRight;	

	public tk2dUIItem BackButton;
	public tk2dUIItem EquipButton;
	public tk2dUIItem FacebookButton;
	
	public tk2dUIItem Gems;
	public tk2dUIItem Coins;
	public tk2dUIItem Bikes;
	public tk2dUIItem Characters;
	public tk2dUIItem Play;
	
	/// <summary>
	/// Only the first two toggles get handlers in Start, and they map to costumes 0 and 1.
	/// </summary>
	public tk2dUIToggleButton[] Outfits;
	/// <summary>
	/// Indexed in parallel with Outfits by SetPadlock.
	/// </summary>
	public GameObject[] OutfitsPadlocks;
	
	public GameObject BikeScroll;
	public GameObject CharacterScroll;
	
	Vector3 InitSpriteScale = new Vector3(0.37f, 0.37f, 0.37f);
	Vector3 ScaleUpSprite = new Vector3(0.5f, 0.5f, 0.5f);

	public GameObject CharacterBikeHolder;
	
	private GameObject CharacterMesh;
	private GameObject BikeMesh;
	
	public GameObject EquipObject;
	public GameObject EquippedObject;
	public GameObject BuyObject;
	
	public GameObject PriceCoin;
	public GameObject PriceGem;
	
	public tk2dTextMesh MenuTitle;
	
	public tk2dTextMesh SelectedName;
	public tk2dTextMesh PriceOrEquipped;
	
	public tk2dTextMesh PriceOrEquipped2;
	
	public tk2dTextMesh CoinsText;
	public tk2dTextMesh GemsText;
	
	public tk2dTextMesh EquipText;
	public tk2dTextMesh EquipText2;
	
	/// <summary>
	/// True while the bike tab is shown. It picks the branch taken in EquipOnPress, the outfit
	/// toggles, scrolling and Update.
	/// </summary>
	bool bikesSelected;
	
	/// <summary>
	/// -1 means nothing previewed yet, and callers substitute 0. Show overwrites these from saved
	/// data when the panel opens fresh.
	/// </summary>
	private int prevCharSelected = -1;
	private int prevBikeSelected = -1;
    private int prevGliderSelected = -1;
	
	private int prevCharacterCostumeSelected = -1;
	private int prevBikeCostumeSelected = -1;
    private int prevGliderCostumeSelected = -1;
	
	/// <summary>
	/// The only preview instance. Every rebuild and the Back action destroy it first, so previews
	/// never pile up.
	/// </summary>
	private GameObject bikeOrCharacter;
	
	/// <summary>
	/// The static references are set first so that entry button callbacks can reach this menu.
	/// </summary>
	void Start()
	{
		Instance = this;
		menuCharacterSelect = this;
		
		Gems.OnClick+=GemButtonOnClick;
		Coins.OnClick+=CoinButtonOnClick;
		BackButton.OnClick+=BackButtonOnClick;
		Characters.OnClick+=CharactersOnClick;
		Bikes.OnClick+=BikesOnClick;
		ScrollLeft.OnClick+=ScrollLeftOnClick;
		ScrollRight.OnClick+=ScrollRightOnClick;
		// Only two outfit toggles are wired, so costumes above 1 cannot be chosen from this menu.
		Outfits[0].OnToggle += Outfits1_OnToggle;
		Outfits[1].OnToggle += Outfits2_OnToggle;
		
		for(int i = 0; i < CharacterDataArray.Length; i++)
		{
			CharacterDataArray[i].Start();
		}
		
		for(int i = 0; i < BikeDataArray.Length; i++)
		{
			BikeDataArray[i].Start();
		}
		
		EquipButton.OnClick += EquipButtonPress;
		FacebookButton.OnClick += FacebookButtonPress;
		
		Play.OnClick+=PlayOnClick;
	}
	
	/// <summary>
	/// Clears the token sprites and text offsets, then shows one of three panels: Equipped, an
	/// Equip button, or Buy with a price. The price icon follows the sign and the text shows the
	/// absolute value. For example, a price of -50 shows the gem icon and "50".
	/// </summary>
	private void SetEquipText(int id, int costumeId, bool FromCharacter)
	{
		EquipButton.gameObject.SetActive(true);
		FacebookButton.gameObject.SetActive(false);
		
		BubblesTokenSprite.SetActive(false);
		BubblesBikeTokenSprite.SetActive(false);
	
		EricaTokenSprite.SetActive(false);
		EricaBikeTokenSprite.SetActive(false);
	
		CoreyTokenSprite.SetActive(false);
		CoreyBikeTokenSprite.SetActive(false);
	
		MysteryCardIconSprite.SetActive(false);
		
		EquipText.transform.localPosition = new Vector3(-0.005f, -0.0013f, 0f);
		EquipText2.transform.localPosition = new Vector3(-0.005f, -0.0013f, 0f);
		
		if(FromCharacter)
		{
			SelectedName.text = CharacterData.GetDataForID(id).Name;
			
			if(CharacterData.GetDataForID(id).IsEquipped(costumeId))
			{
				EquipObject.SetActive(false);
				EquippedObject.SetActive(true);
				BuyObject.SetActive(false);
			}
			else if(CharacterData.GetDataForID(id).IsUnlocked(costumeId))
			{
				EquipText.text = "Equip";
				EquipText2.text = "Equip";
				
				EquipText.scale = Vector3.one * 0.1f;
				EquipText2.scale = Vector3.one * 0.1f;
				
				EquipObject.SetActive(true);
				EquippedObject.SetActive(false);
				BuyObject.SetActive(false);
			}
			else
			{
				// A costume is offered for sale only when it is costume 0 itself or the base
				// costume is already owned. Otherwise the Equip panel carries a prompt to get the
				// character first.
				if(costumeId == 0 || CharacterData.GetDataForID(id).IsUnlocked(0))
				{
					EquipButton.gameObject.SetActive(true);
					FacebookButton.gameObject.SetActive(false);
					
					if(CharacterData.GetDataForID(id).Price[costumeId] < 0)
					{
						PriceCoin.SetActive(false);
						PriceGem.SetActive(true);
					}
					else
					{
						PriceCoin.SetActive(true);
						PriceGem.SetActive(false);
					}
						
					PriceOrEquipped.text = Math.Abs(CharacterData.GetDataForID(id).Price[costumeId]).ToString("N0");
			
					EquipObject.SetActive(false);
					EquippedObject.SetActive(false);
					BuyObject.SetActive(true);
				}
				else
				{
					EquipButton.gameObject.SetActive(true);
					FacebookButton.gameObject.SetActive(false);
					
					EquipText.text = "Get "+CharacterData.GetDataForID(id).Name+" to unlock costumes!";
					EquipText.scale = Vector3.one * 0.06f;
					EquipText2.scale = Vector3.one * 0.06f;
					
					EquipText2.text = EquipText.text;
					EquipObject.SetActive(true);
					EquippedObject.SetActive(false);
					BuyObject.SetActive(false);
				}
			}
		}
		else
		{
			SelectedName.text = WingsData.GetDataForID(id).Name;
			
			if(WingsData.GetDataForID(id).IsEquipped)
			{
				EquipObject.SetActive(false);
				EquippedObject.SetActive(true);
				BuyObject.SetActive(false);
			}
			else if(WingsData.GetDataForID(id).IsUnlocked)
			{
				EquipText.text = "Equip";
				EquipText2.text = "Equip";
				EquipText.scale = Vector3.one * 0.1f;
				EquipText2.scale = Vector3.one * 0.1f;
				
				EquipObject.SetActive(true);
				EquippedObject.SetActive(false);
				BuyObject.SetActive(false);
			}
			else
			{
				if(WingsData.GetDataForID(id).Price < 0)
				{
					PriceCoin.SetActive(false);
					PriceGem.SetActive(true);
				}
				else
				{
					PriceCoin.SetActive(true);
					PriceGem.SetActive(false);
				}
					
				PriceOrEquipped.text = Math.Abs(WingsData.GetDataForID(id).Price).ToString("N0");
		
		
				EquipObject.SetActive(false);
				EquippedObject.SetActive(false);
				BuyObject.SetActive(true);
			}
		}
		
		// The second text mesh mirrors the first, including when the price text was left from an
		// earlier call.
		PriceOrEquipped2.text = PriceOrEquipped.text;
	}
	
	private void MakeCharacter(int id, int costume, bool fromTab = false)
	{
		// The buttons are refreshed before the preview is rebuilt, using the requested pair and
		// not the stored one.
		SetEquipText(id, costume, true);
		if(bikeOrCharacter != null)
		{
			GameObject.Destroy(bikeOrCharacter);
			bikeOrCharacter = null;
		}
		
		// A different item or costume clears the manager's cached models and becomes the new
		// selection. Selecting the same pair again is treated as a second tap and equips it; a tab
		// switch rebuilding the same pair equips nothing.
		if(id != prevCharSelected || costume != prevCharacterCostumeSelected)
		{
			CharacterBikeManager.ClearCharacters();
			prevCharSelected = id;
			prevCharacterCostumeSelected = costume;
		}
		else if(id == prevCharSelected && costume == prevCharacterCostumeSelected && !fromTab)
		{
			EquipOnPress(true);
		}
		
		// Loads the model through the manager only if needed, then instantiates a copy under the
		// menu's Panel.
		if(CharacterBikeManager.GetCharacter(id, costume).IsLoaded())
		{
			bikeOrCharacter = (GameObject) Instantiate(CharacterBikeManager.GetCharacter(id, costume).ObjectData);	
			bikeOrCharacter.transform.parent = Panel.transform;
		}
		else
		{
			CharacterBikeManager.GetCharacter(id, costume).Load();
			bikeOrCharacter = (GameObject) Instantiate(CharacterBikeManager.GetCharacter(id, costume).ObjectData);	
			bikeOrCharacter.transform.parent = Panel.transform;
		}
		
		bikeOrCharacter.transform.localPosition = CharacterBikeHolder.transform.position + new Vector3(-0.017f, -0.279f, -1.11f);
		
		bikeOrCharacter.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
		
		bikeOrCharacter.transform.localRotation = Quaternion.identity;
		// Resets the rotation, then turns the model 150 degrees about Y so it faces partly toward
		// the camera.
		bikeOrCharacter.transform.Rotate(new Vector3(0,150,0));
							
		bikeOrCharacter.animation.Play("Character_Picked");
		// Makes Update replay the pick animation once more before it switches to the idle loop.
		justStartedIdle = true;
		
		MoveToLayer(bikeOrCharacter.transform, 9);
	}
	
	/// <summary>
	/// Moves the green tick to the bike with this id and clears it on every other bike entry.
	/// </summary>
	private void DeactivateBikeTicks(int id)
	{
		for(int i = 0; i < BikeDataArray.Length; i++)
		{
			BikeDataArray[i].SetGreenTick(id);
		}
	}
	
	private void DeactivateCharacterTicks(int id)
	{
		for(int i = 0; i < CharacterDataArray.Length; i++)
		{
			CharacterDataArray[i].SetGreenTick(id);
		}
	}
	
	private void MakeBike(int id, int costume, bool fromTab = false)
	{
		// Bikes have no selectable costumes here, so every outfit toggle is switched off and
		// hidden first.
		for(int i = 0; i < Outfits.Length; i++)
		{
			Outfits[i].SetOn(false);
			Outfits[i].gameObject.SetActive(false);
		}
		
		SetEquipText(id, costume, false);
		if(bikeOrCharacter != null)
		{
			GameObject.Destroy(bikeOrCharacter);
			bikeOrCharacter = null;
		}
		
		if(id != prevBikeSelected || costume != prevBikeCostumeSelected)
		{
			CharacterBikeManager.ClearBikes();
		
			prevBikeSelected = id;
			prevBikeCostumeSelected = costume;
		}
		// A tab switch rebuilding the same bike only refreshes it, and its ticks, when it is equipped.
		else if(id == prevBikeSelected && costume == prevBikeCostumeSelected && (!fromTab || WingsData.GetDataForID(id).IsEquipped))
		{
			EquipOnPress(true);
		}
		
		SelectedName.text = WingsData.GetDataForID(id).Name;
		
		// Ids 0 to 4 are copied into prevGliderSelected, and any other id leaves it unchanged.
		switch(id)
		{
			case 0:	{ prevGliderSelected = 0;	}break;
			case 1:	{ prevGliderSelected = 1;   }break;
			case 2:	{ prevGliderSelected = 2;   }break;
			case 3:	{ prevGliderSelected = 3;   }break;
			case 4:	{ prevGliderSelected = 4;	}break;
		}
		
		if(CharacterBikeManager.GetBike(id, costume).IsLoaded())
		{
			bikeOrCharacter = (GameObject) Instantiate(CharacterBikeManager.GetBike(id, costume).ObjectData);		
			bikeOrCharacter.transform.parent = Panel.transform;
		}
		else
		{
			CharacterBikeManager.GetBike(id, costume).Load();
			bikeOrCharacter = (GameObject) Instantiate(CharacterBikeManager.GetBike(id, costume).ObjectData);
			bikeOrCharacter.transform.parent = Panel.transform;
		}
		
		bikeOrCharacter.transform.localPosition = CharacterBikeHolder.transform.position + new Vector3(0f, 0.25f, -1f);
		bikeOrCharacter.transform.localRotation = Quaternion.Euler(new Vector3(30, 180, 180));
		
		bikeOrCharacter.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		
		// The first two child objects of the bike instance are hidden in the preview.
		bikeOrCharacter.transform.GetChild(0).gameObject.SetActive(false);
		bikeOrCharacter.transform.GetChild(1).gameObject.SetActive(false);
		
		MoveToLayer(bikeOrCharacter.transform, 9);
	}

	/// <summary>
	/// Sets the layer on root and then recurses depth-first into each child, so the whole hierarchy
	/// ends up on one layer.
	/// </summary>
	void MoveToLayer(Transform root, int layer)
    {
        root.gameObject.layer = layer;
        foreach(Transform child in root)
            MoveToLayer(child, layer); 
    }
	
	private void BikesOnClick()
	{
		MenuTitle.text = "Select your bike";
		
		BikeScroll.SetActive(true);
		CharacterScroll.SetActive(false);
		
		Bikes.gameObject.SetActive(false);
		Characters.gameObject.SetActive(true);
		
		bikesSelected = true;
		
		// Re-previews the last bike (or bike 0) if it is unlocked, and otherwise falls back to the
		// saved bike. fromTab stops a repeated pair from counting as a second tap.
		int tempId = prevBikeSelected >= 0 ? prevBikeSelected : 0;
		
		if(WingsData.GetDataForID(tempId).IsUnlocked)
		{
			MakeBike
			(
				prevBikeSelected >= 0 ? prevBikeSelected : 0, 
				prevBikeCostumeSelected >= 0 ? prevBikeCostumeSelected : 0,
				true
			);
		}
		else
		{
			MakeBike
			(
				PlayerData.BikeSelected, 
				prevBikeCostumeSelected >= 0 ? prevBikeCostumeSelected : 0,
				true
			);
		}
	}
	
	private void PlayOnClick()
	{
		if(!m_Animating)
		{
			AudioManager.Manager.PlaySound(GameAudioController.Instance.MenuBongoTry);
			// AnimatedHide runs its action inside StartCoroutine's first step, so the menu is
			// popped before this call returns.
			StartCoroutine(AnimatedHide(() =>
			{
				NMenuManager.Manager.PopMenu(false);
				NMenuManager.Manager.RestartGame();
				NMenuManager.Manager.DisplayPlayMenu();
			}));
		}
	}
	
	public override void Hide()
	{
		// The banner is hidden before the base hide, mirroring ShowBanner at the start of Show.
		AVAdMobManager.Instance.HideBanner();
		
		base.Hide();
	}
	
	private void CharactersOnClick()
	{
		MenuTitle.text = "Select your character";
		
		BikeScroll.SetActive(false);
		CharacterScroll.SetActive(true);
		
		Bikes.gameObject.SetActive(true);
		Characters.gameObject.SetActive(false);
		
		bikesSelected = false;
		
		int tempId = prevCharSelected >= 0 ? prevCharSelected : 0;
		
		// Restores the outfit toggles for the saved character before the preview is rebuilt.
		for(int i = 0; i < CharacterDataArray.Length; i++)
		{
			CharacterDataArray[i].InitCostume();
		}
		
		// Checks the costume, not only the character: if the previewed costume is locked, the
		// saved character is shown instead.
		if(CharacterData.GetDataForID(tempId).IsUnlocked(prevCharacterCostumeSelected >= 0 ? prevCharacterCostumeSelected : 0))
		{
			MakeCharacter(prevCharSelected >= 0 ? prevCharSelected : 0, prevCharacterCostumeSelected >= 0 ? prevCharacterCostumeSelected : 0, true);
		}
		else
		{
			MakeCharacter(PlayerData.CharacterSelected, prevCharacterCostumeSelected >= 0 ? prevCharacterCostumeSelected : 0, true);
		}
	}
	
	/// <summary>
	/// Clears every toggle and turns on toggle 0, then previews costume 0 of the current item. If
	/// that pair is already previewed, MakeCharacter or MakeBike treats it as a second tap and
	/// equips it.
	/// </summary>
	private void Outfits1_OnToggle(tk2dUIToggleButton obj)
	{
		for(int i = 0; i < Outfits.Length; i++)
		{
			Outfits[i].SetOn(false);
		}
		
		Outfits[0].SetOn(true);
		
		if(bikesSelected)
		{
			MakeBike(prevBikeSelected >= 0 ? prevBikeSelected : 0, 0);
		}
		else
		{
			MakeCharacter(prevCharSelected >= 0 ? prevCharSelected : 0, 0);
		}
	}
	
	/// <summary>
	/// Same as the first toggle handler, but for costume 1.
	/// </summary>
	private void Outfits2_OnToggle(tk2dUIToggleButton obj)
	{
		for(int i = 0; i < Outfits.Length; i++)
		{
			Outfits[i].SetOn(false);
		}
		
		Outfits[1].SetOn(true);
		
		if(bikesSelected)
		{
			MakeBike(prevBikeSelected >= 0 ? prevBikeSelected : 0, 1);
		}
		else
		{
			MakeCharacter(prevCharSelected >= 0 ? prevCharSelected : 0, 1);
		}
	}
	
	private void EquipButtonPress()
	{
		EquipOnPress();
	}
	
	private void FacebookButtonPress()
	{
		FacebookLogin();
	}
	
	/// <summary>
	/// A one-time reward guarded by SignedInToFacebook being 0. It adds 5000 coins and 5 helmets,
	/// copies the GameData totals into PlayerData and saves.
	/// </summary>
	private void FacebookLogin()
	{
		if(PlayerData.SignedInToFacebook == 0)
		{
			PlayerData.SignedInToFacebook = 1;
			GameData.CoinsToSpend += 5000;
			
			PlayerData.Coins = GameData.CoinsToSpend;
				
			GameData.HelmetQuantity += 5;
			PlayerData.Helmet = GameData.HelmetQuantity;
	
			PlayerData.SaveAll();
		}
	}
	
	public void BuyResourcePack()
	{
	}
	
	public void BuySanta()
	{
	}
	
	/// <summary>
	/// Equips the previewed item if it is owned. Otherwise, for a real press only, it buys it if
	/// affordable: unlock, deduct, then select. Either way it refreshes the panel and the currency
	/// text. A second tap on an unowned item never spends currency.
	/// </summary>
	private void EquipOnPress(bool fromDoubleClick = false)
	{
		if(bikesSelected)
		{
			if(WingsData.GetDataForID(prevBikeSelected).IsEquipped || WingsData.GetDataForID(prevBikeSelected).IsUnlocked)
			{
				PlayerData.BikeSelected = prevBikeSelected;
				GameData.CurrentBikeCostume = prevBikeCostumeSelected;
				
				PlayerData.GliderSelected = prevGliderSelected;
				GameData.CurrentGliderCostume = prevGliderCostumeSelected;
				
				DeactivateBikeTicks(prevBikeSelected);
			}
			else if(!fromDoubleClick && CanAfford(true, WingsData.GetDataForID(prevBikeSelected).Price))
			{
				GoogleAnalytics.Instance.LogEvent("Purchase", "Bike", WingsData.GetDataForID(prevBikeSelected).Name, 1);
				Achievements.AddProgressToAchievements(AchievementType.BuyBike, 1);
				WingsData.GetDataForID(prevBikeSelected).UnlockAndSelect();
				// The sign picks the wallet. A price of 300 takes 1000 coins to 700, and a price
				// of -20 takes 20 gems.
				if(WingsData.GetDataForID(prevBikeSelected).Price >= 0)
				{
					GameData.CoinsToSpend -= WingsData.GetDataForID(prevBikeSelected).Price;
					PlayerData.Coins = GameData.CoinsToSpend;
				}
				else
				{
					GameData.GemsToSpend -= Math.Abs(WingsData.GetDataForID(prevBikeSelected).Price);
					PlayerData.Gems = GameData.GemsToSpend;
				}
				PlayerData.BikeSelected = prevBikeSelected;
				GameData.CurrentBikeCostume = prevBikeCostumeSelected;
				
				PlayerData.GliderSelected = prevGliderSelected;
				GameData.CurrentGliderCostume = prevGliderCostumeSelected;
				
				for(int i = 0; i < BikeDataArray.Length; i++)
				{
					BikeDataArray[i].CheckIfBikeOwned();
				}
				
				DeactivateBikeTicks(prevBikeSelected);
			}
			
			SetEquipText(prevBikeSelected, prevBikeCostumeSelected, false);
		}
		else
		{
			if(CharacterData.GetDataForID(prevCharSelected).IsEquipped(prevCharacterCostumeSelected) || CharacterData.GetDataForID(prevCharSelected).IsUnlocked(prevCharacterCostumeSelected))
			{
				PlayerData.CharacterSelected = prevCharSelected;
				PlayerData.CharacterCostumeSelected = prevCharacterCostumeSelected;
	
				for(int i = 0; i < CharacterDataArray.Length; i++)
				{
					CharacterDataArray[i].SetPadlock(prevCharSelected);
				}
				
				DeactivateCharacterTicks(prevCharSelected);
			}
			else if(!fromDoubleClick && (CharacterData.GetDataForID(prevCharSelected).IsUnlocked(0) || prevCharacterCostumeSelected == 0))
			{
				if(CanAfford(true, CharacterData.GetDataForID(prevCharSelected).Price[prevCharacterCostumeSelected]))
				{
					// The skin achievement counts only costumes above 0.
					if(prevCharacterCostumeSelected > 0)
					{
							Achievements.AddProgressToAchievements(AchievementType.PurchaseASkin, 1);
					}
					GoogleAnalytics.Instance.LogEvent("Purchase", "Character", CharacterData.GetDataForID(prevCharSelected).Name+" Costume: "+prevCharacterCostumeSelected, 1);
					CharacterData.GetDataForID(prevCharSelected).UnlockAndSelect(prevCharacterCostumeSelected);
					if(CharacterData.GetDataForID(prevCharSelected).Price[prevCharacterCostumeSelected] >= 0)
					{
						GameData.CoinsToSpend -= CharacterData.GetDataForID(prevCharSelected).Price[prevCharacterCostumeSelected];
						PlayerData.Coins = GameData.CoinsToSpend;
					}
					else
					{
						GameData.GemsToSpend -= Math.Abs(CharacterData.GetDataForID(prevCharSelected).Price[prevCharacterCostumeSelected]);
						PlayerData.Gems = GameData.GemsToSpend;
					}
					PlayerData.CharacterSelected = prevCharSelected;
					PlayerData.CharacterCostumeSelected = prevCharacterCostumeSelected;
					
					for(int i = 0; i < CharacterDataArray.Length; i++)
					{
						CharacterDataArray[i].CheckIfCharacterOwned();
					}
					
					for(int i = 0; i < CharacterDataArray.Length; i++)
					{
						CharacterDataArray[i].SetPadlock(prevCharSelected);
					}
					
					DeactivateCharacterTicks(prevCharSelected);
				}
			}
			
			SetEquipText(prevCharSelected, prevCharacterCostumeSelected, true);
		}
		
		CoinsText.text = GameData.CoinsToSpend.ToString("N0");
		GemsText.text = GameData.GemsToSpend.ToString("N0");
	}
	
	/// <summary>
	/// The sign of price overrides coinNotGem, so callers can always pass true. When the player is
	/// short, it opens the shop at the coin or gem page. For example, -30 with 25 gems returns
	/// false and calls GemButtonOnClick.
	/// </summary>
	private bool CanAfford(bool coinNotGem, float price)
	{
		if(price < 0)
		{
			coinNotGem = false;
			price *= -1;
		}
		
		if(coinNotGem)
		{
			if(GameData.CoinsToSpend >= price)
			{
				return true;
			}
			else
			{
				CoinButtonOnClick();
				return false;
			}
		}
		else
		{
			if(GameData.GemsToSpend >= price)
			{
				return true;
			}
			else
			{
				GemButtonOnClick();
				return false;
			}
		}
	}

    private bool justStartedIdle;
	/// <summary>
	/// On the bike tab the preview turns 1 degree per frame about the up axis. On the character
	/// tab, each time the animation stops it replays the pick animation once if justStartedIdle is
	/// set, and otherwise plays the idle loop.
	/// </summary>
	void Update()
	{
		if(bikesSelected && IsPanelShowing())
		{
		    if(bikeOrCharacter != null)
		    {
				bikeOrCharacter.transform.Rotate(Vector3.up);
		    }
		}
		else if(!bikesSelected && IsPanelShowing() && !bikeOrCharacter.animation.isPlaying)
		{
			if(justStartedIdle)
			{
				bikeOrCharacter.animation.Play("Character_Picked");
                justStartedIdle = false;
			}
			else
			{
			    bikeOrCharacter.animation.Play("Character_Select_Screen");
			}
		}
	}
	
	/// <summary>
	/// Converts a position on the bar into the scroll area's normalized value, at 0.3 units per
	/// slot, keeping the first slots at 0. For example, PosOnBar 5 with ContentLength minus
	/// VisibleAreaLength equal to 1.8 gives 0.9 / 1.8 = 0.5.
	/// </summary>
	private void InitScroll()
	{
		ScrollAreaBike.Value = 1f / (ScrollAreaBike.ContentLength - ScrollAreaBike.VisibleAreaLength) * Mathf.Max(0.0f, (0.3f * (WingsData.GetDataForID(prevBikeSelected).PosOnBar - 2)));
		ScrollAreaCharacter.Value = 1f / (ScrollAreaCharacter.ContentLength - ScrollAreaCharacter.VisibleAreaLength) * Mathf.Max(0.0f, (0.3f * (CharacterData.GetDataForID(prevCharSelected).PosOnBar - 2)));
	}
									
	public override void Show()
	{
		AVAdMobManager.Instance.ShowBanner();
		bool comingFromPlayMenu = true;
		
		// Reads whether the panel was already active before base.Show, and a full reset happens
		// only when it was not.
		if(Panel.activeSelf)
		{
			comingFromPlayMenu = false;
		}
		
		base.Show();
		
		if(comingFromPlayMenu)
		{
			CoinsText.text = GameData.CoinsToSpend.ToString("N0");
			GemsText.text = GameData.GemsToSpend.ToString("N0");
			
			BikeScroll.SetActive(false);
			CharacterScroll.SetActive(true);				
			for(int i = 0; i < CharacterDataArray.Length; i++)
			{
				CharacterDataArray[i].InitCostume();
			}
				
			Bikes.gameObject.SetActive(true);
			Characters.gameObject.SetActive(false);
			bikesSelected = false;

			// Seeds the previewed pairs from the saved selection, so the first MakeCharacter call
			// clears the manager cache and does not equip.
			prevCharSelected = PlayerData.CharacterSelected;
			prevCharacterCostumeSelected = PlayerData.CharacterCostumeSelected;

			prevBikeSelected = PlayerData.BikeSelected;
            prevGliderSelected = PlayerData.GliderSelected;
			
			prevCharSelected = PlayerData.CharacterSelected;
			prevCharacterCostumeSelected = PlayerData.CharacterCostumeSelected;

			prevBikeSelected = PlayerData.BikeSelected;
			prevBikeCostumeSelected = GameData.CurrentBikeCostume;
			
            prevGliderSelected = PlayerData.GliderSelected;
			prevGliderCostumeSelected = GameData.CurrentGliderCostume;
			
			BikeScroll.SetActive(false);
			CharacterScroll.SetActive(true);
				
			Bikes.gameObject.SetActive(true);
			Characters.gameObject.SetActive(false);
			
			// Must follow the prev* assignments, which MakeCharacter compares against.
			MakeCharacter(PlayerData.CharacterSelected, PlayerData.CharacterCostumeSelected);

			// Uses the freshly seeded prev ids, so it must come after them.
			InitScroll();

			StartCoroutine(AnimatedShow());
			
			for(int i = 0; i < CharacterDataArray.Length; i++)
			{
				CharacterDataArray[i].CheckIfCharacterOwned();
			}
			
			for(int i = 0; i < BikeDataArray.Length; i++)
			{
				BikeDataArray[i].CheckIfBikeOwned();
			}

			MenuTitle.text = "Select your character";
		}
	}
	
	private void ResetTransformsForAnimation() {}
	
	/// <summary>
	/// Finishes in its first step, right after the reset call.
	/// </summary>
	private IEnumerator AnimatedShow()
	{
		ResetTransformsForAnimation();
		yield break;
	}
	
	/// <summary>
	/// Runs finishAction synchronously before its only yield, so callers see the menu change
	/// immediately.
	/// </summary>
	private IEnumerator AnimatedHide(Action finishAction)
	{
		m_Animating = true;
		m_Animating = false;
		
		finishAction();
		
		yield break;
	}
	
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick();
	}
	
	/// <summary>
	/// Moves one slot of 0.3 units, converted to the normalized value in the same way as
	/// InitScroll.
	/// </summary>
	private void ScrollLeftOnClick()
	{
		if(bikesSelected)
		{
			ScrollAreaBike.Value -= 1f / (ScrollAreaBike.ContentLength - ScrollAreaBike.VisibleAreaLength) * 0.3f;
		}
		else
		{
			ScrollAreaCharacter.Value -= 1f / (ScrollAreaCharacter.ContentLength - ScrollAreaCharacter.VisibleAreaLength) * 0.3f;
		}
	}
	
	private void ScrollRightOnClick()
	{
		if(bikesSelected)
		{
			ScrollAreaBike.Value += 1f / (ScrollAreaBike.ContentLength - ScrollAreaBike.VisibleAreaLength) * 0.3f;
		}
		else
		{
			ScrollAreaCharacter.Value += 1f / (ScrollAreaCharacter.ContentLength - ScrollAreaCharacter.VisibleAreaLength) * 0.3f;
		}
	}
	
	private void CoinButtonOnClick()
	{
		// Opens the shop on page 2 and passes this menu's name as the source label.
		NMenuManager.Manager.DisplayShopMenu(2, "Character Select");
	}
	
	private void GemButtonOnClick()
	{
		NMenuManager.Manager.DisplayShopMenu(1, "Character Select");
	}
	
	private void BackButtonOnClick()
	{
		// Runs before the m_Animating check, so the manager's models are destroyed even when the
		// hide is skipped.
		CharacterBikeManager.DestroyAll();
		if(!m_Animating)
		{
			GameAudioController.PlayMenuBack();
			StartCoroutine(AnimatedHide(() =>
			{				
				if(bikeOrCharacter != null)
				{
					GameObject.Destroy(bikeOrCharacter);
					bikeOrCharacter = null;
				}
				NMenuManager.Manager.PopMenu();
				NMenuManager.Manager.ClearToMainMenu();
			}));
		}
	}
}

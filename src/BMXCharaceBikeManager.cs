/*
 * Hands out one cached ModelData per resource path, built from an enum name and a costume number,
 * such as Characters/Corey_1 for id 2, costume 1. An entry is created empty and fetches its model
 * only when Load is called, so IsLoaded tells whether that happened. Awake publishes the instance,
 * and the Clear methods drop the entries, so a later Get returns a fresh, unloaded one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Caches the character and bike models, one entry a costume, each loaded from Resources when asked.
/// </summary>
public class BMXCharaceBikeManager : MonoBehaviour
{
	public static BMXCharaceBikeManager Instance;
	
	[System.Serializable]
	public class ModelData
	{
		public string Path;
		public GameObject ObjectData;
		
		public bool IsLoaded()
		{
			return ObjectData != null;
		}
		
		public void Load()
		{
			ObjectData = (GameObject)Resources.Load(Path);
		}
	}
	
	private Dictionary<string, ModelData> characters = new Dictionary<string, ModelData>();
	private Dictionary<string, ModelData> bikes = new Dictionary<string, ModelData>();
	
	void Awake()
	{
		Instance = this;
	}
	
	public int GetCharacterCostumeCount(int id)
	{
		// A character has as many costumes as prices.
		return CharacterData.GetDataForID(id).Price.Length;
	}
	
	public ModelData GetCharacter(int id, int costume)
	{
		return GetModel(characters, "Characters/" + (BMXCharacterBikeIds.Characters)id + "_" + costume);
	}
	
	public ModelData GetBike(int id, int costume)
	{
		return GetModel(bikes, "Bikes/" + (BMXCharacterBikeIds.Bikes)id + "_" + costume);
	}
	
	private ModelData GetModel(Dictionary<string, ModelData> cache, string path)
	{
		if(!cache.ContainsKey(path))
		{
			cache[path] = new ModelData { Path = path };
		}
		return cache[path];
	}
	
	public void ClearCharacters()
	{
		characters.Clear();
	}
	
	public void ClearBikes()
	{
		bikes.Clear();
	}
	
	public void DestroyAll()
	{
		ClearCharacters();
		ClearBikes();
	}
}

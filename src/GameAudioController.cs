/*
 * Holds the menu's clips; PlayMenuBack needs both Instance and AudioManager.Manager set by their
 * Awake methods.
 */
using UnityEngine;

/// <summary>
/// The menus' sound clips.
/// </summary>
public class GameAudioController : MonoBehaviour
{
	public static GameAudioController Instance;
	
	public AudioClip MenuBongoTry;
	public AudioClip MenuBack;
	
	void Awake()
	{
		Instance = this;
	}
	
	public static void PlayMenuBack()
	{
		AudioManager.Manager.PlaySound(Instance.MenuBack);
	}
}

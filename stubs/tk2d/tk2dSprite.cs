// Replacement for 2D Toolkit's sprite (tk2d is not in this project), written from the menu's calls: no art.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
}

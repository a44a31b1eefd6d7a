// Stand-in for 2D Toolkit's sprites (tk2d): plain; a collection holds sprite names, a sprite the id it shows.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public string[] spriteNames;

	public int GetSpriteIdByName(string name) { return Array.IndexOf(spriteNames, name); }
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId = -1;
	public int SortingOrder;

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

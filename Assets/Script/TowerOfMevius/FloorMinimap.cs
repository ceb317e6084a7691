/*
 * Keeps a 6-by-6 grid of UI Image cells for the floor minimap and swaps their sprites by number.
 * Main must run first. It finds each cell in the scene and caches it, and FC_Minimap then writes
 * into that cache.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class FloorMinimap : MonoBehaviour
{
	public Sprite[] MinimapSprite;

	private Image[,] MinimapImage;

	private int mmX;

	private int mmY;

	private string MinimapDirectory;

	public FloorMinimap()
	{
		this.MinimapSprite = new Sprite[31];
		// The grid is 7 by 7 so cells can be addressed 1 to 6 directly, and row and column 0 stay
		// null.
		this.MinimapImage = new Image[7, 7];
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void FC_Minimap(int fnImageNo, int fnX, int fnY)
	{
		// The indexes come straight from the caller: fnImageNo must be 0 to 30, and fnX and fnY
		// must be 1 to 6.
		this.MinimapImage[fnX, fnY].sprite = this.MinimapSprite[fnImageNo];
		this.MinimapImage[fnX, fnY].enabled = false;
	}

	public virtual void Main()
	{
		this.mmY = 1;
		while (this.mmY <= 6)
		{
			this.mmX = 1;
			while (this.mmX <= 6)
			{
				// Builds names such as map35 for column 3, row 5 by joining the prefix, the column
				// and the row.
				this.MinimapDirectory = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Canvas/TowerMap/FloorMinimap/map", this.mmX), string.Empty), this.mmY);
				this.MinimapImage[this.mmX, this.mmY] = (Image)GameObject.Find(this.MinimapDirectory).GetComponent(typeof(Image));
				this.mmX++;
			}
			this.mmY++;
		}
	}
}

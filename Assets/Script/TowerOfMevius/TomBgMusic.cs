/*
 * Copies the background music clips set on this component into the shared
 * TowerOfMevius.BgMusicList when Main runs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TomBgMusic : MonoBehaviour
{
	public AudioClip[] BgMusicFileList;

	private int BgMusicCountMax;

	private int BgmI;

	public TomBgMusic()
	{
		// Both values use BgMusicListCount as it stands when the component is built, and the copy
		// needs both arrays to hold at least that many entries.
		this.BgMusicFileList = new AudioClip[TowerOfMevius.BgMusicListCount];
		this.BgMusicCountMax = TowerOfMevius.BgMusicListCount;
	}

	public virtual void Main()
	{
		this.BgmI = 0;
		while (this.BgmI < this.BgMusicCountMax)
		{
			TowerOfMevius.BgMusicList[this.BgmI] = this.BgMusicFileList[this.BgmI];
			this.BgmI++;
		}
	}
}

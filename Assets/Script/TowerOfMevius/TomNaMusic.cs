/*
 * Copies the clips set on this component into the shared TowerOfMevius.NaMusicList when Main runs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TomNaMusic : MonoBehaviour
{
	public AudioClip[] NaMusicFileList;

	private int NaMusicCountMax;

	private int NamI;

	public TomNaMusic()
	{
		this.NaMusicFileList = new AudioClip[TowerOfMevius.NaMusicListCount];
	}

	public virtual void Main()
	{
		// The count is read when Main runs, not at construction, and both arrays must hold at
		// least that many clips.
		this.NaMusicCountMax = TowerOfMevius.NaMusicListCount;
		this.NamI = 0;
		while (this.NamI < this.NaMusicCountMax)
		{
			TowerOfMevius.NaMusicList[this.NamI] = this.NaMusicFileList[this.NamI];
			this.NamI++;
		}
	}
}

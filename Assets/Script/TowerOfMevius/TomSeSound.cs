/*
 * Copies the sound effect clips set on this component into the shared TowerOfMevius.SeSoundList
 * when Main runs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TomSeSound : MonoBehaviour
{
	public AudioClip[] SeSoundFileList;

	private int SeSoundCountMax;

	private int SesI;

	public TomSeSound()
	{
		this.SeSoundFileList = new AudioClip[TowerOfMevius.SeSoundListCount];
	}

	public virtual void Main()
	{
		// The count is read when Main runs, not at construction, and both arrays must hold at
		// least that many clips.
		this.SeSoundCountMax = TowerOfMevius.SeSoundListCount;
		this.SesI = 0;
		while (this.SesI < this.SeSoundCountMax)
		{
			TowerOfMevius.SeSoundList[this.SesI] = this.SeSoundFileList[this.SesI];
			this.SesI++;
		}
	}
}

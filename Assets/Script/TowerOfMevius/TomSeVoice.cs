/*
 * Fills the static SeVoiceList with three voice clips from this component when Main runs. Because
 * the list is static, every instance shares it, and the last Main to run wins.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TomSeVoice : MonoBehaviour
{
	[NonSerialized]
	public static int SeVoiceListCount;

	[NonSerialized]
	public static AudioClip[] SeVoiceList = new AudioClip[3];

	public AudioClip[] SeVoiceFileList;

	private int SevI;

	public TomSeVoice()
	{
		this.SeVoiceFileList = new AudioClip[3];
	}

	public virtual void Main()
	{
		// The count is fixed at 3 to match both arrays, which are created with three slots.
		TomSeVoice.SeVoiceListCount = 3;
		this.SevI = 0;
		while (this.SevI < TomSeVoice.SeVoiceListCount)
		{
			TomSeVoice.SeVoiceList[this.SevI] = this.SeVoiceFileList[this.SevI];
			this.SevI++;
		}
	}
}

/*
 * Utility methods shared across TowerOfMevius cover a follow camera, mouse and key queries,
 * spawning and editing scene objects by name, number formatting, letter-by-letter message text,
 * and music and sound playback. Most of them write fields of the class that per-frame tick methods
 * then read. FC_CameraConSysA, FC_DQTextShow, FC_BgMusicFade and FC_NaMusicFade only move forward
 * when they are called again and again. The setters FC_CameraConSysZoom, FC_DQText* and
 * FC_*MusicFadeIn/FadeOut/SwichFadePlay only load state for those ticks to work through.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

public partial class TowerOfMevius : MonoBehaviour
{
	/// <summary>
	/// Call once per frame. The pivot point is the target plus fixed offsets, and the arrow is
	/// placed on a circle around it in XZ. The main camera then eases toward the arrow and turns
	/// toward the target.
	/// </summary>
	public virtual void FC_CameraConSysA(float FNF_radius, float FNF_BaseAngle, float FNF_BaseAngleY)
	{
		// Vector3 is a struct, so each axis is edited on a copy and written back; the same pattern
		// is used throughout this file.
		float num = FNF_CameraConSys_Target.transform.position.x + FN_CameraPointCorrectX;
		Vector3 position = FNF_CameraConSys_CameraPoint.transform.position;
		position.x = num;
		FNF_CameraConSys_CameraPoint.transform.position = position;
		float num3 = FNF_CameraConSys_Target.transform.position.y + FN_CameraPointCorrectY;
		Vector3 position2 = FNF_CameraConSys_CameraPoint.transform.position;
		position2.y = num3;
		FNF_CameraConSys_CameraPoint.transform.position = position2;
		float num5 = FNF_CameraConSys_Target.transform.position.z + FN_CameraPointCorrectZ;
		Vector3 position3 = FNF_CameraConSys_CameraPoint.transform.position;
		position3.z = num5;
		FNF_CameraConSys_CameraPoint.transform.position = position3;
		float num7 = FNF_CameraConSys_Target.transform.eulerAngles.y;
		int num8 = -1;
		float num9 = 0f;
		int num10 = 1;
		// Target yaw is negated and divided by 57.325, then the base angle is added; e.g. yaw 90
		// with base 0 gives about -1.57.
		float angle = num8 * num7 / 57.325f + FNF_BaseAngle;
		// Only one 6.28 correction is applied, so values beyond two turns stay out of range.
		if (!(angle <= 6.28f))
		{
			angle -= 6.28f;
		}
		else if (!(angle >= -6.28f))
		{
			angle += 6.28f;
		}
		// The arrow's rotation is set from its old position, before it is moved below.
		FNF_CameraConSys_CameraArrow.transform.LookAt(FNF_CameraConSys_Target.transform.position);
		// Step multiplier for zooming; if FPSmode matches none of the three strings it stays 0 and
		// the zoom does not move.
		float num12 = default(float);
		if (FPSmode == "HighSpeed")
		{
			num12 = 1f;
		}
		else if (FPSmode == "MiddleSpeed")
		{
			num12 = 1.1f;
		}
		else if (FPSmode == "LowSpeed")
		{
			num12 = 1.2f;
		}
		// FN_CameraZoomPos steps toward FN_CameraZoom only while the speed's sign points that way;
		// e.g. pos 0, target 5, speed 0.5 in MiddleSpeed adds 0.55 per call. The last step can
		// pass the target by less than one step, and then both tests fail and stepping stops.
		if (!(FN_CameraZoomPos >= FN_CameraZoom) && !(FN_CameraZoomSpeed <= 0f))
		{
			FN_CameraZoomPos += FN_CameraZoomSpeed * num12;
		}
		else if (!(FN_CameraZoomPos <= FN_CameraZoom) && !(FN_CameraZoomSpeed >= 0f))
		{
			FN_CameraZoomPos += FN_CameraZoomSpeed * num12;
		}
		float distance = FNF_radius + FN_CameraZoomPos;
		// With angle 0 the arrow sits `distance` along +X from the pivot. Its height above the
		// pivot is tan(FNF_BaseAngleY) times distance.
		float x = FNF_CameraConSys_CameraPoint.transform.position.x + Mathf.Cos(angle) * 1f * distance;
		float y = FNF_CameraConSys_CameraPoint.transform.position.y + Mathf.Tan(FNF_BaseAngleY) * 1f * distance;
		float z = FNF_CameraConSys_CameraPoint.transform.position.z + Mathf.Sin(angle) * 1f * distance;
		FNF_CameraConSys_CameraArrow.transform.position = new Vector3(x, y, z);
		// num9 is 0, so this update and the RotateAround below change nothing as written.
		angle += num9 * 0.01f * num10;
		FNF_CameraConSys_CameraArrow.transform.RotateAround(FNF_CameraConSys_Target.transform.position, Vector3.up, num9 * 0.01f * Time.deltaTime);
		// The fraction of the gap closed per call; slower modes close more each frame.
		float followRate = 0.1f;
		if (FPSmode == "HighSpeed")
		{
			followRate = 0.1f;
		}
		else if (FPSmode == "MiddleSpeed")
		{
			followRate = 0.2f;
		}
		else if (FPSmode == "LowSpeed")
		{
			followRate = 0.3f;
		}
		FNF_CameraConSys_MainCamera.transform.position = Vector3.Lerp(FNF_CameraConSys_MainCamera.transform.position, FNF_CameraConSys_CameraArrow.transform.position, followRate);
		FNF_CameraConSys_MainCamera.transform.rotation = Quaternion.Slerp(FNF_CameraConSys_MainCamera.transform.rotation, Quaternion.LookRotation(FNF_CameraConSys_Target.transform.position - FNF_CameraConSys_MainCamera.transform.position), followRate);
	}

	/// <summary>
	/// Sets an absolute zoom target; the sign of fnSpeed must match the direction from
	/// FN_CameraZoomPos to fnZoom or FC_CameraConSysA will not step.
	/// </summary>
	public virtual void FC_CameraConSysZoom(float fnZoom, float fnSpeed)
	{
		FN_CameraZoom = fnZoom;
		FN_CameraZoomSpeed = fnSpeed;
	}

	/// <summary>
	/// Target is relative to the current zoom position, not to the previous target.
	/// </summary>
	public virtual void FC_CameraConSysAddZoom(float fnZoom, float fnSpeed)
	{
		FN_CameraZoom = FN_CameraZoomPos + fnZoom;
		FN_CameraZoomSpeed = fnSpeed;
	}

	/// <summary>
	/// Mouse coordinates are cut to whole pixels. "distance" measures from screen centre, e.g.
	/// mouse (500,400) on 800x600 gives sqrt(100²+100²) ≈ 141.4. Unknown instructions return 0.
	/// </summary>
	public virtual float FC_MsInfo(string instruction)
	{
		int mouseX = 0;
		int mouseY = 0;
		if (instruction == "x")
		{
			mouseX = (int)Input.mousePosition.x;
			return mouseX;
		}
		if (!(instruction == "y"))
		{
			if (!(instruction == "distance"))
			{
				return 0f;
			}
			mouseX = (int)Input.mousePosition.x;
			mouseY = (int)Input.mousePosition.y;
			int centerX = Screen.width / 2;
			int centerY = Screen.height / 2;
			return Mathf.Sqrt(Mathf.Pow(mouseX - centerX, 2f) + Mathf.Pow(mouseY - centerY, 2f));
		}
		mouseY = (int)Input.mousePosition.y;
		return mouseY;
	}

	/// <summary>
	/// Returns 1 or 0 instead of a bool. keyType 0 reads release this frame, 1 reads press this
	/// frame and 2 reads held; any other keyType always returns 0.
	/// </summary>
	public virtual int FC_InKey(string fnTargetkey, int keyType)
	{
		bool pressed = false;
		int num = 0;
		if (keyType == 0)
		{
			pressed = Input.GetKeyUp(fnTargetkey);
		}
		else if (keyType == 1)
		{
			pressed = Input.GetKeyDown(fnTargetkey);
		}
		else if (keyType == 2)
		{
			pressed = Input.GetKey(fnTargetkey);
		}
		if (pressed)
		{
			num = 1;
		}
		return num;
	}

	/// <summary>
	/// Loads a prefab by Resources path and spawns it at the given world position and Euler
	/// rotation. The new name is what the Find-based methods here later look up.
	/// </summary>
	public virtual void FC_LoadObjectCNX(string filePath, string changeName, float FNfloX, float FNfloY, float FNfloZ, float FNangX, float FNangY, float FNangZ)
	{
		GameObject gameObject = Instantiate(Resources.Load(filePath), new Vector3(FNfloX, FNfloY, FNfloZ), Quaternion.Euler(FNangX, FNangY, FNangZ)) as GameObject;
		gameObject.name = changeName;
	}

	/// <summary>
	/// Strings other than "show" or "hide" leave the renderer as the prefab had it.
	/// </summary>
	public virtual void FC_LoadObjectCNXH(string filePath, string changeName, float FNfloX, float FNfloY, float FNfloZ, float FNangX, float FNangY, float FNangZ, string FNshow)
	{
		GameObject gameObject = Instantiate(Resources.Load(filePath), new Vector3(FNfloX, FNfloY, FNfloZ), Quaternion.Euler(FNangX, FNangY, FNangZ)) as GameObject;
		gameObject.name = changeName;
		if (FNshow == "show")
		{
			gameObject.renderer.enabled = true;
		}
		else if (FNshow == "hide")
		{
			gameObject.renderer.enabled = false;
		}
	}

	public virtual void FC_LoadObjectCNXS(string filePath, string changeName, float FNfloX, float FNfloY, float FNfloZ, float FNangX, float FNangY, float FNangZ, float FNscale)
	{
		GameObject gameObject = Instantiate(Resources.Load(filePath), new Vector3(FNfloX, FNfloY, FNfloZ), Quaternion.Euler(FNangX, FNangY, FNangZ)) as GameObject;
		gameObject.name = changeName;
		// Scale is uniform on all three axes.
		gameObject.transform.localScale = new Vector3(FNscale, FNscale, FNscale);
	}

	public virtual void FC_LoadObjectCNXSH(string filePath, string changeName, float FNfloX, float FNfloY, float FNfloZ, float FNangX, float FNangY, float FNangZ, float FNscale, string FNshow)
	{
		GameObject gameObject = Instantiate(Resources.Load(filePath), new Vector3(FNfloX, FNfloY, FNfloZ), Quaternion.Euler(FNangX, FNangY, FNangZ)) as GameObject;
		gameObject.name = changeName;
		gameObject.transform.localScale = new Vector3(FNscale, FNscale, FNscale);
		if (FNshow == "show")
		{
			gameObject.renderer.enabled = true;
		}
		else if (FNshow == "hide")
		{
			gameObject.renderer.enabled = false;
		}
	}

	/// <summary>
	/// Makes FNstrA a child of FNstrB; Unity keeps the child's world position when parent is set
	/// this way.
	/// </summary>
	public virtual void FC_NestleObject(string FNstrA, string FNstrB)
	{
		GameObject parent = GameObject.Find(FNstrB);
		GameObject child = GameObject.Find(FNstrA);
		child.transform.parent = parent.transform;
	}

	/// <summary>
	/// The object moves to the scene root and keeps its world position.
	/// </summary>
	public virtual void FC_DetachObject(string FNstrA)
	{
		GameObject gameObject = GameObject.Find(FNstrA);
		gameObject.transform.parent = null;
	}

	/// <summary>
	/// "pos.*" sets an absolute world coordinate and "move.*" adds an offset to it. Any other
	/// command leaves the object untouched.
	/// </summary>
	public virtual void FC_ObjectTransform(string fnCommand, string fnObjName, float fnMovePos)
	{
		Transform transform = GameObject.Find(fnObjName).GetComponent(typeof(Transform)) as Transform;
		if (fnCommand == "pos.x")
		{
			float num = fnMovePos;
			Vector3 position = transform.position;
			position.x = num;
			transform.position = position;
		}
		else if (fnCommand == "pos.y")
		{
			float num3 = fnMovePos;
			Vector3 position2 = transform.position;
			position2.y = num3;
			transform.position = position2;
		}
		else if (fnCommand == "pos.z")
		{
			float num5 = fnMovePos;
			Vector3 position3 = transform.position;
			position3.z = num5;
			transform.position = position3;
		}
		else if (fnCommand == "move.x")
		{
			float num7 = transform.position.x + fnMovePos;
			Vector3 position4 = transform.position;
			position4.x = num7;
			transform.position = position4;
		}
		else if (fnCommand == "move.y")
		{
			float num9 = transform.position.y + fnMovePos;
			Vector3 position5 = transform.position;
			position5.y = num9;
			transform.position = position5;
		}
		else if (fnCommand == "move.z")
		{
			float num11 = transform.position.z + fnMovePos;
			Vector3 position6 = transform.position;
			position6.z = num11;
			transform.position = position6;
		}
	}

	/// <summary>
	/// Wraps by one 360 step only: -30 becomes 330 and 370 becomes 10, but -400 becomes -40.
	/// </summary>
	public virtual void FC_AngleLimited(ref int fnAngle)
	{
		if (fnAngle < 0)
		{
			fnAngle += 360;
		}
		else if (fnAngle > 359)
		{
			fnAngle -= 360;
		}
	}

	public virtual void FC_ObjectRenderer(string fnCommand, string fnObjName)
	{
		GameObject gameObject = GameObject.Find(fnObjName);
		if (fnCommand == "hide")
		{
			gameObject.renderer.enabled = false;
		}
		else if (fnCommand == "show")
		{
			gameObject.renderer.enabled = true;
		}
	}

	/// <summary>
	/// fnTime is the delay in seconds before Unity destroys the object. A missing name is ignored.
	/// </summary>
	public virtual void FC_ObjectDelete(string fnObjName, float fnTime)
	{
		if (GameObject.Find(fnObjName) != null)
		{
			GameObject gameObject = GameObject.Find(fnObjName);
			UnityEngine.Object.Destroy(gameObject, fnTime);
		}
	}

	/// <summary>
	/// Left-pads the decimal text with zeros to keta characters, e.g. (42, 5) gives "00042". Text
	/// already keta long or longer is returned unchanged.
	/// </summary>
	public virtual string FC_StringValueZero(int valA, int keta)
	{
		int num = 0;
		int length = 0;
		string zeros = string.Empty;
		string numberText = RuntimeServices.op_Addition(string.Empty, valA);
		length = numberText.Length;
		string result;
		if (length >= keta)
		{
			result = numberText;
		}
		else
		{
			num = length;
			while (num < keta)
			{
				zeros = RuntimeServices.op_Addition(zeros, "0");
				num++;
			}
			numberText = RuntimeServices.op_Addition(zeros, numberText);
			result = numberText;
		}
		return result;
	}

	/// <summary>
	/// Groups digits in threes from the right, e.g. 1234567 gives "1,234,567" and 4567 gives
	/// "4,567". At most two commas are inserted, so digits above the millions stay in the first
	/// group.
	/// </summary>
	public virtual string FC_StringValueComma(int valA)
	{
		int num = default(int);
		string text = default(string);
		// Slot 0 holds the result and slots 1–3 hold the digit groups from left to right.
		List<string> list = new List<string>
		{
			string.Empty,
			null,
			null,
			null
		};
		text = RuntimeServices.op_Addition(string.Empty, valA);
		num = text.Length;
		if (num > 6)
		{
			list[3] = text.Substring(num - 3, 3);
			list[2] = text.Substring(num - 6, 3);
			list[1] = text.Substring(0, num - 6);
			list[0] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, list[1]), ","), list[2]), ","), list[3]);
		}
		else if (num > 3)
		{
			list[2] = text.Substring(num - 3, 3);
			list[1] = text.Substring(0, num - 3);
			list[0] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, list[1]), ","), list[2]);
		}
		else
		{
			list[0] = text;
		}
		return list[0];
	}

	/// <summary>
	/// Stores the reveal speed, voice clip index, volume and sound spacing that FC_DQText and
	/// FC_DQText2 reuse, so call this first.
	/// </summary>
	public virtual void FC_SetDQText(float fnShowSpeed, float fnSoundNo, float fnVolume, int fnSoundByte)
	{
		FNDQTextSpeed = fnShowSpeed;
		FNDQTextSE = (int)fnSoundNo;
		FNDQTextVolume = fnVolume;
		FNDQTextSEbyte = fnSoundByte;
	}

	/// <summary>
	/// Splits the message into one-character entries and arms FC_DQTextShow. fnRegistTextNo picks
	/// the target Text (1, 2 or 3). A close time of 99 means the text is never cleared
	/// automatically.
	/// </summary>
	public virtual void FC_DQText(int fnRegistTextNo, string fnString)
	{
		FNDQTextShowNo = fnRegistTextNo;
		FNDQTextBase = fnString;
		FNDQTextCount = FNDQTextBase.Length;
		FNDQTextCloseTime = 99f;
		int num = 0;
		while (num < FNDQTextCount)
		{
			FNDQStr[num] = FNDQTextBase.Substring(num, 1);
			num++;
		}
		FNDQTextOut = 0;
		FNDQTextShow = string.Empty;
		FNDQTextFlug = 1;
	}

	/// <summary>
	/// Same as FC_DQText, except the text clears once fnCloseTime has counted down in
	/// FC_DQTextShow.
	/// </summary>
	public virtual void FC_DQText2(int fnRegistTextNo, string fnString, float fnCloseTime)
	{
		FNDQTextShowNo = fnRegistTextNo;
		FNDQTextBase = fnString;
		FNDQTextCount = FNDQTextBase.Length;
		FNDQTextCloseTime = fnCloseTime;
		int num = 0;
		while (num < FNDQTextCount)
		{
			FNDQStr[num] = FNDQTextBase.Substring(num, 1);
			num++;
		}
		FNDQTextOut = 0;
		FNDQTextShow = string.Empty;
		FNDQTextFlug = 1;
	}

	/// <summary>
	/// Sets its own speed and sets the sound spacing to 0, which turns off the per-letter voice
	/// without touching FC_SetDQText's other values.
	/// </summary>
	public virtual void FC_DQTextNoSound(int fnRegistTextNo, float fnShowSpeed, string fnString)
	{
		FNDQTextShowNo = fnRegistTextNo;
		FNDQTextBase = fnString;
		FNDQTextSpeed = fnShowSpeed;
		FNDQTextSEbyte = 0;
		FNDQTextCount = FNDQTextBase.Length;
		FNDQTextCloseTime = 99f;
		int num = 0;
		while (num < FNDQTextCount)
		{
			FNDQStr[num] = FNDQTextBase.Substring(num, 1);
			num++;
		}
		FNDQTextOut = 0;
		FNDQTextShow = string.Empty;
		FNDQTextFlug = 1;
	}

	/// <summary>
	/// Call every frame. The timer gains 0.1 per call and one character is added once it passes
	/// FNDQTextSpeed; e.g. a speed of 0.25 reveals a letter every third call.
	/// </summary>
	public virtual void FC_DQTextShow()
	{
		FNDQTextTimer += 0.1f;
		if (!(FNDQTextTimer <= FNDQTextSpeed))
		{
			FNDQTextTimer = 0f;
			if (FNDQTextFlug == 1)
			{
				FNDQTextShow = RuntimeServices.op_Addition(FNDQTextShow, FNDQStr[FNDQTextOut]);
				if (FNDQTextShowNo == 1)
				{
					textMessage.text = FNDQTextShow;
				}
				else if (FNDQTextShowNo == 2)
				{
					textSophieShopMessage.text = FNDQTextShow;
				}
				else if (FNDQTextShowNo == 3)
				{
					textStorageMessage.text = FNDQTextShow;
				}
				// Spaces never count toward the voice. With FNDQTextSEbyte 2 the clip plays on
				// every second non-space letter.
				if (!RuntimeServices.EqualityOperator(FNDQStr[FNDQTextOut], " ") && FNDQTextSEbyte > 0)
				{
					FNDQTextSEbyteTimeLoop++;
					if (FNDQTextSEbyte <= FNDQTextSEbyteTimeLoop)
					{
						FN_SeVoiceSource.volume = FNDQTextVolume;
						FN_SeVoiceSource.PlayOneShot(TomSeVoice.SeVoiceList[FNDQTextSE]);
						FNDQTextSEbyteTimeLoop = 0;
					}
				}
				FNDQTextOut++;
				// After the last character the split list is emptied and the flag drops to 0, so
				// later calls only run the close countdown.
				if (FNDQTextOut > FNDQTextCount - 1)
				{
					FNDQStr.Clear();
					FNDQTextFlug = 0;
				}
			}
		}
		// Counts down by 0.1 per call only for values between 0 and 99, so 99 never closes. Once
		// the value reaches 0 or less the target text is blanked on every call until a new message
		// resets it.
		if (!(FNDQTextCloseTime <= 0f) && !(FNDQTextCloseTime >= 99f))
		{
			FNDQTextCloseTime -= 0.1f;
		}
		else if (!(FNDQTextCloseTime > 0f))
		{
			if (FNDQTextShowNo == 1)
			{
				textMessage.text = string.Empty;
			}
			else if (FNDQTextShowNo == 2)
			{
				textSophieShopMessage.text = string.Empty;
			}
			else if (FNDQTextShowNo == 3)
			{
				textStorageMessage.text = string.Empty;
			}
			FNDQTextCloseTime = 0f;
		}
	}

	/// <summary>
	/// The result is truncated, e.g. (0,0)-(3,4) gives 5 but (0,0)-(1,1) gives 1.
	/// </summary>
	public virtual int FC_DistanceCalculation(int fnAposX, int fnAposY, int fnBposX, int fnBposY)
	{
		return (int)Mathf.Sqrt((fnAposX - fnBposX) * (fnAposX - fnBposX) + (fnAposY - fnBposY) * (fnAposY - fnBposY));
	}

	/// <summary>
	/// "show" sets local x to fnPosX; any other command sets local x to -700.
	/// </summary>
	public virtual void FC_UIObjTransformX(string fnCommand, string fnFiles, float fnPosX)
	{
		Transform transform = GameObject.Find(fnFiles).GetComponent(typeof(Transform)) as Transform;
		if (fnCommand == "show")
		{
			float num = fnPosX;
			Vector3 localPosition = transform.localPosition;
			localPosition.x = num;
			transform.localPosition = localPosition;
			return;
		}
		int num3 = -700;
		Vector3 localPosition2 = transform.localPosition;
		localPosition2.x = num3;
		transform.localPosition = localPosition2;
	}

	public virtual void FC_UIImageDisplay(string fnCommand, string fnFiles)
	{
		Image image = GameObject.Find(fnFiles).GetComponent("Image") as Image;
		// Only the exact string "show" enables the image; every other value disables it.
		image.enabled = fnCommand == "show";
	}

	public virtual void FC_UITextDisplay(string fnCommand, string fnFiles, string fnText)
	{
		Text text = GameObject.Find(fnFiles).GetComponent("Text") as Text;
		if (fnCommand == "show")
		{
			text.text = fnText;
		}
		else
		{
			text.text = string.Empty;
		}
	}

	/// <summary>
	/// Plays at once at full given volume and looping, and cancels any fade in progress by setting
	/// the flag to 0.
	/// </summary>
	public virtual void FC_BgMusicPlay(int FNvalA, float FNfloD)
	{
		FN_BgMusicSource.clip = BgMusicList[FNvalA];
		FN_BgMusicSource.volume = FNfloD;
		FN_BgMusicSource.loop = true;
		FN_BgMusicSource.Play();
		FN_BgMusicPlaying = FNvalA;
		FN_BgMusicFadeFlug = 0;
	}

	public virtual void FC_BgMusicVolume(float FNfloD)
	{
		FN_BgMusicSource.volume = FNfloD;
	}

	public virtual void FC_BgMusicStop()
	{
		FN_BgMusicSource.Stop();
	}

	public virtual int FC_BgGetPlayMusic()
	{
		return FN_BgMusicPlaying;
	}

	/// <summary>
	/// Starts the clip at 0.1 volume. FC_BgMusicFade then raises it by FNfloB per step up to
	/// FNfloA, and FNfloA is capped at 1.
	/// </summary>
	public virtual void FC_BgMusicFadeIn(int FNvalA, float FNfloA, float FNfloB)
	{
		FN_BgMusicSource.clip = BgMusicList[FNvalA];
		FN_BgMusicSelectSource = BgMusicList[FNvalA];
		FN_BgMusicVolumeMax = FNfloA;
		if (!(FN_BgMusicVolumeMax <= 1f))
		{
			FN_BgMusicVolumeMax = 1f;
		}
		FN_BgMusicVolume = 0.1f;
		FN_BgMusicSource.volume = FN_BgMusicVolume;
		FN_BgMusicSource.loop = true;
		FN_BgMusicSource.Play();
		FN_BgMusicVolFade = FNfloB;
		FN_BgMusicPlaying = FNvalA;
		FN_BgMusicFadeFlug = 1;
	}

	/// <summary>
	/// Fades whatever FN_BgMusicPlaying names down from the current volume by FNfloA per step;
	/// FC_BgMusicFade stops it and resets the index to 0.
	/// </summary>
	public virtual void FC_BgMusicFadeOut(float FNfloA)
	{
		FN_BgMusicSource.clip = BgMusicList[FN_BgMusicPlaying];
		FN_BgMusicSelectSource = BgMusicList[FN_BgMusicPlaying];
		FN_BgMusicVolFade = FNfloA;
		FN_BgMusicVolume = FN_BgMusicSource.volume;
		FN_BgMusicFadeFlug = -1;
	}

	/// <summary>
	/// The playing index switches to FNvalA right away, before the audible change. FC_BgMusicFade
	/// fades the old clip out, then fades FNvalA in toward FNfloA using the same step FNfloB.
	/// </summary>
	public virtual void FC_BgMusicSwichFadePlay(int FNvalA, float FNfloA, float FNfloB)
	{
		FN_BgMusicSource.clip = BgMusicList[FN_BgMusicPlaying];
		FN_BgMusicSelectSource = BgMusicList[FN_BgMusicPlaying];
		FN_BgMusicSwichSource = BgMusicList[FNvalA];
		FN_BgMusicVolumeMax = FNfloA;
		FN_BgMusicVolFade = FNfloB;
		FN_BgMusicVolume = FN_BgMusicSource.volume;
		FN_BgMusicPlaying = FNvalA;
		FN_BgMusicFadeFlug = 2;
	}

	/// <summary>
	/// Call every frame. The flag means 1 fade in, -1 fade out, 2 switch, 0 idle, and one volume
	/// step runs once the timer passes 1, roughly every tenth call.
	/// </summary>
	public virtual void FC_BgMusicFade()
	{
		FN_BgMusicTimer += 0.1f;
		if (!(FN_BgMusicTimer <= 1f))
		{
			FN_BgMusicTimer = 0f;
			if (FN_BgMusicFadeFlug == 1)
			{
				FN_BgMusicVolume += FN_BgMusicVolFade;
				// Fade-in example: max 0.8, step 0.2 gives 0.3, 0.5, 0.7, then 0.9 is clamped to
				// 0.8 and the fade ends.
				if (FN_BgMusicVolume > FN_BgMusicVolumeMax || !(FN_BgMusicVolume <= 1f))
				{
					FN_BgMusicVolume = FN_BgMusicVolumeMax;
					FN_BgMusicFadeFlug = 0;
				}
				FN_BgMusicSource.volume = FN_BgMusicVolume;
			}
			else if (FN_BgMusicFadeFlug == -1 || FN_BgMusicFadeFlug == 2)
			{
				FN_BgMusicSource.clip = FN_BgMusicSelectSource;
				FN_BgMusicVolume -= FN_BgMusicVolFade;
				// Fade-out ends only when the volume goes below zero, e.g. 0.5 with step 0.25
				// gives 0.25, 0, then -0.25, which stops.
				if (!(FN_BgMusicVolume >= 0f))
				{
					FN_BgMusicVolume = 0f;
					FN_BgMusicSource.Stop();
					if (FN_BgMusicFadeFlug == -1)
					{
						FN_BgMusicPlaying = 0;
						FN_BgMusicFadeFlug = 0;
					}
					else if (FN_BgMusicFadeFlug == 2)
					{
						// For a switch, the new clip restarts at 0.1 and the flag turns into a
						// fade-in. That fade-in uses the max and step stored by
						// FC_BgMusicSwichFadePlay.
						FN_BgMusicSource.clip = FN_BgMusicSwichSource;
						FN_BgMusicVolume = 0.1f;
						FN_BgMusicSource.volume = FN_BgMusicVolume;
						FN_BgMusicSource.loop = true;
						FN_BgMusicSource.Play();
						FN_BgMusicFadeFlug = 1;
					}
				}
				FN_BgMusicSource.volume = FN_BgMusicVolume;
			}
		}
	}

	/// <summary>
	/// This and the FC_NaMusic* methods below work like the FC_BgMusic* ones, but on the separate
	/// FN_NaMusicSource, NaMusicList and their own fade fields. Both channels can fade at the same
	/// time.
	/// </summary>
	public virtual void FC_NaMusicPlay(int FNvalA, float FNfloD)
	{
		FN_NaMusicSource.clip = NaMusicList[FNvalA];
		FN_NaMusicSource.volume = FNfloD;
		FN_NaMusicSource.loop = true;
		FN_NaMusicSource.Play();
		FN_NaMusicPlaying = FNvalA;
		FN_NaMusicFadeFlug = 0;
	}

	public virtual void FC_NaMusicVolume(float FNfloD)
	{
		FN_NaMusicSource.volume = FNfloD;
	}

	public virtual void FC_NaMusicStop()
	{
		FN_NaMusicSource.Stop();
	}

	public virtual int FC_NaGetPlayMusic()
	{
		return FN_NaMusicPlaying;
	}

	public virtual void FC_NaMusicFadeIn(int FNvalA, float FNfloA, float FNfloB)
	{
		FN_NaMusicSource.clip = NaMusicList[FNvalA];
		FN_NaMusicSelectSource = NaMusicList[FNvalA];
		FN_NaMusicVolumeMax = FNfloA;
		if (!(FN_NaMusicVolumeMax <= 1f))
		{
			FN_NaMusicVolumeMax = 1f;
		}
		FN_NaMusicVolume = 0.1f;
		FN_NaMusicSource.volume = FN_NaMusicVolume;
		FN_NaMusicSource.loop = true;
		FN_NaMusicSource.Play();
		FN_NaMusicVolFade = FNfloB;
		FN_NaMusicPlaying = FNvalA;
		FN_NaMusicFadeFlug = 1;
	}

	public virtual void FC_NaMusicFadeOut(float FNfloA)
	{
		FN_NaMusicSource.clip = NaMusicList[FN_NaMusicPlaying];
		FN_NaMusicSelectSource = NaMusicList[FN_NaMusicPlaying];
		FN_NaMusicVolFade = FNfloA;
		FN_NaMusicVolume = FN_NaMusicSource.volume;
		FN_NaMusicFadeFlug = -1;
	}

	public virtual void FC_NaMusicSwichFadePlay(int FNvalA, float FNfloA, float FNfloB)
	{
		FN_NaMusicSource.clip = NaMusicList[FN_NaMusicPlaying];
		FN_NaMusicSelectSource = NaMusicList[FN_NaMusicPlaying];
		FN_NaMusicSwichSource = NaMusicList[FNvalA];
		FN_NaMusicVolumeMax = FNfloA;
		FN_NaMusicVolFade = FNfloB;
		FN_NaMusicVolume = FN_NaMusicSource.volume;
		FN_NaMusicPlaying = FNvalA;
		FN_NaMusicFadeFlug = 2;
	}

	/// <summary>
	/// Same state machine as FC_BgMusicFade, driving only the Na channel; it must also be called
	/// every frame.
	/// </summary>
	public virtual void FC_NaMusicFade()
	{
		FN_NaMusicTimer += 0.1f;
		if (!(FN_NaMusicTimer <= 1f))
		{
			FN_NaMusicTimer = 0f;
			if (FN_NaMusicFadeFlug == 1)
			{
				FN_NaMusicVolume += FN_NaMusicVolFade;
				if (FN_NaMusicVolume > FN_NaMusicVolumeMax || !(FN_NaMusicVolume <= 1f))
				{
					FN_NaMusicVolume = FN_NaMusicVolumeMax;
					FN_NaMusicFadeFlug = 0;
				}
				FN_NaMusicSource.volume = FN_NaMusicVolume;
			}
			else if (FN_NaMusicFadeFlug == -1 || FN_NaMusicFadeFlug == 2)
			{
				FN_NaMusicSource.clip = FN_NaMusicSelectSource;
				FN_NaMusicVolume -= FN_NaMusicVolFade;
				if (!(FN_NaMusicVolume >= 0f))
				{
					FN_NaMusicVolume = 0f;
					FN_NaMusicSource.Stop();
					if (FN_NaMusicFadeFlug == -1)
					{
						FN_NaMusicPlaying = 0;
						FN_NaMusicFadeFlug = 0;
					}
					else if (FN_NaMusicFadeFlug == 2)
					{
						FN_NaMusicSource.clip = FN_NaMusicSwichSource;
						FN_NaMusicVolume = 0.1f;
						FN_NaMusicSource.volume = FN_NaMusicVolume;
						FN_NaMusicSource.loop = true;
						FN_NaMusicSource.Play();
						FN_NaMusicFadeFlug = 1;
					}
				}
				FN_NaMusicSource.volume = FN_NaMusicVolume;
			}
		}
	}

	/// <summary>
	/// PlayOneShot lets new effects overlap ones already playing, but the volume set here applies
	/// to the whole source.
	/// </summary>
	public virtual void FC_SeSoundPlay(int FNvalA, float FNfloD)
	{
		FN_SeSoundSource.volume = FNfloD;
		FN_SeSoundSource.PlayOneShot(SeSoundList[FNvalA]);
	}

	/// <summary>
	/// Plays on the first call, then once every fnSetTime calls; e.g. fnSetTime 3 plays on calls 1,
	/// 4, 7. SeSoundLoopTime is shared by every caller of this method.
	/// </summary>
	public virtual void FC_SeSoundPlayVW(int FNvalA, float FNfloD, int fnSetTime)
	{
		if (SeSoundLoopTime == 0)
		{
			FN_SeSoundSource.volume = FNfloD;
			FN_SeSoundSource.PlayOneShot(SeSoundList[FNvalA]);
		}
		SeSoundLoopTime++;
		if (SeSoundLoopTime >= fnSetTime)
		{
			SeSoundLoopTime = 0;
		}
	}

	/// <summary>
	/// Identical throttle with its own counter, so two repeating sounds can be spaced
	/// independently.
	/// </summary>
	public virtual void FC_SeSoundPlayVWA(int FNvalA, float FNfloD, int fnSetTime)
	{
		if (SeSoundLoopTimeA == 0)
		{
			FN_SeSoundSource.volume = FNfloD;
			FN_SeSoundSource.PlayOneShot(SeSoundList[FNvalA]);
		}
		SeSoundLoopTimeA++;
		if (SeSoundLoopTimeA >= fnSetTime)
		{
			SeSoundLoopTimeA = 0;
		}
	}

	public virtual void FC_SeSoundVolume(float FNfloD)
	{
		FN_SeSoundSource.volume = FNfloD;
	}

	public virtual void FC_SeSoundStop()
	{
		FN_SeSoundSource.Stop();
	}

	/// <summary>
	/// Uses the same source and clip list that FC_DQTextShow plays per letter, so its volume
	/// setting also affects message voices.
	/// </summary>
	public virtual void FC_SeVoicePlay(int fnVoiceNo, float fnVolume)
	{
		FN_SeVoiceSource.volume = fnVolume;
		FN_SeVoiceSource.PlayOneShot(TomSeVoice.SeVoiceList[fnVoiceNo]);
	}

	public virtual void FC_SeVoiceVolume(float fnVolume)
	{
		FN_SeVoiceSource.volume = fnVolume;
	}

	public virtual void FC_SeVoiceStop()
	{
		FN_SeVoiceSource.Stop();
	}
}

public partial class TowerOfMevius : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Records which button fired without acting on it: sets UIbtnNo to a slot number and writes
	/// the action name into UIbtnName at that slot. Most handlers below follow this pattern, so
	/// UIbtnName needs at least 59 entries, since slot 58 is the highest used.
	/// </summary>
	public virtual void FC_UIbtn78EventTrigger ()
	{
		this.UIbtnNo = 39;
		this.UIbtnName[this.UIbtnNo] = "SophieItemBuyClick";
	}
	public virtual void FC_UIbtn79EventTrigger ()
	{
		this.UIbtnNo = 40;
		this.UIbtnName[this.UIbtnNo] = "SophieItemCancelClick";
	}
	public virtual void FC_UIbtn80EventTrigger ()
	{
		this.UIbtnNo = 41;
		this.UIbtnName[this.UIbtnNo] = "PlayerStatusCloselClick";
	}
	public virtual void FC_UIbtn81EventTrigger ()
	{
		this.UIbtnNo = 42;
		this.UIbtnName[this.UIbtnNo] = "AffiliateBonusClick";
	}
	public virtual void FC_UIbtn82EventTrigger ()
	{
		this.UIbtnNo = 43;
		this.UIbtnName[this.UIbtnNo] = "FloorExitClick";
	}
	public virtual void FC_UIbtn83EventTrigger ()
	{
		this.UIbtnNo = 44;
		this.UIbtnSubNo = 1;
		// Buttons 83, 84 and 85 share this action name but get separate slots (44 to 46).
		// UIbtnSubNo is the only value that tells which list entry (1, 2 or 3) was pressed.
		this.UIbtnName[this.UIbtnNo] = "SophieMenuListx10Click";
	}
	public virtual void FC_UIbtn84EventTrigger ()
	{
		this.UIbtnNo = 45;
		this.UIbtnSubNo = 2;
		this.UIbtnName[this.UIbtnNo] = "SophieMenuListx10Click";
	}
	public virtual void FC_UIbtn85EventTrigger ()
	{
		this.UIbtnNo = 46;
		this.UIbtnSubNo = 3;
		this.UIbtnName[this.UIbtnNo] = "SophieMenuListx10Click";
	}
	public virtual void FC_UIbtn86EventTrigger ()
	{
		// Unlike the surrounding handlers, this one acts at once: it plays a sound through
		// FC_SeSoundPlay, then opens an external web page in the system browser.
		this.FC_SeSoundPlay (1, 0.6f);
		UnityEngine.Application.OpenURL ("http://author-blog.example/blog-entry-66.html");
	}
	public virtual void FC_UIbtn87EventTrigger ()
	{
		this.UIbtnNo = 47;
		this.UIbtnName[this.UIbtnNo] = "TestDataClick";
	}
	public virtual void FC_UIbtn88EventTrigger ()
	{
		// Acts directly rather than recording a slot: it forces PlayerHp to a large negative
		// value, then hides the give-up button.
		this.PlayerHp = -2000;
		this.FC_TowerFloorGiveUpBtn ("hide");
	}
	public virtual void FC_UIbtn89EventTrigger ()
	{
		// Buttons 89 to 92 form two On/Off pairs that share sub numbers: 89 and 91 use sub 8, and
		// 90 and 92 use sub 9.
		this.UIbtnNo = 49;
		this.UIbtnSubNo = 8;
		this.UIbtnName[this.UIbtnNo] = "FloorScroolOn";
	}
	public virtual void FC_UIbtn90EventTrigger ()
	{
		this.UIbtnNo = 50;
		this.UIbtnSubNo = 9;
		this.UIbtnName[this.UIbtnNo] = "FloorScroolOn";
	}
	public virtual void FC_UIbtn91EventTrigger ()
	{
		this.UIbtnNo = 51;
		this.UIbtnSubNo = 8;
		this.UIbtnName[this.UIbtnNo] = "FloorScroolOff";
	}
	public virtual void FC_UIbtn92EventTrigger ()
	{
		this.UIbtnNo = 52;
		this.UIbtnSubNo = 9;
		this.UIbtnName[this.UIbtnNo] = "FloorScroolOff";
	}
	public virtual void FC_UIbtn93EventTrigger ()
	{
		// Buttons 93 and 94 both write slot 15, and 95 and 96 both write slot 16. UIbtnSubNo (11
		// or 12) is therefore the only record of which storage list was meant.
		this.UIbtnNo = 15;
		this.UIbtnSubNo = 11;
		this.UIbtnName[this.UIbtnNo] = "StorageScroolOn";
	}
	public virtual void FC_UIbtn94EventTrigger ()
	{
		this.UIbtnNo = 15;
		this.UIbtnSubNo = 12;
		this.UIbtnName[this.UIbtnNo] = "StorageScroolOn";
	}
	public virtual void FC_UIbtn95EventTrigger ()
	{
		this.UIbtnNo = 16;
		this.UIbtnSubNo = 11;
		this.UIbtnName[this.UIbtnNo] = "StorageScroolOff";
	}
	public virtual void FC_UIbtn96EventTrigger ()
	{
		this.UIbtnNo = 16;
		this.UIbtnSubNo = 12;
		this.UIbtnName[this.UIbtnNo] = "StorageScroolOff";
	}
	public virtual void FC_UIbtn97EventTrigger ()
	{
		// The two language buttons use adjacent slots: 53 for Japanese and 54 for English.
		this.UIbtnNo = 53;
		this.UIbtnName[this.UIbtnNo] = "LanguageJpnClick";
	}
	public virtual void FC_UIbtn98EventTrigger ()
	{
		this.UIbtnNo = 54;
		this.UIbtnName[this.UIbtnNo] = "LanguageEngClick";
	}
	public virtual void FC_UIbtn99EventTrigger ()
	{
		this.UIbtnNo = 55;
		this.UIbtnName[this.UIbtnNo] = "CompanionSeeClick";
	}
	public virtual void FC_UIbtn100EventTrigger ()
	{
		this.UIbtnNo = 56;
		this.UIbtnName[this.UIbtnNo] = "CameraAngleClick";
	}
	public virtual void FC_UIbtn101EventTrigger ()
	{
		this.UIbtnNo = 57;
		this.UIbtnName[this.UIbtnNo] = "LetsGotoTowerClick";
	}
	public virtual void FC_UIbtn102EventTrigger ()
	{
		this.UIbtnNo = 58;
		this.UIbtnName[this.UIbtnNo] = "CompanionMenuCloseClick";
	}
}

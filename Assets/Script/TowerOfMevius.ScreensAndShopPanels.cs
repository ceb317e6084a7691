/*
 * Drives the show and hide states of the title screen, the affiliate panel and the Sophie shop
 * panels. Every method branches on a command string, usually "show" or "hide", and ignores any
 * other value except where noted. Most methods pass the same command, with a canvas path and a
 * LanguageData entry, to FC_UIImageDisplay, FC_UITextDisplay or FC_UIObjTransformX, which act on
 * each element. Direct field edits move panels between on-screen y positions and y = -500, toggle
 * Image components, and set or blank text fields. The integer Show flags are set to 1 when a panel
 * is shown and to 0 when it is hidden.
 */
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using UnityEngine.UI;

public partial class TowerOfMevius : MonoBehaviour
{
	/// <summary>
	/// Has three layouts: "show" shows both buttons, "notshow" shows the panel with only the return
	/// button, and "hide" removes everything. Any other command leaves the panel unchanged.
	/// </summary>
	public virtual void FC_SetAffiliateScreen(string command, string fnBtn1Mes, string fnBtn2Mes)
	{
		if (command == "show")
		{
			// Both buttons are visible, the bonus button at y = 35 above the return button at y =
			// -35, with captions fnBtn1Mes and fnBtn2Mes.
			this.SBAP_AffiliatePanelTransform.localPosition = new Vector3(this.SBAP_AffiliatePanelTransform.localPosition.x, 0, this.SBAP_AffiliatePanelTransform.localPosition.z);
			this.SBAP_AffiliatePanelShow = 1;
			this.SBAP_AffiliatePanelImage.enabled = true;
			this.SBAP_GetBonusBtnTransform.localPosition = new Vector3(this.SBAP_GetBonusBtnTransform.localPosition.x, 35, this.SBAP_GetBonusBtnTransform.localPosition.z);
			this.SBAP_AffiliateBonusImage.enabled = true;
			this.FC_UIImageDisplay("show", "Canvas/ScreenBoard/AffiliatePanel/GetBonusBtn");
			this.SBAP_GetBonusText.text = fnBtn1Mes;
			this.SBAP_GotoReturnBtnTransform.localPosition = new Vector3(this.SBAP_GotoReturnBtnTransform.localPosition.x, -35, this.SBAP_GotoReturnBtnTransform.localPosition.z);
			this.FC_UIImageDisplay("show", "Canvas/ScreenBoard/AffiliatePanel/GotoReturnBtn");
			this.SBAP_GotoReturnText.text = fnBtn2Mes;
		}
		else
		{
			// Counts as shown, so SBAP_AffiliatePanelShow is 1 as in "show". fnBtn1Mes is not read
			// here.
			if (command == "notshow")
			{
				this.SBAP_AffiliatePanelTransform.localPosition = new Vector3(this.SBAP_AffiliatePanelTransform.localPosition.x, 0, this.SBAP_AffiliatePanelTransform.localPosition.z);
				this.SBAP_AffiliatePanelShow = 1;
				this.SBAP_AffiliatePanelImage.enabled = true;
				// The bonus button goes to y = -500 with its image off. The return button moves to
				// y = 0, the centre of the panel.
				this.SBAP_GetBonusBtnTransform.localPosition = new Vector3(this.SBAP_GetBonusBtnTransform.localPosition.x, -500, this.SBAP_GetBonusBtnTransform.localPosition.z);
				this.SBAP_AffiliateBonusImage.enabled = false;
				this.FC_UIImageDisplay("hide", "Canvas/ScreenBoard/AffiliatePanel/GetBonusBtn");
				this.SBAP_GetBonusText.text = string.Empty;
				this.SBAP_GotoReturnBtnTransform.localPosition = new Vector3(this.SBAP_GotoReturnBtnTransform.localPosition.x, 0, this.SBAP_GotoReturnBtnTransform.localPosition.z);
				this.FC_UIImageDisplay("show", "Canvas/ScreenBoard/AffiliatePanel/GotoReturnBtn");
				this.SBAP_GotoReturnText.text = fnBtn2Mes;
			}
			else
			{
				// Neither message argument is read here. Both captions are blanked.
				if (command == "hide")
				{
					this.SBAP_AffiliatePanelTransform.localPosition = new Vector3(this.SBAP_AffiliatePanelTransform.localPosition.x, -500, this.SBAP_AffiliatePanelTransform.localPosition.z);
					this.SBAP_AffiliatePanelShow = 0;
					this.SBAP_AffiliatePanelImage.enabled = false;
					// Puts the buttons back at their "show" positions, 35 and -35, although they
					// are hidden. A later "notshow" moves them again in any case.
					this.SBAP_GetBonusBtnTransform.localPosition = new Vector3(this.SBAP_GetBonusBtnTransform.localPosition.x, 35, this.SBAP_GetBonusBtnTransform.localPosition.z);
					this.SBAP_AffiliateBonusImage.enabled = false;
					this.FC_UIImageDisplay("hide", "Canvas/ScreenBoard/AffiliatePanel/GetBonusBtn");
					this.SBAP_GetBonusText.text = string.Empty;
					this.SBAP_GotoReturnBtnTransform.localPosition = new Vector3(this.SBAP_GotoReturnBtnTransform.localPosition.x, -35, this.SBAP_GotoReturnBtnTransform.localPosition.z);
					this.FC_UIImageDisplay("hide", "Canvas/ScreenBoard/AffiliatePanel/GotoReturnBtn");
					this.SBAP_GotoReturnText.text = string.Empty;
				}
			}
		}
	}
	/// <summary>
	/// "show" places the title screen at y = 0, fills its texts and enables its three buttons.
	/// "hide" moves it to y = -500 and clears the same fields. fnTomLogo and fnPresented are read
	/// only on "show".
	/// </summary>
	public virtual void FC_SetTitleScreen(string command, string fnTomLogo, string fnPresented)
	{
		if (command == "show")
		{
			this.SBTS_TitleScreenTransform.localPosition = new Vector3(this.SBTS_TitleScreenTransform.localPosition.x, 0, this.SBTS_TitleScreenTransform.localPosition.z);
			this.SBTS_TitleScreenShow = 1;
			this.SBTS_TitleScreenImage.enabled = true;
			this.SBTS_textTomLogo.text = fnTomLogo;
			this.SBTS_textPresented.text = fnPresented;
			// The version line shows the AppVersion field, not a parameter. The Start, Erase and
			// Quit captions come from LanguageData entries 5, 6 and 7.
			this.SBTS_textVersion.text = this.AppVersion;
			this.SBTS_TitleScreenStartBtn.enabled = true;
			this.SBTS_TitleScreenEraseBtn.enabled = true;
			this.SBTS_TitleScreenQuitBtn.enabled = true;
			this.SBTS_TitleScreenStartText.text = this.LanguageData[5];
			this.SBTS_TitleScreenEraseText.text = this.LanguageData[6];
			this.SBTS_TitleScreenQuitText.text = this.LanguageData[7];
			this.FC_UIImageDisplay(command, "Canvas/ScreenBoard/TitleScreen/WebButton");
			// The web button gets its caption from LanguageData[126]. The command is forwarded
			// unchanged to both helpers.
			this.FC_UITextDisplay(command, "Canvas/ScreenBoard/TitleScreen/WebButton/textButton", this.LanguageData[126]);
		}
		else
		{
			if (command == "hide")
			{
				this.SBTS_TitleScreenTransform.localPosition = new Vector3(this.SBTS_TitleScreenTransform.localPosition.x, -500, this.SBTS_TitleScreenTransform.localPosition.z);
				this.SBTS_TitleScreenShow = 0;
				this.SBTS_TitleScreenImage.enabled = false;
				this.SBTS_textTomLogo.text = string.Empty;
				this.SBTS_textPresented.text = string.Empty;
				this.SBTS_textVersion.text = string.Empty;
				this.SBTS_TitleScreenStartBtn.enabled = false;
				this.SBTS_TitleScreenEraseBtn.enabled = false;
				this.SBTS_TitleScreenQuitBtn.enabled = false;
				this.SBTS_TitleScreenStartText.text = string.Empty;
				this.SBTS_TitleScreenEraseText.text = string.Empty;
				this.SBTS_TitleScreenQuitText.text = string.Empty;
				this.FC_UIImageDisplay(command, "Canvas/ScreenBoard/TitleScreen/WebButton");
				this.FC_UITextDisplay(command, "Canvas/ScreenBoard/TitleScreen/WebButton/textButton", string.Empty);
			}
		}
	}
	/// <summary>
	/// Has no command branch, so it passes the same filled-in texts whatever fnCommand is. The
	/// helpers receive the command along with every path under Canvas/SophieShop/CompanionMenu.
	/// </summary>
	public virtual void FC_SophieShopCompanionMenuPanel(string fnCommand, int fnCompanionCost)
	{
		string fnObjName = null;
		string fnText = null;
		fnObjName = "Canvas/SophieShop/CompanionMenu";
		this.FC_UIImageDisplay(fnCommand, fnObjName);
		this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/textCompanionMenu"), this.LanguageData[133]);
		// Builds the cost line as label, space, number, " Qt". For example, with fnCompanionCost =
		// 150 it is LanguageData[132] + " 150 Qt". The int is boxed so that
		// RuntimeServices.op_Addition can concatenate it.
		fnText = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.LanguageData[132], " "), (object) fnCompanionCost), " Qt");
		this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/textCost"), fnText);
		this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/btnLetsTower"));
		// The Let's Tower button caption joins LanguageData entries 91 and 92 with no separator.
		fnText = RuntimeServices.op_Addition(this.LanguageData[91], this.LanguageData[92]);
		this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/btnLetsTower/textLetsTower"), fnText);
		this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/btnCloseCompanionMenu"));
		// The close button reuses LanguageData[105], the same caption as the close button of the
		// talk menu.
		this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/btnCloseCompanionMenu/textCloseTresureMenuButton"), this.LanguageData[105]);
	}
	/// <summary>
	/// Handles the shop's shared elements: the scene title, the text box and the Qt balance panel.
	/// </summary>
	public virtual void FC_SophieShopEtcPanel(string fnCommand)
	{
		string fnObjName = null;
		if (fnCommand == "show")
		{
			fnObjName = "Canvas/SophieShop/";
			this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "SceneTitle"));
			this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "SceneTitle/textSceneTitle"), this.LanguageData[90]);
			this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "TextBox"));
			this.QutiePanel.enabled = true;
			// The balance is PlayerQt formatted by FC_StringValueComma, followed by " Qt".
			this.textQutie.text = RuntimeServices.op_Addition(this.FC_StringValueComma(this.PlayerQt), " Qt");
		}
		else
		{
			if (fnCommand == "hide")
			{
				fnObjName = "Canvas/SophieShop/";
				this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "SceneTitle"));
				this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "SceneTitle/textSceneTitle"), string.Empty);
				this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "TextBox"));
				this.QutiePanel.enabled = false;
				this.textQutie.text = string.Empty;
			}
		}
	}
	/// <summary>
	/// Shows the level and HP summary at y = 105 or hides it at y = -500. It is called from
	/// FC_SophieShopButton with that method's command.
	/// </summary>
	public virtual void FC_SophieShopStatusMiniPanel(string command)
	{
		if (command == "show")
		{
			// The panel's Image is found through GetComponent(typeof(Image)) on each call instead
			// of through a stored reference.
			this.SSminiHpPanel.transform.localPosition = new Vector3(this.SSminiHpPanel.transform.localPosition.x, 105, this.SSminiHpPanel.transform.localPosition.z);
			((Image) this.SSminiHpPanel.GetComponent(typeof(Image))).enabled = true;
			// The level number is made into a string by concatenating an empty string with
			// PlayerLv.
			this.textSSminiPlayerMarkLv.text = "Lv.";
			this.textSSminiPlayerLv.text = RuntimeServices.op_Addition(string.Empty, (object) this.PlayerLv);
			this.textSSminiPlayerMarkHart.text = "♥";
			// The max-HP gauge is set to a full x scale of 1 and serves as the background of the
			// current-HP bar.
			this.SSminiMaxHpGauge.transform.localScale = new Vector3(1, this.SSminiMaxHpGauge.transform.localScale.y, this.SSminiMaxHpGauge.transform.localScale.z);
			((Image) this.SSminiMaxHpGauge.GetComponent(typeof(Image))).enabled = true;
			// The HP bar's x scale is the ratio of current to maximum HP. For example, PlayerHp 30
			// and PlayerHpMax 120 give 0.25, so a quarter of the bar is drawn. The y and z scales
			// are kept.
			this.SSminiHpGauge.transform.localScale = new Vector3(UnityBuiltins.parseFloat(this.PlayerHp) / UnityBuiltins.parseFloat(this.PlayerHpMax), this.SSminiHpGauge.transform.localScale.y, this.SSminiHpGauge.transform.localScale.z);
			((Image) this.SSminiHpGauge.GetComponent(typeof(Image))).enabled = true;
		}
		else
		{
			// Hiding turns off the gauge Images without resetting their scales. The next "show"
			// recomputes the HP ratio.
			if (command == "hide")
			{
				this.SSminiHpPanel.transform.localPosition = new Vector3(this.SSminiHpPanel.transform.localPosition.x, -500, this.SSminiHpPanel.transform.localPosition.z);
				((Image) this.SSminiHpPanel.GetComponent(typeof(Image))).enabled = false;
				this.textSSminiPlayerLv.text = string.Empty;
				this.textSSminiPlayerMarkLv.text = string.Empty;
				this.textSSminiPlayerMarkHart.text = string.Empty;
				((Image) this.SSminiMaxHpGauge.GetComponent(typeof(Image))).enabled = false;
				((Image) this.SSminiHpGauge.GetComponent(typeof(Image))).enabled = false;
			}
		}
	}
	/// <summary>
	/// Toggles the shop's seven navigation buttons and the status mini panel together, then sets
	/// each button's x offset for the given command.
	/// </summary>
	public virtual void FC_SophieShopButton(string command)
	{
		this.FC_UIImageDisplay(command, "TowerButton");
		this.FC_UIImageDisplay(command, "CompanionButton");
		this.FC_UIImageDisplay(command, "BedroomButton");
		this.FC_UIImageDisplay(command, "StorageButton");
		this.FC_UIImageDisplay(command, "SophieButton");
		this.FC_UIImageDisplay(command, "TresureBoxButton");
		this.FC_UIImageDisplay(command, "BacktoTitleButton");
		// The mini panel gets the same command. On "show" it reads PlayerLv, PlayerHp and
		// PlayerHpMax at this point.
		this.FC_SophieShopStatusMiniPanel(command);
		if (command == "show")
		{
			// The x values vary per button, from 256 for the Tower and Companion buttons to -248
			// for the Back to Title button.
			this.FC_UIObjTransformX(command, "TowerButton", 256);
			this.FC_UIObjTransformX(command, "CompanionButton", 256);
			this.FC_UIObjTransformX(command, "BedroomButton", 230);
			this.FC_UIObjTransformX(command, "StorageButton", 56);
			this.FC_UIObjTransformX(command, "SophieButton", -194);
			this.FC_UIObjTransformX(command, "TresureBoxButton", 59);
			this.FC_UIObjTransformX(command, "BacktoTitleButton", -248);
			this.FC_UIObjTransformX(command, "BacktoTitleButton", -248);
		}
		else
		{
			if (command == "hide")
			{
				// On "hide" every button gets an x of 0 through the same helper, with "hide"
				// passed as its command.
				this.FC_UIObjTransformX(command, "TowerButton", 0);
				this.FC_UIObjTransformX(command, "CompanionButton", 0);
				this.FC_UIObjTransformX(command, "BedroomButton", 0);
				this.FC_UIObjTransformX(command, "StorageButton", 0);
				this.FC_UIObjTransformX(command, "SophieButton", 0);
				this.FC_UIObjTransformX(command, "TresureBoxButton", 0);
				this.FC_UIObjTransformX(command, "BacktoTitleButton", 0);
			}
		}
	}
	/// <summary>
	/// Builds the talk menu under Canvas/SophieShop/SophieTalkMenu: a header and five option
	/// buttons. Their captions come in order from LanguageData entries 100 through 105.
	/// </summary>
	public virtual void FC_SophieTalkMenuPanel(string fnCommand)
	{
		string fnObjName = null;
		if (fnCommand == "show")
		{
			fnObjName = "Canvas/SophieShop/SophieTalkMenu";
			this.FC_UIImageDisplay(fnCommand, fnObjName);
			this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/textTalkMenu"), this.LanguageData[100]);
			this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuCondition"));
			this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuCondition/textConditionBtn"), this.LanguageData[101]);
			this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuBuy"));
			this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuBuy/textBuyBtn"), this.LanguageData[102]);
			this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuSales"));
			this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuSales/textSalesBtn"), this.LanguageData[103]);
			this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuStatus"));
			this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuStatus/textStatusBtn"), this.LanguageData[104]);
			this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuCloseTalkMenu"));
			// LanguageData[105] is the close caption that FC_SophieShopCompanionMenuPanel also
			// uses.
			this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuCloseTalkMenu/textCloseTalkMenuBtn"), this.LanguageData[105]);
		}
		else
		{
			// Visits the same elements in the same order as "show", with every caption blanked.
			if (fnCommand == "hide")
			{
				fnObjName = "Canvas/SophieShop/SophieTalkMenu";
				this.FC_UIImageDisplay(fnCommand, fnObjName);
				this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/textTalkMenu"), string.Empty);
				this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuCondition"));
				this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuCondition/textConditionBtn"), string.Empty);
				this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuBuy"));
				this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuBuy/textBuyBtn"), string.Empty);
				this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuSales"));
				this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuSales/textSalesBtn"), string.Empty);
				this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuStatus"));
				this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuStatus/textStatusBtn"), string.Empty);
				this.FC_UIImageDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuCloseTalkMenu"));
				this.FC_UITextDisplay(fnCommand, RuntimeServices.op_Addition(fnObjName, "/MenuCloseTalkMenu/textCloseTalkMenuBtn"), string.Empty);
			}
		}
	}
}

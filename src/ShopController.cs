/*
 * Runs the upgrade shop for three player improvements: damage, health and speed. It reads and
 * writes player experience and improvement levels through the shared GameLogic instance. A
 * purchase takes two steps: buyImpro checks the level cap and cost, opens the confirm dialog and
 * stores the chosen id under the PlayerPrefs key "Shop_BuyImpro". confirmMenuAccept then reads
 * that id back and applies the purchase. Both paths end in confirmMenuCancel, which clears the
 * pending id, restores the menu monster and redraws the labels and buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour {

	public GameObject subConfirmMenuBuy;
	public Text subConfirmText;
	public Text subConfirmCost;

	[Space(10)]
	public Text txtPlayerLevel;
	public Text txtPlayerExp;

	[Space(10)]
	public Text txtImproDamage;
	public Text txtImproHealth;
	public Text txtImproSpeed;
	
	[Space(5)]
	public Text txtGameExp;

	[Space(10)]
	public Image imgButDamage;
	public Image imgButHealth;
	public Image imgButSpeed;
	[Space(5)]
	public Sprite sprButActivePlus;
	public Sprite sprButInActivePlus;

	// Use this for initialization
	void Start () {
		// Clears any pending choice left from an earlier session, so that Accept cannot apply a
		// purchase the player never confirmed in this scene.
		PlayerPrefs.DeleteKey("Shop_BuyImpro");
		subConfirmMenuBuy.SetActive(false);
		updateInterfaceElement();
	}

	public void updateInterfaceElement() {
		txtPlayerLevel.text = "Level: " + GameLogic.LinkOnObj.getPlayerLevel();
		txtPlayerExp.text = "" + GameLogic.LinkOnObj.getPlayerExp();
		txtGameExp.text = "" + GameLogic.LinkOnObj.getPlayerExp();
		// Improve
		txtImproDamage.text = "" + (GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_DAMAGE)+1);
		txtImproHealth.text = "" + (GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_HEALTH)+1);
		txtImproSpeed.text = "" + (GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_SPEED)+1);
		// Button
		imgButDamage.gameObject.SetActive(true);
		imgButHealth.gameObject.SetActive(true);
		imgButSpeed.gameObject.SetActive(true);
		// A level of 8 or more hides the button. Otherwise the sprite shows whether the current
		// experience covers the next upgrade's cost.
		if (GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_DAMAGE) >= 8) {
			imgButDamage.gameObject.SetActive(false);
		} else if (GameLogic.LinkOnObj.getPlayerExp() < getCostImpro(GameLogic.IMPROVE_DAMAGE)) {
			imgButDamage.sprite = sprButInActivePlus;
		} else {
			imgButDamage.sprite = sprButActivePlus;
		}
		if (GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_HEALTH) >= 8) {
			imgButHealth.gameObject.SetActive(false);
		} else if (GameLogic.LinkOnObj.getPlayerExp() < getCostImpro(GameLogic.IMPROVE_HEALTH)) {
			imgButHealth.sprite = sprButInActivePlus;
		} else {
			imgButHealth.sprite = sprButActivePlus;
		}
		if (GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_SPEED) >= 8) {
			imgButSpeed.gameObject.SetActive(false);
		} else if (GameLogic.LinkOnObj.getPlayerExp() < getCostImpro(GameLogic.IMPROVE_SPEED)) {
			imgButSpeed.sprite = sprButInActivePlus;
		} else {
			imgButSpeed.sprite = sprButActivePlus;
		}
		// Skin
		GameLogic.LinkOnObj.SkinController.changeSkin(GameLogic.LinkOnObj.objMenuMonster, GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_DAMAGE), GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_HEALTH), GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_SPEED));
		GameLogic.LinkOnObj.updateNickName();
	}

	public void buyImpro(int improID) {
		// Improve level max
		if (GameLogic.LinkOnObj.getPlayerImprove(improID) >= 8) {
			return;
		}
		// The id is stored only when the dialog actually opened, which means the player could
		// afford the upgrade.
		if (showConfirmMenu(improID)) {
			PlayerPrefs.SetInt("Shop_BuyImpro", improID);
		}
	}

	public bool showConfirmMenu(int improID) {
		if (GameLogic.LinkOnObj.getPlayerExp() < getCostImpro(improID)) {
			return false;
		}
		subConfirmMenuBuy.SetActive(true);
		// Hides the monster UI while the dialog is open; confirmMenuCancel shows it again.
		GameLogic.LinkOnObj.menuMonsterController.objUIMonster.SetActive(false);
		if (improID == GameLogic.IMPROVE_DAMAGE) {
			subConfirmText.text = "Do you really want to improve your <color=green>damage</color>?";
		} else if (improID == GameLogic.IMPROVE_SPEED) {
			subConfirmText.text = "Do you really want to improve your <color=green>speed</color>?";
		} else if (improID == GameLogic.IMPROVE_HEALTH) {
			subConfirmText.text = "Do you really want to improve your max <color=green>health</color>?";
		}
		subConfirmCost.text = "" + getCostImpro(improID);
		return true;
	}

	private int getCostImpro(int improID) {
		// The cost rises linearly with the current level; at level 2 it is the base cost plus
		// twice the growth value.
		return All_Variables.shopImproCost + All_Variables.shopImproCostGrowth * GameLogic.LinkOnObj.getPlayerImprove(improID);
	}

	public void confirmMenuAccept() {
		int improID = PlayerPrefs.GetInt("Shop_BuyImpro");
		// PlayerPrefs.GetInt returns 0 for a missing key, so an id of zero or below is treated as
		// no pending purchase.
		if (improID <= 0) {
			return;
		}
		// The cost is taken before the level is raised, so the player pays the price of the level
		// being bought.
		GameLogic.LinkOnObj.setPlayerExp(GameLogic.LinkOnObj.getPlayerExp()-getCostImpro(improID));
		GameLogic.LinkOnObj.setPlayerImprove(improID, GameLogic.LinkOnObj.getPlayerImprove(improID)+1);
		GameLogic.LinkOnObj.savePlayerData();
		// Reuses the cancel teardown to close the dialog and refresh the screen.
		confirmMenuCancel();
	}

	public void confirmMenuCancel() {
		PlayerPrefs.DeleteKey("Shop_BuyImpro");
		// Count lvl again
		GameLogic.LinkOnObj.countedPlayerLevel();
		// Change back skin because its improvement menu
		GameLogic.LinkOnObj.SkinController.changeSkin(GameLogic.LinkOnObj.objMenuMonster, GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_DAMAGE), GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_HEALTH), GameLogic.LinkOnObj.getPlayerImprove(GameLogic.IMPROVE_SPEED));
		GameLogic.LinkOnObj.menuMonsterController.objUIMonster.SetActive(true);
		subConfirmMenuBuy.SetActive(false);
		updateInterfaceElement();
	}
	
}

/*
 * Shrinks the player's and an enemy's health bars by pulling each bar's right edge left in
 * proportion to missing health, using values from GameLogic.LinkOnObj.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInterfaceController : MonoBehaviour {

	public GameObject objTextGameEnd;

	public RectTransform trsHPBarUnderPlayer;

    public Button btnTempSpeed;

	public void updateHealthBar() {

		// With max health 100 and health 40, the right offset is -100+1*40 = -60, while the left
		// offset is pinned at 0.
		trsHPBarUnderPlayer.offsetMax = new Vector2 (-100+100/GameLogic.LinkOnObj.getPlayerMaxHealth()*GameLogic.LinkOnObj.getPlayerHealth(), trsHPBarUnderPlayer.offsetMax.y);
		trsHPBarUnderPlayer.offsetMin = new Vector2 (0, trsHPBarUnderPlayer.offsetMin.y);
	}

	public void updateHealthBar(EnemyController enController) {
		
		enController.trsHealthBar.offsetMax = new Vector2 (-100+100/GameLogic.LinkOnObj.getEnemyMaxHealth(enController)*GameLogic.LinkOnObj.getEnemyHealth(enController), enController.trsHealthBar.offsetMax.y);
		enController.trsHealthBar.offsetMin = new Vector2 (0, enController.trsHealthBar.offsetMin.y);
	}
}

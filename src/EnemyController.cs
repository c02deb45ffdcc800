using UnityEngine;
using UnityEngine.UI;

public class EnemyController : MonoBehaviour {

	[Header("Link on Interface")]
	public RectTransform trsHealthBar;
	public Text txtBarName;

	[Header("Bot Data")]
	public int botLevel;
	public float multiply = 0.005f;	// множитель скорости бота

	[Space(10)]
	public float enemyHealth;
	public float enemyMaxHealth;

	[Space(10)]
	public int enemyImprDamage;
	public int enemyImprHealth;
	public int enemyImprSpeed;

	/// <summary>
	/// Run by GameLogic.spawnEnemy once the level is chosen. The level is one plus every upgrade step,
	/// as for the player, so level - 1 steps are dealt in turn to damage, health and speed.
	/// </summary>
	public void onEnemySpawn() {
		int[] impro = new int[3];
		for (int i = 0; i < GameLogic.LinkOnObj.getEnemyLevel(this) - 1; i++) {
			impro[i % 3]++;
		}
		GameLogic.LinkOnObj.setEnemyImprove(this, GameLogic.IMPROVE_DAMAGE, impro[0]);
		GameLogic.LinkOnObj.setEnemyImprove(this, GameLogic.IMPROVE_HEALTH, impro[1]);
		GameLogic.LinkOnObj.setEnemyImprove(this, GameLogic.IMPROVE_SPEED, impro[2]);

		// Здоровье как у игрока в startNewGame
		GameLogic.LinkOnObj.setEnemyMaxHealth(this, All_Variables.standartMaxHp * (1 + GameLogic.LinkOnObj.getEnemyImprove(this, GameLogic.IMPROVE_HEALTH) * All_Variables.improHealthCoef));
		GameLogic.LinkOnObj.setEnemyHealth(this, GameLogic.LinkOnObj.getEnemyMaxHealth(this));

		GameLogic.LinkOnObj.SkinController.changeSkin(gameObject, 
								  GameLogic.LinkOnObj.getEnemyImprove(this, GameLogic.IMPROVE_DAMAGE), 
								  GameLogic.LinkOnObj.getEnemyImprove(this, GameLogic.IMPROVE_HEALTH), 
								  GameLogic.LinkOnObj.getEnemyImprove(this, GameLogic.IMPROVE_SPEED));
	}

	// Смерть бота: еда для монстров на месте смерти, бот возвращается в игру
	public void onEnemyDeath(GameObject objEnemy) {
		GameLogic.LinkOnObj.spawnMonsterEat(objEnemy);
		GameLogic.LinkOnObj.spawnEnemy(objEnemy);
	}
}

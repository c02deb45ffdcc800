/*
 * Keeps the player's stats, upgrade steps and links to its body, bubbles, transform and speed-fill
 * image as public fields set from outside; its death handler ends the game by recording the
 * end-game status through GameLogic.LinkOnObj, then showing the matching interface.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

	[Header("Player Data")]
	public float pHealth;
	public float pMaxHealth;
	public int plLevel;
	public int pExp;

	[Space(10)]
	public int pImprDamage;
	public int pImprHealth;
	public int pImprSpeed;

	[Header("Link on component")]
	public Rigidbody2D rBody;
	public GameObject objParticleBubbles;
	public Transform playerTransform;
	public Image objTmpSpeedAvailable;	// заполнение - временная скорость доступна

	public float oldAngleRoatate;	// поворот игрока, 90 - вверх

	// Смерть игрока - конец игры
	public void OnPlayerDeath() {
		GameLogic.LinkOnObj.setGameStatus(GameLogic.INTERFACE_END_GAME);
		GameLogic.LinkOnObj.showInterface(GameLogic.INTERFACE_END_GAME);
	}
}

/*
 * Holds the menu monster's part sprites and objUIMonster, which GameLogic and the menu show or
 * hide with screens and dialogs.
 */
using UnityEngine;

public class MenuMonsterController : MonoBehaviour {

	public SpriteRenderer sprDamageLeft;
	public SpriteRenderer sprDamageRight;
	public SpriteRenderer sprBody;
	public SpriteRenderer sprSpeedLeft;
	public SpriteRenderer sprSpeedRight;
	public SpriteRenderer sprTail;

	public GameObject objUIMonster;
}

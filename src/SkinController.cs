using UnityEngine;

/// <summary>
/// One sprite list per monster part, indexed by upgrade step 0..8.
/// </summary>
public class SkinController : MonoBehaviour {

	[Header("Damage")]
	public Sprite[] sprDamageLeft;
	public Sprite[] sprDamageRight;
	[Header("Health")]
	public Sprite[] sprBody;
	[Header("Speed")]
	public Sprite[] sprSpeedLeft;
	public Sprite[] sprSpeedRight;
	public Sprite[] sprTail;

	// Меняем скин монстра по его улучшениям
	public void changeSkin(GameObject objMonster, int damage, int health, int speed) {
		MenuMonsterController monster = objMonster.GetComponent<MenuMonsterController>();

		monster.sprDamageLeft.sprite = sprDamageLeft[damage];
		monster.sprDamageRight.sprite = sprDamageRight[damage];
		monster.sprBody.sprite = sprBody[health];
		monster.sprSpeedLeft.sprite = sprSpeedLeft[speed];
		monster.sprSpeedRight.sprite = sprSpeedRight[speed];
		monster.sprTail.sprite = sprTail[speed];
	}
}

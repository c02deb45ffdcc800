/// <summary>
/// Game settings read by GameLogic and ShopController.
/// </summary>
public static class All_Variables {

	// Размер игрового поля вокруг (0,0)
	public static int widthWorldField = 100;
	public static int heightWorldField = 60;

	// Минимальное расстояние от игрока при спавне врага
	public static float enemyDistanceSpawn = 15f;

	// Максимальный уровень: 1 + три улучшения по 8
	public static int maxLevel = 25;

	// Здоровье
	public static float standartMaxHp = 100f;
	public static float improHealthCoef = 0.1f;	// +10% max health for each health upgrade

	// Опыт и магазин
	public static int startValueExp = 300;
	public static int shopImproCost = 100;
	public static int shopImproCostGrowth = 50;
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton hub for game state: interface switching, spawning from fixed object pools, player and
/// bot health, upgrades, bot level rolls and the PlayerPrefs save slots.
/// </summary>
public class GameLogic : MonoBehaviour {

	// Game Interface Id 
	public static int INTERFACE_MAIN_MENU = 1;
	public static int INTERFACE_GAME = 2;
	public static int INTERFACE_END_GAME = 3;

	/* Type of Improve */
	public static int IMPROVE_DAMAGE = 1;
	public static int IMPROVE_HEALTH = 2;
	public static int IMPROVE_SPEED = 3;

	/* =================================================
	*				Link on Object
	* ================================================ */
	[Header("Link on Object")]
	public GameObject[] objPoolEat;			// Pool Eat
	public GameObject[] objPoolMonsterEat;	// Pool Monster Eat
	public GameObject[] objPoolEnemy;		// Pool Enemy

	/* =================================================
	*				Link on Sprite
	* ================================================ */							
	[Header("Link on Sprite")]
	public Sprite[] sprEat;			// List Sprites Eat

	/* =================================================
	*				Link On Interface
	* ================================================ */	
	[Header("Link On Interface")]
	public GameObject objMainMenu;
	public GameObject objEndGameMenu;
	public GameObject objGameInterface;	

	/* =================================================
	*				Link on component
	* ================================================ */						                    
	[Header("Link on component")]
	public PlayerController plController;
	public GameInterfaceController InterfController;
	public SkinController SkinController;
	public ShopController shopController;
	public MenuMonsterController menuMonsterController;

	/* =================================================
	*				Other
	* ================================================ */	
	[Header("Other")]
	public GameObject objMenuMonster;
	public GameObject objGamePlay;
	
	[Space(10)]
	public Text txtPlayerNickName;
	public InputField txtPlayerNickNameField;

	private int gameStatus;

	/* =================================================
	*				Static Variable
	* ================================================ */
	public static GameLogic LinkOnObj {get; private set;}

	/* =================================================
	*				Other Variable
	* ================================================ */
	private int[] lvlDistrib = new int []{22, 16, 11, 5, 4, 3};
	private string[] enemyNames = new string []{"DarK_Knigt", "NeZoX", "Cr1stal", "Fluffy", "AnGeL", "3Jlou_4uTep", "KiSS_Ka", "Player", "KoTuk", "CJIoHuK", "DoNaT1k", "LIJyXeP", "JoKeR99", "3aHo3a15", "ShOoTeR", "W1zarD", "Vitaminka", "Nessa78", "CmeTanKa", "Good_Joker", "ZikZak", "Lemon4ik", "MANDARIN12", "-k0FFe-", "Cherry", "RedHulk", "Fantasy", "SmoKKeR", "MaxTheGamer", "KyKyPy3a", "assassin13", "N0len99", "Ezios", "FireBOY", "VeroN", "Dorki", "Gabby", "Essence", "Mr.Negotive", "Aie02", "JxBadMooD", "Sparkles", "WildHare", "Kitty", "YAMAHA", "HowlClaw", "Iguana", "KoTuk", "SLooPook", "Cobra_on", "KiberTron", "HITM@N", "LAS|SA", "Forever", "Big Boss", "Komap", "MoDiE", "Mr_Dugles", "6landinka", "Dark_Reaper", "6am6y4a", "bomj", "Daisy", "H2SO4", "The_ZOOM11", "johnny28", "Sting", "Bandz", "Brayn", "denGTAden", "Ambitrion", "Waver", "Dustup", "HoursTillDawn", "Howdown", "N.E.O.N", "Struck", "Dru", "SkOrPiOnUs", "He4ayHo"};   // List Bot Name
	private int botCount;	// Count of bot

	
	/// <summary>
	/// LinkOnObj is set in Awake so other scripts can reach it from their own Start; a second
	/// instance would replace the first.
	/// </summary>
	private void Awake() {
		LinkOnObj = this;
	}
	
	// Use this for initialization
	private void Start () {
		// Any value other than 1 (including the 0 returned for a missing key) wipes all prefs and
		// writes defaults, so a fresh install starts from known values.
		if (PlayerPrefs.GetInt("FirstStart") != 1) {
			removePlayerData();
		}
		// Load must come before startNewGame, which derives level, max health and skin from the
		// loaded upgrades.
		loadPlayerData();
		startNewGame();
		updateNickName();
		
		showInterface(INTERFACE_MAIN_MENU);
	}
	
	/// <summary>
	/// Everything is hidden first, so each branch only has to switch on what it shows; an unknown
	/// id leaves all of these objects hidden.
	/// </summary>
	public void showInterface(int interfaceID) {
		objGamePlay.SetActive(false);
		objMainMenu.SetActive(false);
		objEndGameMenu.SetActive(false);
		objGameInterface.SetActive(false);
		menuMonsterController.objUIMonster.SetActive(false);
		plController.objParticleBubbles.SetActive(false);		
		

		if (interfaceID == INTERFACE_MAIN_MENU) {		// Отображаем главное меню
			SkinController.changeSkin(objMenuMonster, 
									  getPlayerImprove(IMPROVE_DAMAGE), 
									  getPlayerImprove(IMPROVE_HEALTH), 
									  getPlayerImprove(IMPROVE_SPEED));	
			shopController.updateInterfaceElement();		

			objMainMenu.SetActive(true);
			menuMonsterController.objUIMonster.SetActive(true);

			SoundManager.LinkOnObj.playMenuMusic();
		
		} else if (interfaceID == INTERFACE_GAME) {		// Отображаем игру 
			plController.rBody.simulated = true;
			objGameInterface.SetActive(true);
			objGamePlay.SetActive(true);
			plController.objParticleBubbles.SetActive(true);

			SoundManager.LinkOnObj.playGameMusic();

		} else if (interfaceID == INTERFACE_END_GAME) { // Отображаем интерфейс конца игры
			// Gameplay stays visible behind the end menu but physics is paused, so the player body
			// stops moving and colliding.
			plController.rBody.simulated = false;
			objGamePlay.SetActive(true);
			objGameInterface.SetActive(true);
			objEndGameMenu.SetActive(true);
		}
	}

	//  Создаем еду на случайной позиции
	public void spawnEat(GameObject gObject) {		
		// x picks from -width/2 to +width/2, y from -height/2 to +height/2.
		gObject.transform.localPosition = new Vector3(
			Random.Range(-(float)(All_Variables.widthWorldField / 2), (float)(All_Variables.widthWorldField / 2)), 
			Random.Range(-(float)(All_Variables.heightWorldField / 2), (float)(All_Variables.heightWorldField / 2)), 
			0.1f);

		gObject.GetComponent<SpriteRenderer>().sprite = sprEat[Random.Range(0, sprEat.Length)];
	}

	//  Создаем еду для монстра на позиции смерти
	public void spawnMonsterEat(GameObject objMonster) {
		// Takes the first inactive pooled item; when every item is active nothing is spawned.
		for (int i = 0; i < objPoolMonsterEat.Length; i++) {
			if (!objPoolMonsterEat[i].activeSelf) {
				objPoolMonsterEat[i].transform.localPosition = new Vector3(
					objMonster.transform.position.x, 
					objMonster.transform.position.y, 
					0f);	

				objPoolMonsterEat[i].SetActive(true);	

				break;
			}
		}							
	}

	// Создаем врага 
	public void spawnEnemy(GameObject gObject, int type = 0) {	// type = 0 - не случайный враг
																// type = 1 - случайный враг
		if (!gObject.activeSelf) {
			return;
		}

		Vector3 posSpawn;
		int iterator = 0;
		// Rerolls until the point is at least enemyDistanceSpawn from the player.
		do {
			posSpawn = new Vector3(
				Random.Range(-(float)(All_Variables.widthWorldField / 2), (float)(All_Variables.widthWorldField / 2)), 
				Random.Range(-(float)(All_Variables.heightWorldField / 2), (float)(All_Variables.heightWorldField / 2)), 
				0f);		
			// On the eleventh attempt the point is forced to (width, width); the loop still ends
			// only when that point is far enough from the player.
			if (iterator == 10) {
				posSpawn = new Vector3(
					(All_Variables.widthWorldField), 
					(All_Variables.widthWorldField), 
					0f);
			}
			iterator++;
		} while (Vector3.Distance(posSpawn, GameLogic.LinkOnObj.plController.playerTransform.position) < All_Variables.enemyDistanceSpawn);	
						
		gObject.transform.localPosition = posSpawn;

		EnemyController enController = gObject.GetComponent<EnemyController>();
		if (type == 1) {	// Если случайный враг то генерируем уровень врагу
            int rName = Random.Range(0, enemyNames.Length);    // генерируем никнейм бота
			enController.txtBarName.text = enemyNames[rName];

            // Relies on botCount, which startNewGame raises after each spawn, so the first bots
            // get the fixed levels from generLevelDistrib.
            enController.botLevel = generLevelDistrib(plController.plLevel); // генерируем уровень бота

			// True only for the bots spawned when botCount is 3 or 4.
			if ( botCount > 2 && botCount <= 4) { 	// Немного нереичаем их скорости если на столе маленькие боты чтобы не наезжали на других
				enController.multiply = 0.004f;
			} 
		} 
				
		// Runs for both spawn types, after the level is chosen.
		enController.onEnemySpawn();
	}

	// Установка здоровья Игрока
	public void setPlayerHealth(float newHealth) {
		// A heal is ignored while health is already at maximum; damage always passes.
		if ((newHealth > getPlayerHealth()) && (getPlayerHealth() >= getPlayerMaxHealth())) {	// Проверяем можно ли подлечиться
			return;
		}
	
		// Clamps to max health only from above; negative values are stored and trigger death
		// below.
		if (newHealth < getPlayerMaxHealth()) {
			plController.pHealth = newHealth;
		} else {
			plController.pHealth = getPlayerMaxHealth();
		}
		
		InterfController.updateHealthBar();	// Обновляем HealthBar
	
		if (plController.pHealth <= 0) {		// проверяем жив игрок или нет
			plController.OnPlayerDeath();
		}
	}
	
	// Установка МАКСимального здоровья игрока
	public void setPlayerMaxHealth(float maxHp) {
		plController.pMaxHealth = maxHp;
	}
	
	// Получение текущего здоровья игрока
	public float getPlayerHealth() {
		return plController.pHealth;
	}
	
	// Получение МАКСимального здоровья игрока
	public float getPlayerMaxHealth (){
		return plController.pMaxHealth;
	}
	
	// Получение текущего уровня игрока 
	public int getPlayerLevel() {
		return plController.plLevel;
	}
	
	// Подсчет уровня игрока по прокачкам
	public void countedPlayerLevel() {
		// One base level plus every upgrade step; with damage 2, health 1, speed 0 the level is 4.
		plController.plLevel = (getPlayerImprove(IMPROVE_DAMAGE) + getPlayerImprove(IMPROVE_HEALTH) + getPlayerImprove(IMPROVE_SPEED) + 1);
	}

	// ======================================== //
	//
	//		EXP Logic - работа с очками опыта
	//
	// ======================================== // -  начало
	// Получение опыта игрока
	public int getPlayerExp() {
		return plController.pExp;
	}
	
	// Добавить очки опыта игроку
	public void addPlayerExp(int addExp) {
		plController.pExp += addExp;
		// Every change to experience is saved immediately and the shop is refreshed.
		savePlayerData();
		shopController.updateInterfaceElement();
	}

	// Поставить очки опыта игроку
	public void setPlayerExp(int addExp) {
		plController.pExp = addExp;
		savePlayerData();
		shopController.updateInterfaceElement();
	}
	// ======================================== // - конец


	/**************************************************
	/*
	/*			Improver Logic
	/*					(Логика улучшения)
	/*
		1 - damage 
		2 - health
		3 - speed
	/*
	 **************************************************/
	// Установка прокачки игрока 
	public void setPlayerImprove(int imType, int imLvl) {
		// Values outside 0..8 are dropped silently and the old level stays.
		if (imLvl < 0 || imLvl > 8) {	// самый максимальный уровень улучшения - 8
			return;
		}

		if (imType == IMPROVE_DAMAGE) {		// улучшение урона
			plController.pImprDamage = imLvl;
		} else if (imType == IMPROVE_HEALTH) {	// улучшение здоровья
			plController.pImprHealth = imLvl;
		} else if (imType == IMPROVE_SPEED) {	// улучшение скорости
			plController.pImprSpeed = imLvl;
		} 
	}

	// Получение прокачки игрока
	public int getPlayerImprove(int imType) {
		if (imType == IMPROVE_DAMAGE) {		// улучшение урона
			return plController.pImprDamage;
		} else if (imType == IMPROVE_HEALTH) {	// улучшение здоровья
			return plController.pImprHealth;
		} else if (imType == IMPROVE_SPEED) {	// улучшение скорости
			return plController.pImprSpeed;
		} 

		// Unknown type returns -1, which would lower the sum in countedPlayerLevel.
		return -1;
	}

	/**************************************************
	/*
	/*			Enemy Logic
	/*					(Логика врагов)
	/*
	 **************************************************/
	// Установка здоровья врагу
	public void setEnemyHealth(EnemyController enController, float newHealth) {
		// Same heal and clamp rules as setPlayerHealth, applied to one bot.
		if ((newHealth > getEnemyHealth(enController)) && (getEnemyHealth(enController) >= getEnemyMaxHealth(enController))) {	// Проверяем можно ли подлечиться
			return;
		}	
	
		if (newHealth < getEnemyMaxHealth(enController)) {
			enController.enemyHealth = newHealth;
		} else {
			enController.enemyHealth = getEnemyMaxHealth(enController);
		}

		InterfController.updateHealthBar(enController);	// Обновляем HealthBar
	
		if (enController.enemyHealth <= 0) {		// проверяем жив Враг или нет
			enController.onEnemyDeath(enController.gameObject);
		}
	}

	// Установка МАКСимального здоровья врагу
	public void setEnemyMaxHealth(EnemyController enController, float newMaxHp) {
		enController.enemyMaxHealth = newMaxHp;
	}

	// Получение текущего здоровья врагу
	public float getEnemyHealth(EnemyController enController) {
		return enController.enemyHealth;
	}

	// Получение МАКСимального здоровья врагу
	public float getEnemyMaxHealth(EnemyController enController) {
		return enController.enemyMaxHealth;
	}

	// Получение уровня бота
	public int getEnemyLevel(EnemyController enController) {
		return enController.botLevel;
	}
    
	// Установка текущего вооружения врага
	public void setEnemyImprove(EnemyController enController, int imType, int imLvl) {
		if (imLvl < 0 || imLvl > 8) {	// самый максимальный уровень улучшения - 8
			return;
		}

		if (imType == IMPROVE_DAMAGE) {		// улучшение урона
			enController.enemyImprDamage = imLvl;
		} else if (imType == IMPROVE_HEALTH) {	// улучшение здоровья
			enController.enemyImprHealth = imLvl;
		} else if (imType == IMPROVE_SPEED) {	// улучшение скорости
			enController.enemyImprSpeed = imLvl;
		} 
	}
    
	// Получение текущего вооружения врага
	public int getEnemyImprove(EnemyController enController, int imType) {
		if (imType == IMPROVE_DAMAGE) {		// улучшение урона
			return enController.enemyImprDamage;
		} else if (imType == IMPROVE_HEALTH) {	// улучшение здоровья
			return enController.enemyImprHealth;
		} else if (imType == IMPROVE_SPEED) {	// улучшение скорости
			return enController.enemyImprSpeed;
		} 

		return -1;
	}

	/**************************************************
	/*
	/*			generLevelDistrib
	/*					(Генирация уровня)
	/*
	 **************************************************/
	/* (22, 16, 11, 5, 4, 3)
	 * 
	 * =======> Уровень == 1
	 *
	 * Вероятность  |______________________| = 22%,
	 *
	 * =======> Уровень == 2
	 *
	 * Вероятность  |_____-| = 16(2)(1)  %,
	 * Вероятность  |_____+| = 16(2)(1) %,
	 *
	 * =======> Уровень == 3
	 *
	 * Вероятность  |________-| =  11(2)(1) %,
	 * Вероятность  |________+| =  11(2)(1) %,
	 *
	 * =======> Уровень == 4
	 *
	 * Вероятность  |___-| =  5(2)(1) %,
	 * Вероятность  |___+| =  5(2)(1) %,
	 *
	 * =======> Уровень == 5
	 *
	 * Вероятность  |__-| =  4(2)(1) %,		
	 * Вероятность  |__+| =  4(2)(1) %,
	 *
	 * =======> Уровень == 6
	 *
	 * Вероятность  |_-| =  3(2)(1) %,
	 * Вероятность  |_+| =  3(2)(1) %
	 */
	public int generLevelDistrib(int playerLevel) {
		// botCount is the number of bots spawned before this one, so it is 0 for the first bot.
		if (botCount <= 1) {	// если первый бот то у него ровно 1 уровень
			return 1;
		}

		// Only reached when botCount is exactly 2.
		if (botCount <= 2) {	// если второй бот то у него ровно 2 уровень
			return 2;
		}

		// Bots with botCount 3 or 4 get the maximum level.
		if (botCount <= 4) {
			return All_Variables.maxLevel;
		}

		// Draws 0..60 inclusive; the bands below add up to 22, 38, 49, 54, 58 and 61, so 0..22
		// gives no offset and each later band gives plus or minus 1 to 5 with equal odds.
		int rOut = Random.Range(0, 61);		// случайное значение вероятности
		int lvlDevia = 0;

		if (rOut <= lvlDistrib[0]) {
			lvlDevia = 0;
		} else if (rOut <= (lvlDistrib[0] + lvlDistrib[1])) {
			lvlDevia = (Random.Range(0, 10) >= 5) ? 1 : -1;
		} else if (rOut <= (lvlDistrib[0] + lvlDistrib[1] + lvlDistrib[2])) {
			lvlDevia = (Random.Range(0, 10) >= 5) ? 2 : -2;
		} else if (rOut <= (lvlDistrib[0] + lvlDistrib[1] + lvlDistrib[2] + lvlDistrib[3])) {
			lvlDevia = (Random.Range(0, 10) >= 5) ? 3 : -3;
		} else if (rOut <= (lvlDistrib[0] + lvlDistrib[1] + lvlDistrib[2] + lvlDistrib[3] + lvlDistrib[4])) {
			lvlDevia = (Random.Range(0, 10) >= 5) ? 4 : -4;
		} else if (rOut <= (lvlDistrib[0] + lvlDistrib[1] + lvlDistrib[2] + lvlDistrib[3] + lvlDistrib[4] + lvlDistrib[5])) {
			lvlDevia = (Random.Range(0, 10) >= 5) ? 5 : -5;
		} 

		// Example: player level 4 and a roll in the second band give 3 or 5; the result is then
		// kept within 1..maxLevel.
		lvlDevia = playerLevel + lvlDevia;
		if (lvlDevia > All_Variables.maxLevel) {
			lvlDevia = All_Variables.maxLevel;
		} 

		if (lvlDevia < 1) {
			lvlDevia = 1;
		}

		return lvlDevia;
	}

	// метод Устанавливает и возвращает статус игры
	public void setGameStatus(int status) {
		gameStatus = status;
	}

	// метод Получения статуса игры
	public int getGameStatus() {
		return gameStatus;
	}

	// метод запуска новой игры
	public void startNewGame() {
		// Reset before spawning so the first bots get the fixed levels from generLevelDistrib.
		botCount = 0;	// обновляем количество ботов на элементе
		countedPlayerLevel(); // считаем уровень игрока

        // создаем пищу
		for (int i = 0; i < objPoolEat.Length; i++) {
			spawnEat(objPoolEat[i]);
		}
        // The player goes back to the start first, so the bots spawn away from where it will stand.
        plController.playerTransform.position = new Vector3(0, 0, 0);

        // создаем врагов
		for (int i = 0; i < objPoolEnemy.Length; i++) {
			// botCount is incremented after each spawn, so each bot sees how many were placed
			// before it.
			spawnEnemy(objPoolEnemy[i], 1);		// Создаем врагов случайного типа 1
			botCount++;
		}	

		// Останавливаем спавн еды для монстра
		for (int i = 0; i < objPoolMonsterEat.Length; i++) {
			objPoolMonsterEat[i].SetActive(false);
		}

		// With 2 health upgrades and a coefficient of 0.1 this is 1.2 times standartMaxHp.
		setPlayerMaxHealth(All_Variables.standartMaxHp * (1 + getPlayerImprove(IMPROVE_HEALTH) * All_Variables.improHealthCoef));		

		// Max health is set first so this clamps to the new value.
		setPlayerHealth(getPlayerMaxHealth());

		SkinController.changeSkin(plController.gameObject, 
								  getPlayerImprove(IMPROVE_DAMAGE), 
								  getPlayerImprove(IMPROVE_HEALTH), 
								  getPlayerImprove(IMPROVE_SPEED));

		// Устанавливаем поворот игрока зеред игрой в начальное значение(вверх)
		plController.oldAngleRoatate = 90f;

		// Устанавливает что можно использовать временную Скорость
		plController.objTmpSpeedAvailable.fillAmount = 1f;
		InterfController.btnTempSpeed.interactable = true;
	}

	// удаляем все сохраненные данные 
	public void removePlayerData() {
		// Wipes every key, including Data_Name, then writes the defaults read by loadPlayerData.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Settings_Sound", 1); // 1 - sound on
												// 0 - sound off
		PlayerPrefs.SetInt("Impro_Damage", 0);
		PlayerPrefs.SetInt("Impro_Health", 0);
		PlayerPrefs.SetInt("Impro_Speed", 0);
		PlayerPrefs.SetInt("Data_Exp", All_Variables.startValueExp);
		// Written last so the defaults are in place before this key marks them as present.
		PlayerPrefs.SetInt("FirstStart", 1); // 1 - есил игра была запущена удаляем все данные
	}	

	// Загрузка данных
	public void loadPlayerData() {
		plController.pImprDamage = PlayerPrefs.GetInt("Impro_Damage");
		plController.pImprHealth = PlayerPrefs.GetInt("Impro_Health");
		plController.pImprSpeed = PlayerPrefs.GetInt("Impro_Speed");

		plController.pExp = PlayerPrefs.GetInt("Data_Exp");
		
		// Level must be recomputed after the upgrades are loaded.
		countedPlayerLevel();
	}

	// Сохранение данных
	public void savePlayerData() {
		PlayerPrefs.SetInt("Impro_Damage", getPlayerImprove(IMPROVE_DAMAGE));
		PlayerPrefs.SetInt("Impro_Health", getPlayerImprove(IMPROVE_HEALTH));
		PlayerPrefs.SetInt("Impro_Speed", getPlayerImprove(IMPROVE_SPEED));
		
		PlayerPrefs.SetInt("Data_Exp", getPlayerExp());

	}

	public void updateNickName() {
		// An empty or missing name shows "Player" as a label, while the input field itself stays
		// empty.
		if (PlayerPrefs.GetString("Data_Name").Length > 0) {
			txtPlayerNickName.text = PlayerPrefs.GetString("Data_Name");
		} else {
			txtPlayerNickName.text = "Player";
		}

		txtPlayerNickNameField.text = PlayerPrefs.GetString("Data_Name");	
	}
}

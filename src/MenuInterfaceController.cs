using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuInterfaceController : MonoBehaviour {

	public GameObject subMenuAgainGame;

	[Space(10)]
	public Text inptInputName;
	[Space(10)]
	public Sprite sprSoundOn;
	public Sprite sprSoundOff;
	public Image imgSoundSpr;

	private void Start() {		
		updateSoundSprite();
		
		subMenuAgainGame.SetActive(false);		
	}

	// OnValueChanged - заполняющий ввод никнейма игрока
	public void inputSetName() {
		
		for (int i = 0; i < inptInputName.text.Length; i++) {
			if ((inptInputName.text[i] >= 1040 && inptInputName.text[i] <= 1071) ||
				(inptInputName.text[i] >= 1072 && inptInputName.text[i] <= 1103)) {
				GameLogic.LinkOnObj.txtPlayerNickNameField.text = (inptInputName.text.Remove(i, 1));
				i--;	// на место i сдвинулся следующий символ
			}
		}
		
		PlayerPrefs.SetString("Data_Name", inptInputName.text);
		GameLogic.LinkOnObj.updateNickName();
	} 

	// OnChangeSimbol - заполняющий ввод никнейма игрока
	public void inputChangeSymbol() {
		if (inptInputName.text.Length > 0) {
			char lastSymbol = inptInputName.text[inptInputName.text.Length - 1];
			if ((lastSymbol >= 1040 && lastSymbol <= 1071) ||
				(lastSymbol >= 1072 && lastSymbol <= 1103)) {
				GameLogic.LinkOnObj.txtPlayerNickNameField.text = (inptInputName.text.Remove(inptInputName.text.Length - 1, 1));			
			}
		}
	}

	// метод запуска диалога - AgainGame
	public void butAgainGame() {
		subMenuAgainGame.SetActive(true);
		GameLogic.LinkOnObj.menuMonsterController.objUIMonster.SetActive(false);
	}

	// кнопка начала игры
	public void butStartGame() {
		// меняем состояние игры на ИГРА
		GameLogic.LinkOnObj.showInterface(GameLogic.INTERFACE_GAME);
		GameLogic.LinkOnObj.setGameStatus(GameLogic.INTERFACE_GAME);
		
		// Уделяем всех ботов создаем их снова заново
		// удаляем еду заново все рестартим
		GameLogic.LinkOnObj.startNewGame();
	}

	// метод кнопки НАЗАД
	public void butBackToMenu() {
		GameLogic.LinkOnObj.showInterface(GameLogic.INTERFACE_MAIN_MENU);
	}
	
	// метод кнопки Включить/Выклчить звук в игре
	public void changeSoundSettings() {
		if (PlayerPrefs.GetInt("Settings_Sound") == 1) {
			PlayerPrefs.SetInt("Settings_Sound", 0);
		} else {
			PlayerPrefs.SetInt("Settings_Sound", 1);
		}

		updateSoundSprite();
	}

	public void updateSoundSprite() {
		if (PlayerPrefs.GetInt("Settings_Sound") == 1) {
			imgSoundSpr.sprite = sprSoundOn;

			SoundManager.LinkOnObj.onSound();
		} else {
			imgSoundSpr.sprite = sprSoundOff;

			SoundManager.LinkOnObj.offSound();
		}
	}

	// метод события AgainGame
	public void newAgainGameOk() {
#if UNITY_ANDROID
		if (Application.isEditor) {
			adsAgainGameShowed();
		} else {
			AdsManager.Instance.ShowRewardedVideo(() => adsAgainGameShowed());
		}
#endif
	}

	// метод события AgainGame
	public void newAgainGameCancel() {
		GameLogic.LinkOnObj.menuMonsterController.objUIMonster.SetActive(true);		
		subMenuAgainGame.SetActive(false);
	}

	// метод после просмотра рекламы
	public void adsAgainGameShowed() {	// УДАЛЯЕМ все данные + загрузка изначальных данных
		GameLogic.LinkOnObj.removePlayerData();
		GameLogic.LinkOnObj.loadPlayerData();
		GameLogic.LinkOnObj.shopController.updateInterfaceElement();

		newAgainGameCancel();
	}
}

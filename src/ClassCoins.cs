/*
 * Keeps the coin balance in PlayerPrefs under SAVE_COINS. Awake loads it, and each change saves at
 * once and posts CHANGE_COUNT_COINS through NotificationCenter. Adding coins also plays a receive
 * sound.
 */
using UnityEngine;

public class ClassCoins : MonoBehaviour {

	public static string SAVE_COINS = "SAVE_COINS";
	public static string CHANGE_COUNT_COINS = "CHANGE_COUNT_COINS";

	private  int coins;

	private static ClassCoins m_instance; 
	public static ClassCoins Instance
	{ 
		get
		{ 
			if (m_instance == null) { 
				m_instance = new ClassCoins(); 
				m_instance.Awake();
			} 			
			return m_instance; 
		} 
	}
	
	void Awake() {
		m_instance = this;
		coins = PlayerPrefs.GetInt(SAVE_COINS,0);
	}

	public int getCoins() {
		return coins;
	}

	public  void addCoins(int addValue) {
		coins+=addValue;
		PlayerPrefs.SetInt(SAVE_COINS, coins);
		ClassSound.Play("Sounds/moneyReceive", 0.8f, false);
		NotificationCenter.getI.postNotification(CHANGE_COUNT_COINS, this);
	}

	public  void dedCoins(int dedValue) {
		coins-=dedValue;
		// Deduction clamps at zero: 5 coins minus 8 stores 0.
		if(coins<0) {
			coins = 0;
		}
		PlayerPrefs.SetInt(SAVE_COINS, coins);
		NotificationCenter.getI.postNotification(CHANGE_COUNT_COINS, this);
	}
	
	void Update () {

	}
}

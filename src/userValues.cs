/*
 * Holds the player's money, level and HP, persists them in PlayerPrefs under UsrMoney, UsrLvl and
 * UsrHP, and shows them in three labels. The object survives scene loads. Other screens edit its
 * fields directly, then call setHp or saveAll. The get methods load a field from PlayerPrefs, the
 * set methods store one, and the show methods load and then display.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class userValues : MonoBehaviour {

    public Text moneyT;
    public Text lvlT;
    public Text hpT;
	public int money=500;
	public int lvl=1;
	public int hp=320;
	
	/// <summary>
	/// Resets to the starting values of 500 money, level 1 and 320 HP, then saves and redisplays
	/// them.
	/// </summary>
	public void givevalueafterboss(){
		money=500;
		lvl=1;
		hp=320;
		PlayerPrefs.SetInt ("UsrLvl",lvl);
		PlayerPrefs.SetInt ("UsrHP",hp);
		PlayerPrefs.SetInt ("UsrMoney",money);
		moneyT.text = money.ToString ();
		lvlT.text = lvl.ToString ();
		hpT.text = hp.ToString () + " HP";


	}

	void Start () {
		DontDestroyOnLoad(gameObject);
		// This start is counted first, so the first start ever begins a new game and saves it,
		// and every later start loads the saved progress.
		int run= PlayerPrefs.GetInt ("runCOunterString")+1;
		PlayerPrefs.SetInt ("runCOunterString",run);
		if(run<=1){
			money=500;
			lvl=1;
			hp=320;
			PlayerPrefs.SetInt ("UsrLvl",lvl);
			PlayerPrefs.SetInt ("UsrHP",hp);
			PlayerPrefs.SetInt ("UsrMoney",money);
		}else{
			money= PlayerPrefs.GetInt ("UsrMoney");
			lvl= PlayerPrefs.GetInt ("UsrLvl");
			hp= PlayerPrefs.GetInt ("UsrHP");
		}
		moneyT.text = money.ToString ();
		lvlT.text = lvl.ToString ();
		hpT.text = hp.ToString () + " HP";
	}

	public void setMoney(){

		PlayerPrefs.SetInt ("UsrMoney",money);

	}


	/// <summary>
	/// Starts from saved money, so an unsaved change to the field is discarded. For example, saved
	/// 500 plus a reward of 200 stores 700, along with the current level and HP.
	/// </summary>
	public void giveReward(int reward){
		Debug.Log ("rewarded!!!!!!");
		money= PlayerPrefs.GetInt ("UsrMoney");
		money= money+ reward;
		PlayerPrefs.SetInt ("UsrMoney",money);
		moneyT.text = money.ToString ();
		PlayerPrefs.SetInt ("UsrLvl",lvl);
		PlayerPrefs.SetInt ("UsrHP",hp);
		PlayerPrefs.SetInt ("UsrMoney",money);
	}

	public void getMoney(){
		money= PlayerPrefs.GetInt ("UsrMoney");

	}

	public void setLvl(){

		PlayerPrefs.SetInt ("UsrLvl",lvl);

	}
	/// <summary>
	/// Increments the saved level; saveAll then also stores the current money and HP fields.
	/// </summary>
	public void lvlUp(){
		Debug.Log ("lvled up!!!!!!");
		lvl= PlayerPrefs.GetInt ("UsrLvl");
		lvl= lvl+1;
		PlayerPrefs.SetInt ("UsrLvl",lvl);
		lvlT.text = lvl.ToString ();
		saveAll ();
	}

	public void getLvl(){

		lvl= PlayerPrefs.GetInt ("UsrLvl");

	}

	public void setHp(){

		PlayerPrefs.SetInt ("UsrHP",hp);

	}

	public void getHp(){

		hp= PlayerPrefs.GetInt ("UsrHP");

	}

	/// <summary>
	/// The labels show saved values, overwriting any unsaved field changes.
	/// </summary>
	public void showValues(){
		Debug.Log ("showValues Called");
		getMoney ();
		moneyT.text = money.ToString ();
		getLvl ();
		lvlT.text = lvl.ToString ();
		getHp ();
		hpT.text = hp.ToString () +" HP";
	}

	public void showNewMoney(){
		getMoney ();
		moneyT.text = money.ToString ();
	}

	public void showNewLvl(){
		getLvl ();
		lvlT.text = lvl.ToString ();
	}

	public void showNewHP(){
		getHp ();
		hpT.text = hp.ToString () +" HP";
	}

	public void saveAll(){
		PlayerPrefs.SetInt ("UsrLvl",lvl);
		PlayerPrefs.SetInt ("UsrMoney",money);
		PlayerPrefs.SetInt ("UsrHP",hp);
	}



}

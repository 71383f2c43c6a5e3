/*
 * Runs an engine upgrade screen and a rewarded-ad gate in front of level "2". Money and HP live on
 * the userValues component of the object named "DonotDestroyOBj". Each upgrade writes new values
 * back there, saves them, then re-reads them to refresh the labels. HP climbs a fixed ladder, 320,
 * 380, 420, 480, 560, at costs of 50 000, 100 000, 200 000 and 500 000. The ad path runs through
 * startTpscne, requestAdInternal and showad, ending at the reward listener registered in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;
using TapsellSDK;

public class upgradeUI : MonoBehaviour
{

    /// <summary>
    /// Id of the last ad reported available; null until then and again after expiry, which makes
    /// showad do nothing.
    /// </summary>
    string adId;

    public GameObject upgrademain;
    public GameObject upgradeengine;

    public Text currentHP;
    public Text nextHP;
    public Text costofHP;

    /// <summary>
    /// Local copies of userValues.hp and money. upgradeEngine switches on hp, so Start or
    /// upgradeCalculate must refresh it before an upgrade.
    /// </summary>
    public int hp;
    public int money;
    /// <summary>
    /// Next rung of the HP ladder, set by upgradeCalculate; stays 560 at the top.
    /// </summary>
    public int nextHPforUpdarge;

    public GameObject adviewmenu;
    public Text adviewtext;
    public GameObject showAdButton;
    public GameObject returnbutton;

    string zoneId = "YOUR_TAPSELL_ZONE_ID";


    public void showMain()
    {
        upgrademain.gameObject.SetActive(true);
        upgradeengine.gameObject.SetActive(false);
    }

    public void showEngine()
    {
        upgradeengine.gameObject.SetActive(true);
        upgrademain.gameObject.SetActive(false);
    }

    public void returntoMainUpdared()
    {
        upgrademain.gameObject.SetActive(true);
        upgradeengine.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides only the main panel; the engine panel keeps its state.
    /// </summary>
    public void returnMainmenu()
    {
        upgrademain.gameObject.SetActive(false);
    }

    /// <summary>
    /// Loads hp and money and fills the labels, then initializes Tapsell and registers the single
    /// reward listener that ads shown here report to.
    /// </summary>
    void Start()
    {
        hp = GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp;
        money = GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money;
        currentHP.text = hp.ToString() + "HP";
        upgradeCalculate();

        Tapsell.initialize("YOUR_TAPSELL_APP_KEY");

        Tapsell.setRewardListener(result =>
        {
            // Only an ad watched to completion and rewarded passes; other results leave the menu
            // as it is.
            if (result.completed && result.rewarded)
            {
                Debug.Log("Rewarded");
                GameAnalytics.NewDesignEvent("Success ADVIEW");

                // Both buttons are hidden so nothing can be pressed while level "2" loads.
                adviewtext.text = string.Empty;
                showAdButton.SetActive(false);
                returnbutton.SetActive(false);

                adviewtext.text = "ﺪﯿﻨﻛ ﺮﺒﺻ ﺎﻔﻄﻟ";
                Application.LoadLevel("2");
            }
        });
    }

    /// <summary>
    /// upgradeCalculate runs before the label updates because it re-reads money, so moneyT shows
    /// the amount after the purchase was subtracted.
    /// </summary>
    public void newCalculate()
    {
        currentHP.text = hp.ToString() + "HP";
        upgradeCalculate();
        GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().moneyT.text = money.ToString();
        GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hpT.text = hp.ToString();

    }

    /// <summary>
    /// Re-reads hp and money from userValues and fills the labels for the current rung. An hp off
    /// the ladder matches no case and leaves the labels and nextHPforUpdarge unchanged.
    /// </summary>
    public void upgradeCalculate()
    {
        hp = GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp;
        money = GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money;

        switch (hp)
        {
            case 320:
                {
                    nextHP.text = "380 HP";
                    costofHP.text = "50 000";
                    nextHPforUpdarge = 380;
                    break;
                }
            case 380:
                {
                    nextHP.text = "420 HP";
                    costofHP.text = "100 000";
                    nextHPforUpdarge = 420;
                    break;
                }
            case 420:
                {
                    nextHP.text = "480 HP";
                    costofHP.text = "200 000";
                    nextHPforUpdarge = 480;
                    break;
                }
            case 480:
                {
                    nextHP.text = "560 HP";
                    costofHP.text = "500 000";
                    nextHPforUpdarge = 560;
                    break;
                }
            // Top of the ladder: no further upgrade, and upgradeEngine has no case for 560.
            case 560:
                {
                    nextHP.text = "---";
                    costofHP.text = "---";
                    nextHPforUpdarge = 560;
                    break;
                }
        }
    }

    /// <summary>
    /// Dispatches on the local hp to the matching purchase; at 560 or any value off the ladder
    /// nothing happens.
    /// </summary>
    public void upgradeEngine()
    {

        Debug.Log("Upgrade called");
        switch (hp)
        {

            case 320:
                {
                    upen320();
                    break;
                }
            case 380:
                {
                    upen380();
                    break;
                }
            case 420:
                {
                    upen420();
                    break;
                }
            case 480:
                {
                    upen480();
                    break;
                }
        }
    }

    /// <summary>
    /// Affordability is checked against userValues.money, not the local copy. For example, with 60
    /// 000, userValues ends with hp 380 and money 10 000, and newCalculate then shows 420 HP for
    /// 100 000.
    /// </summary>
    public void upen320()
    {
        if (GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money >= 50000)
        {
            Debug.Log("enough money");
            hp = 380;
            // userValues.hp must be written before newCalculate, since upgradeCalculate re-reads
            // it and would otherwise restore 320.
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp = 380;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money = GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money - 50000;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().setHp();
            // saveAll also stores the reduced money, which setHp alone does not.
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().saveAll();
            newCalculate();
        }
        else
        {
            Debug.Log(" not enough money");
            // The cost label keeps this text until the next upgradeCalculate.
            costofHP.text = "No Money";
        }


    }

    /// <summary>
    /// Same steps as upen320: 380 to 420 for 100 000.
    /// </summary>
    public void upen380()
    {
        if (GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money >= 100000)
        {
            hp = 420;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp = 420;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money = GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money - 100000;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().setHp();
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().saveAll();
            newCalculate();
        }
        else
        {
            costofHP.text = "No Money";
        }


    }

    /// <summary>
    /// Same steps as upen320: 420 to 480 for 200 000.
    /// </summary>
    public void upen420()
    {
        if (GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money >= 200000)
        {
            hp = 480;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp = 480;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money = GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money - 200000;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().setHp();
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().saveAll();
            newCalculate();
        }
        else
        {
            costofHP.text = "No Money";
        }


    }

    /// <summary>
    /// 480 to 560 for 500 000, the last rung; afterwards upgradeCalculate shows dashes.
    /// </summary>
    public void upen480()
    {
        if (GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money >= 500000)

        {
            hp = 560;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp = 560;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money = GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money - 500000;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().setHp();
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().saveAll();
            newCalculate();
        }
        else
        {
            costofHP.text = "No Money";
        }


    }


    /// <summary>
    /// Opens the ad menu and starts a request. The buttons stay hidden until a result arrives:
    /// an available ad enables both, no ad, an error or no network only the return button.
    /// </summary>
    public void startTpscne()
    {
        adviewmenu.gameObject.SetActive(true);
        GameAnalytics.NewDesignEvent("Game Start Pressed");
        requestAdInternal();
    }
    /// <summary>
    /// The five callbacks handle, in order, ad available, no ad, error, no network and expiry.
    /// </summary>
    public void requestAdInternal()
    {


        Tapsell.requestAd(zoneId, true,
            result =>
            {
                this.adId = result.adId;
                Debug.Log("Ad avail");
                adviewtext.text = "ﺪﯿﻨﻛ ﻩﺪﻫﺎﺸﻣ ﯽﯾﻮﺋﺪﯾﻭ ﻎﯿﻠﺒﺗ ﻚﯾ ﻪﻛ ﺖﺳﺍ ﺯﺎﯿﻧ ىﺯﺎﺑ ﻡﺎﺠﻧﺍ ىﺍﺮﺑ";
                GameAnalytics.NewDesignEvent("Available AD");

            showAdButton.SetActive(true);
            returnbutton.SetActive(true);


        },
            zone =>
            {

            Debug.Log("No ad avail");
            adviewtext.text = "ﺪﯿﻨﻛ ﻥﺎﺤﺘﻣﺍ ﺍﺩﺪﺠﻣ ...ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ىﺍﺮﺑ ﯽﻐﯿﻠﺒﺗ";
            GameAnalytics.NewDesignEvent("Not Available AD");
            returnbutton.SetActive(true);
        },
            error =>
            {
                Debug.Log("Error" + error.error);
                adviewtext.text = "Error occured";
                GameAnalytics.NewDesignEvent("Error AD");
                returnbutton.SetActive(true);


        },
            zone =>
            {

            Debug.Log("No Net");
            adviewtext.text = "ﺪﯿﻨﻛ ﻞﺼﺘﻣ ﺖﻧﺮﺘﻨﯾﺍ ﻪﺑ ﺍﺭ ﺩﻮﺧ ﻩﺎﮕﺘﺳﺩ ﺎﻔﻄﻟ";

            returnbutton.SetActive(true);
        },
            result =>
            {
                // The stale id is dropped so showad cannot use it, and a fresh request starts; the
                // buttons keep their state until it answers.
                Debug.Log("Expired");
                adviewtext.text = "ﺪﯿﻨﻛ ﺮﺒﺻ ﺎﻔﻄﻟ";
                this.adId = null;
                requestAdInternal();
            }
        );
    }

    /// <summary>
    /// Shows the stored ad, if any, in locked landscape and immersive mode, with a dialog and the
    /// back button enabled. The outcome goes to the reward listener set in Start.
    /// </summary>
    public void showad()
    {
        GameAnalytics.NewDesignEvent("Show Ad Pressed");

        if (this.adId != null)
        {
            TapsellShowOptions showOptions = new TapsellShowOptions();
            showOptions.backDisabled = false;
            showOptions.immersiveMode = true;
            showOptions.showDialog = true;
            showOptions.rotationMode = TapsellShowOptions.ROTATION_LOCKED_LANDSCAPE;

            Tapsell.showAd(this.adId, showOptions);

        }
    }

    /// <summary>
    /// Resets the menu so the next startTpscne begins with both buttons hidden; adId is kept.
    /// </summary>
    public void disableShowingadViewmneu()
    {
        showAdButton.SetActive(false);
        returnbutton.SetActive(false);
        adviewmenu.SetActive(false);
        adviewtext.text = "ﺪﯿﻨﻛ ﺮﺒﺻ ﺎﻔﻄﻟ";
    }


    /// <summary>
    /// Ignored when running inside the Unity editor.
    /// </summary>
    public void exit()
    {
        Application.Quit();
    }



}

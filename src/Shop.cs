/*
 * Runs the shop panel. Start loads the coin count, the check-in count and three skill stocks from
 * PlayerPrefs, and Update redraws their labels every frame. ShopOpen, ShopOpenInWin and
 * ShopOpenInLose pause the game through Time.timeScale, and only ShopClose sets it back to 1.
 * Check-ins turn into coins, and each buy spends one coin for three uses of a skill, saving both
 * values at once.
 */
using UnityEngine;
using UnityEngine.UI; 

public class Shop : MonoBehaviour
{
    public GameObject ShopPage;
    //每日簽到
    public int ChanDowMath;
    public Text ChanDow1;
    //現金宣告
    public Text ShopCash;
    /// <summary>
    /// Static, so every Shop instance shares one coin count, and Update shows whatever it holds.
    /// </summary>
    static public int CashMath;
    //技能購買數量
    public int Skill1buy = 0;
    public int Skill2buy = 0;
    public int Skill3buy = 0;
    //UI
    public Text Skill1buyText;
    public Text Skill2buyText;
    public Text Skill3buyText;
    public GameObject ShopSure;
    public GameObject ShopSureInSetting;
    public GameObject ShopSureX;
    public GameObject ShopSureInSettingX;
    public GameObject FillYan;
    void Start()
    {
        // PlayerPrefs.GetInt yields 0 for a missing key, so a first run starts at 0 coins and 0
        // check-ins.
        CashMath = PlayerPrefs.GetInt("硬幣數量");
        ShopCash.text = CashMath.ToString();
        //每日簽到
        ChanDowMath = PlayerPrefs.GetInt("簽到次數");
        ChanDow1.text = ChanDowMath.ToString();
        //技能購買總數量
        Skill1buy = PlayerPrefs.GetInt("技能1散射購買量");
        Skill2buy = PlayerPrefs.GetInt("技能2強力購買量");
        Skill3buy = PlayerPrefs.GetInt("技能3冰牆購買量");
        Skill1buyText.text = "數量" +  Skill1buy;
        Skill2buyText.text = "數量" + Skill2buy;
        Skill3buyText.text = "數量" + Skill3buy;

    }

    // Update is called once per frame
    void Update()
    {
        ShopCash.text = CashMath.ToString();
        ChanDow1.text = ChanDowMath.ToString();
        // The skill labels read the saved stock rather than the fields, so a decrement saved
        // elsewhere, such as the wall skill in onCameraForMoveObject, shows on the next frame.
        Skill1buyText.text = "數量" + PlayerPrefs.GetInt("技能1散射購買量");
        Skill2buyText.text = "數量" + PlayerPrefs.GetInt("技能2強力購買量");
        Skill3buyText.text = "數量" + PlayerPrefs.GetInt("技能3冰牆購買量");
    }
    public void ShopClose()
    {
        ShopPage.SetActive(false);
        // ShopCloseInSetting leaves Time.timeScale alone, so a page paused by ShopOpen,
        // ShopOpenInWin or ShopOpenInLose stays paused unless it is closed here.
        Time.timeScale = 1;
    }
    public void ShopCloseInSetting()
    {
        ShopPage.SetActive(false);
    }
    /// <summary>
    /// Shows ShopSure and ShopSureX and hides the in-setting pair; ShopOpenInSetting does the
    /// reverse and does not pause.
    /// </summary>
    public void ShopOpen()
    {
        ShopPage.SetActive(true);
        ShopSure.SetActive(true);
        ShopSureX.SetActive(true);
        ShopSureInSetting.SetActive(false);
        ShopSureInSettingX.SetActive(false);

        // Reloads the saved stock so the next purchase adds to the current value and not to an old
        // field value.
        Skill1buy = PlayerPrefs.GetInt("技能1散射購買量");
        Skill2buy = PlayerPrefs.GetInt("技能2強力購買量");
        Skill3buy = PlayerPrefs.GetInt("技能3冰牆購買量");
        Time.timeScale = 0;
    }
    public void ShopOpenInSetting()
    {
        ShopPage.SetActive(true);
        ShopSure.SetActive(false);
        ShopSureX.SetActive(false);
        ShopSureInSetting.SetActive(true);
        ShopSureInSettingX.SetActive(true);

        Skill1buy = PlayerPrefs.GetInt("技能1散射購買量");
        Skill2buy = PlayerPrefs.GetInt("技能2強力購買量");
        Skill3buy = PlayerPrefs.GetInt("技能3冰牆購買量");
    }
    public void ShopOpenInWin()
    {
        ShopPage.SetActive(true);
        Skill1buy = PlayerPrefs.GetInt("技能1散射購買量");
        Skill2buy = PlayerPrefs.GetInt("技能2強力購買量");
        Skill3buy = PlayerPrefs.GetInt("技能3冰牆購買量");
        Time.timeScale = 0;
    }
    public void ShopOpenInLose()
    {
        ShopPage.SetActive(true);
        Skill1buy = PlayerPrefs.GetInt("技能1散射購買量");
        Skill2buy = PlayerPrefs.GetInt("技能2強力購買量");
        Skill3buy = PlayerPrefs.GetInt("技能3冰牆購買量");
        Time.timeScale = 0;
    }
    /// <summary>
    /// Moves every check-in into coins one for one. For example, 5 coins and 3 check-ins become 8
    /// coins and 0 check-ins, and then both values are saved.
    /// </summary>
    public void ChanDowChangeCash()
    {
        CashMath += ChanDowMath;
        ChanDowMath = 0;
        PlayerPrefs.SetInt("硬幣數量", CashMath);
        PlayerPrefs.SetInt("簽到次數", ChanDowMath);

    }

    public void BuySkillone()
    {
        // The check reads the saved coin count, and one coin buys three uses. For example, 2 coins
        // and 0 stock become 1 coin and 3 stock.
        if(PlayerPrefs.GetInt("硬幣數量")>0)
        {
            CashMath--;
            PlayerPrefs.SetInt("硬幣數量", CashMath);
            Skill1buy += 3;
            PlayerPrefs.SetInt("技能1散射購買量", Skill1buy);
        }
        else
        {
            Debug.Log("沒錢啦");
        }


    }
    public void BuySkilltwo()
    {
        if (PlayerPrefs.GetInt("硬幣數量") > 0)
        {
            CashMath--;
            PlayerPrefs.SetInt("硬幣數量", CashMath);
            Skill2buy += 3;
            PlayerPrefs.SetInt("技能2強力購買量", Skill2buy);
        }
        else
        {
            Debug.Log("沒錢啦");
        }
    }
    public void BuySkillthree()
    {
        if (PlayerPrefs.GetInt("硬幣數量") > 0)
        {
            CashMath--;
            PlayerPrefs.SetInt("硬幣數量", CashMath);
            Skill3buy += 3;
            PlayerPrefs.SetInt("技能3冰牆購買量", Skill3buy);
        }
        else
        {
            Debug.Log("沒錢啦");
        }
    }
    /// <summary>
    /// Swaps the shop page for the FillYan panel; FillYanClose swaps back, and neither touches
    /// Time.timeScale.
    /// </summary>
    public void FillYanOpen()
    {
        FillYan.SetActive(true);
        ShopPage.SetActive(false);
    }
    public void FillYanClose()
    {
        FillYan.SetActive(false);
        ShopPage.SetActive(true);
    }
}

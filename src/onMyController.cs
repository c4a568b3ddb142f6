/*
 * Runs one controllable character: its death and win sequences, an ammo count, and throwing. Each
 * frame, Update turns the shared ammo level from 0 to 5 into a counter animation and into which
 * fire and skill buttons are shown. Button handlers spawn projectile prefabs at fire points and
 * spend ammo. Both skills also need a positive purchase count stored in PlayerPrefs, which they
 * decrement on use. Health is lowered from outside by onMyTeamTrigger. The static fields are
 * shared by every instance, so Start resets them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;           // EventSystem 需要引用的命名空間
using UnityEngine.Purchasing;

public class onMyController : MonoBehaviour
{
    public GameObject game;

    [Header("不能發射按鈕")]
    public GameObject FirebuttonCant;
    [Header("發射按鈕")]
    public GameObject Firebutton;

    [Header("雪球不足標語")]
    public GameObject TextNoSnowBall;

    [Header("雪球數量animator")]
    public Animator SnowBallMathAn;
    [Header("技能1按鈕")]
    public GameObject Skillbutton1;
    [Header("技能1按鈕,數量不足")]
    public GameObject SkillbuttonNoSnowBall;
    [Header("女角1放這")]
    public Animator an1;
    [Header("設定血量")]
    public int myHP;
    [Header("設定我是幾號可控制腳色")]
    public int myTeam;
    [Header("我丟出雪球的地方")]
    public GameObject myFirePoint;
    [Header("我丟出去的雪球")]
    public GameObject mySnowBall;

    [Header("我丟出技能1(Mid)的地方")]

    [Header("技能一發射點")]
    public GameObject mySkillPointMid;
    [Header("我丟出技能1(Down)的地方")]
    public GameObject mySkillPointDown;

    [Header("我丟出技能1(TOP)的地方")]
    public GameObject mySkillPointTOP;
    [Header("我丟出技能1(TOP)第二 的地方")]
    public GameObject mySkillPointTOP2;
    [Header("我丟出技能1(TOP)第三 的地方")]
    public GameObject mySkillPointTOP3;

    [Header("我丟出去的技能雪球Mid")]
    public GameObject mySkillSnowBallOneMid;
    [Header("我丟出去的技能雪球Down")]
    public GameObject mySkillSnowBallOneDown;

    [Header("我丟出去的技能雪球TOP")]
    public GameObject mySkillSnowBallOneTop;
    [Header("我丟出去的技能雪球TOP 第二 的地方")]
    public GameObject mySkillSnowBallOneTop2;
    [Header("我丟出去的技能雪球TOP 第三 的地方")]
    public GameObject mySkillSnowBallOneTop3;

    [Header("技能二的按鈕動畫")]
    public Animator SkillTwoAn;
    [Header("我丟出去的技能2雪球")]
    public GameObject mySkill2SnowBall;
    [Header("技能2按鈕")]
    public GameObject Skill2button;
    [Header("技能2按鈕,數量不足")]
    public GameObject Skill2buttonNoSnowBall;

    [Header("技能一散射購買次數")]
    public int Skill1buy;
    [Header("技能二強力購買次數")]
    public int Skill2buy;
    [Header("技能三雪牆購買次數")]
    public static int Skill3buy;

    public GameObject ImageSkillLockForSkill1;
    public GameObject ImageSkillLockForSkill2;

    [Header("腳色下面的板子")]
    public GameObject mySelectPlane;

    [Header("移動速度")]
    public float myMoveSpeed = 6f;

    [Header("是否自動攻擊")]
    public bool isAutoAttack;

    [Header("我要亂跑的座標點")]
    public Vector3 myMoveTargetPoint;

    [Header("該亂跑了嗎？")]
    public bool isMoveTime;

    private float myThrowForce;

    [Header("丟雪球的力道增幅")]
    public float myThrowForceaddr;

    [Header("我丟雪球最大力")]
    public float myMaxThrowForce;

    [Header("最大子彈限制")]
    public static int Maxload = 5;

    [Header("遊戲結束頁面")]
    public GameObject GameOver;

    [Header("遊戲勝利頁面")]
    public GameObject Win;

    [Header("怪獸數量=0")]
    public static int MonsterDie;

    /// <summary>
    /// A single timer shared by the death countdown and the win countdown, both of which add to it.
    /// </summary>
    private float myDestroyTimer;
    [Header("主角死亡")]
    public static bool PlayerIsDie;

    public AudioSource aud;
    public AudioClip PlayerDieAudioClip;
    void Start()
    {
        // Statics keep their values across scene loads, so death state and ammo are put back here,
        // and game time runs at normal speed.
        PlayerIsDie = false;
        Time.timeScale = 1;
        Maxload = 5;
        // GetInt returns 0 when a key has never been saved, so a skill that was never bought
        // counts as zero stock.
        Skill1buy = PlayerPrefs.GetInt("技能1散射購買量");
        Skill2buy = PlayerPrefs.GetInt("技能2強力購買量");
        Skill3buy = PlayerPrefs.GetInt("技能3冰牆購買量");
    }

    void Update()
    {
        // The death trigger is set every frame while HP stays at zero or below. Only the timer
        // decides when the character is hidden.
        if (myHP <= 0)
        {
            an1.SetTrigger("PlayerDie");
            myDestroyTimer = myDestroyTimer + Time.deltaTime;
            // The check comes before the flag is set, so the sound plays on the first dead frame
            // only.
            if (!PlayerIsDie)
            {
                aud.PlayOneShot(PlayerDieAudioClip);
            }
            PlayerIsDie = true;
            // After more than 1.5 accumulated seconds, the character is deactivated, which also
            // stops this Update, and the game-over page is shown.
            if (myDestroyTimer > 1.5) //1.5秒後消失
            {
                gameObject.SetActive(false);
                myDestroyTimer = 0;
                GameOver.SetActive(true);
            }
        }



        // With no ammo, the normal fire button and both skill buttons are swapped for their
        // disabled versions, and the out-of-snowballs text is shown.
        if (Maxload == 0)//5子彈
        {
            SnowBallMathAn.Play("x0");
            //不能發射按鈕
            FirebuttonCant.SetActive(true);
            //發射按鈕
            Firebutton.SetActive(false);

            //技能一
            Skillbutton1.SetActive(false);
            //技能一,數量不足
            SkillbuttonNoSnowBall.SetActive(true);

            
            //技能二
            Skill2button.SetActive(false);
            //技能二,數量不足
            Skill2buttonNoSnowBall.SetActive(true);

            //雪球不足文字
            TextNoSnowBall.SetActive(true);

        }
        // Runs before the 1 to 5 checks, so a value such as 7 is cut to 5 and displayed as 5 in
        // the same frame.
        if (Maxload > 5)//5子彈子彈超子彈載量
        {
            Maxload = 5;
        }
        // One ammo re-enables the fire button and hides the warning. Skill 2 stays disabled
        // because it costs three.
        if (Maxload == 1)//5子彈
        {
            SnowBallMathAn.Play("x1");
            //發射按鈕
            Firebutton.SetActive(true);
            //不能發射按鈕
            FirebuttonCant.SetActive(false);

            //技能2(for load 3)
            Skill2button.SetActive(false);
            //技能2,數量不足
            Skill2buttonNoSnowBall.SetActive(true);


            //雪球不足文字
            TextNoSnowBall.SetActive(false);
            
        }
        if (Maxload == 2)
        {
            SnowBallMathAn.Play("x2");

            //技能2(for load 3)
            Skill2button.SetActive(false);
            //技能2,數量不足
            Skill2buttonNoSnowBall.SetActive(true);
        }
        // Skill 2 is enabled from three ammo. Levels 4 and 5 leave these buttons as an earlier
        // frame set them.
        if (Maxload == 3)
        {
            SnowBallMathAn.Play("x3");
            //技能2(for load 3)
            Skill2button.SetActive(true);
            //技能2,數量不足
            Skill2buttonNoSnowBall.SetActive(false);
        }
        if (Maxload == 4)
        {
            SnowBallMathAn.Play("x4");
        }
        // Skill 1 needs a full load. Only level 0 disables its button again, so levels 1 to 4 keep
        // whatever was set last.
        if (Maxload == 5)
        {
            SnowBallMathAn.Play("x5");
            //技能一
            Skillbutton1.SetActive(true);
            //技能一,數量不足
            SkillbuttonNoSnowBall.SetActive(false);
        }


        // Needs all three monster flags to equal 1. It adds to the same timer as the death
        // sequence, and the win page appears after more than 2.5 accumulated seconds.
        if (onDeeZan.Monster1Die == 1 && onDeeZan2.Monster2Die == 1 && onDeeZan3.Monster3Die == 1)
        {
            an1.SetTrigger("PlayerWin");
            myDestroyTimer = myDestroyTimer + Time.deltaTime;
            if (myDestroyTimer > 2.5f) //2.5秒後顯示勝利頁面
            {
                myDestroyTimer = 0;
                Win.SetActive(true);

            }

        }


        // Recomputed from the stored counts every frame, so a purchase or use shows up on the next
        // frame.
        if (PlayerPrefs.GetInt("技能1散射購買量") <= 0)
        {
            ImageSkillLockForSkill1.SetActive(true);
        }
        else { ImageSkillLockForSkill1.SetActive(false); }

        if (PlayerPrefs.GetInt("技能2強力購買量") <= 0)
        {
            ImageSkillLockForSkill2.SetActive(true);
        }
        else { ImageSkillLockForSkill2.SetActive(false); }


        // Looks up the camera object by name every frame. While the left mouse button is held, the
        // plane under a selected character is tinted green.
        if (myTeam == GameObject.Find("MainCamera").GetComponent<onCameraForMoveObject>().myTeamMod)
        {
            if (Input.GetMouseButton(0))
            {
                mySelectPlane.GetComponent<MeshRenderer>().material.color = Color.green;
            }
        }
    }

    /// <summary>
    /// 發射雪球
    /// </summary>

    public void OnButtonClick1()
    {
        // Spends one ammo per throw. Update shows the disabled fire button at zero ammo.
        an1.Play("PlayerFight");
        Instantiate(mySnowBall, myFirePoint.transform.position, myFirePoint.transform.rotation);
        Maxload--;

    }

    public void OnSkillOne()
    {
        // Stored stock is checked first. With stock but less than full ammo, nothing happens and
        // nothing is logged.
        if (PlayerPrefs.GetInt("技能1散射購買量") > 0)
        {

            // Fires five projectiles from their own points in one go and uses up the whole load of
            // 5.
            if (Maxload == 5)
            {
                an1.Play("PlayerFight");
                Instantiate(mySkillSnowBallOneTop, mySkillPointTOP.transform.position, mySkillPointTOP.transform.rotation);
                Instantiate(mySkillSnowBallOneTop2, mySkillPointTOP2.transform.position, mySkillPointTOP2.transform.rotation);
                Instantiate(mySkillSnowBallOneTop3, mySkillPointTOP3.transform.position, mySkillPointTOP3.transform.rotation);
                Instantiate(mySkillSnowBallOneMid, mySkillPointMid.transform.position, mySkillPointMid.transform.rotation);
                Instantiate(mySkillSnowBallOneDown, mySkillPointDown.transform.position, mySkillPointDown.transform.rotation);
                Maxload = 0;
                // The count is re-read from PlayerPrefs before it is decremented, so the stored
                // value, not the field, is the source of truth.
                Skill1buy = PlayerPrefs.GetInt("技能1散射購買量");
                Skill1buy = Skill1buy - 1;
                PlayerPrefs.SetInt("技能1散射購買量", Skill1buy);
            }

        }
        else { Debug.Log("技能1散射沒有存貨"); }



    }

    public void OnSkillTwo()
    {
        if (PlayerPrefs.GetInt("技能2強力購買量") > 0)
        {
            // Each branch costs three ammo (3→0, 4→1, 5→2). Every result is below the later
            // thresholds, so only one branch fires per call. With fewer than three ammo, nothing
            // happens.
            if (Maxload == 3)
            {
                an1.Play("PlayerFight");
                Instantiate(mySkill2SnowBall, myFirePoint.transform.position, myFirePoint.transform.rotation);
                Maxload = 0;
                Skill2buy = PlayerPrefs.GetInt("技能2強力購買量");
                Skill2buy = Skill2buy - 1;
                PlayerPrefs.SetInt("技能2強力購買量", Skill2buy);
            }
            if (Maxload == 4)
            {
                an1.Play("PlayerFight");
                Instantiate(mySkill2SnowBall, myFirePoint.transform.position, myFirePoint.transform.rotation);
                Maxload = 1;
                Skill2buy = PlayerPrefs.GetInt("技能2強力購買量");
                Skill2buy = Skill2buy - 1;
                PlayerPrefs.SetInt("技能2強力購買量", Skill2buy);
            }
            if (Maxload == 5)
            {
                an1.Play("PlayerFight");
                Instantiate(mySkill2SnowBall, myFirePoint.transform.position, myFirePoint.transform.rotation);
                Maxload = 2;
                Skill2buy = PlayerPrefs.GetInt("技能2強力購買量");
                Skill2buy = Skill2buy - 1;
                PlayerPrefs.SetInt("技能2強力購買量", Skill2buy);
            }
        }
        else { Debug.Log("技能2強力沒有存貨"); }
    }



}

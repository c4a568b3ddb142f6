/*
 * Controls enemy 3 each frame. When HP falls to 0 it disables its SphereCollider, triggers the
 * death animation and, after 1.9 seconds, hides itself and sets the static Monster3Die to 1.
 * Otherwise, while the player lives, it charges its throw meter, throws a snowball at the cap, and
 * on half of those throws Lerps to a random point before charging again. HP and speed are read
 * from onDeezanHealthMn's Deezan3Hp and MonsterSpeed3.
 */
using UnityEngine;

public class onDeeZan3 : MonoBehaviour
{

    [Header("敵人控制放這")]
    public Animator an1;

    [Header("敵人3號")]
    public GameObject Deezan3;

    [Header("敵人3號的血")]
    public int myHP;

    [Header("敵人3是否死亡;生存0 死亡1")]
    public static int Monster3Die;

    [Header("要丟出去的雪球")]
    public GameObject mySnowBall;

    [Header("被打後爆炸的雪球")]
    public GameObject mySnowBallBom;

    [Header("被打後爆炸的大雪球")]//技能二HIT後
    public GameObject mySnowBallBomBig;

    [Header("從哪邊丟出雪球")]
    public GameObject myFirePoint;

    //雪球力道
    float myThrowForce;

    [Header("丟雪球的力道增幅")]
    public float myThrowForceaddr;

    [Header("我丟雪球最大力")]
    public float myMaxThrowForce;

    //敵人和我亂跑座標
    [Header("我要亂跑的座標點")]
    public Vector3 myMoveTargetPoint;

    [Header("移動速度ˇ")]
    public float myMoveSpeed;

    [Header("該亂跑了嗎？")]
    public bool isMoveTime;

    //死亡時的計數器
    float myDestroyTimer;
    [Header("是否自動攻擊")]
    public bool isAutoAttack = true;
    //Audio
    public AudioSource Auds;
    public AudioClip Behitsound;
    // Start is called before the first frame update
    void Start()
    {
        //死亡計算
        Monster3Die = 0;
        //血量
        myHP = onDeezanHealthMn.Deezan3Hp;
    }

    // Update is called once per frame
    void Update()
    {
        //監測自己是不是死掉了懂？
        if (myHP <= 0)
        {
            //停止自動攻擊
            isAutoAttack = false;
            //關閉碰撞體
            gameObject.GetComponent<SphereCollider>().enabled = false;
            //撥放死亡動畫
            an1.SetTrigger("Deezan Die");
            //計數器
            myDestroyTimer += Time.deltaTime;
            // myDestroyTimer only starts counting once HP is gone, so the 1.9 seconds run from the
            // first dead frame.
            if (myDestroyTimer > 1.9f)
            {
                Deezan3.SetActive(false);
                Monster3Die=1;
                gameObject.SetActive(false);
                //一樣清空計數器
                myDestroyTimer = 0f;
            }
        }

        //監測Player死掉了
        if (onMyController.PlayerIsDie)
        {
            //如果Player死掉了就自動攻擊關閉
            isAutoAttack = false;
            // The trigger is set every frame the player stays dead, and isAutoAttack stays false
            // from then on.
            an1.SetTrigger("Deezan Win");
        }

        if (isAutoAttack)
        {
            //當要亂跑時
            if (isMoveTime)
            {
                //敵人亂跑
                myDeeZanMove();
            }
            else if (myThrowForce >= myMaxThrowForce)
            {
                //敵人丟雪球帕
                float RandomTemp = UnityEngine.Random.RandomRange(0, 6);
                //如果是大於二的話，移動時間設為true
                if (RandomTemp > 2)
                {
                    // RandomTemp is a whole number from 0 to 5, so values 3, 4 and 5 send the
                    // enemy wandering: three chances in six.
                    isMoveTime = true;
                    //設置亂跑的點
                    myMoveTargetPoint.x = UnityEngine.Random.RandomRange(-14.4f, 3.78f);
                    myMoveTargetPoint.y = 0.5f;
                    // Integer overload, so z is a whole number from 0 to 14.
                    myMoveTargetPoint.z = UnityEngine.Random.RandomRange(0, 15);
                }
                // The snowball is thrown either way. While wandering the meter stays at 0, so
                // throwing resumes only after arrival and a full recharge.
                myDeeZanThrowBall();

                //雪球歸零
                myThrowForce = 0f;
            }//這個是丟雪球的存計量條
            else
            {
                // For example, with myThrowForceaddr 4 and a cap of 8, a throw comes about every 2
                // seconds.
                myThrowForce += Time.deltaTime * myThrowForceaddr;
            }

        }

    }
    //被碰撞產生事件！
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "snowball")
        {
            Instantiate(mySnowBallBom, other.transform.position, mySnowBall.transform.rotation);//最後一個自由旋轉在撥你的旋轉
            an1.Play("Deezan beHurt");
            Auds.PlayOneShot(Behitsound);
            myHP--;
            //雪球導彈灰滅
            Destroy(other.gameObject);
        }
        // Costs 2 HP through two decrements and does not destroy the projectile.
        if (other.tag == "Skill2SnowBall")
        {
            Instantiate(mySnowBallBomBig, other.transform.position, mySnowBall.transform.rotation);//最後一個自由旋轉在撥你的旋轉
            an1.Play("Deezan beHurt");
            Auds.PlayOneShot(Behitsound);
            myHP--;
            myHP--;
        }
    }
    //丟雪球指令
    public void myDeeZanThrowBall()
    {
        an1.Play("DeezanFight");
        //實例化物件〔加上game〕
        Instantiate(mySnowBall, myFirePoint.transform.position, myFirePoint.transform.rotation);
    }
    //亂跑的指令
    public void myDeeZanMove()
    {
        //如果我到達指定位置
        if (Vector3.Distance(this.gameObject.transform.position, myMoveTargetPoint) < 1.0f)
        {
            isMoveTime = false;//門關起來不可亂跑
        }
        else
        {
            // The factor deltaTime × MonsterSpeed3, for example 0.06, means the step shrinks as
            // the enemy nears the target; the 1-unit distance check then ends the wander.
            this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position, myMoveTargetPoint,
                Time.deltaTime * onDeezanHealthMn.MonsterSpeed3);//用lerp帕
        }

    }
}

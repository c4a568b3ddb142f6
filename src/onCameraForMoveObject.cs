/*
 * Each frame casts a ray from the mouse into the scene and moves the mymousepoint marker to the
 * hit point. A left click on an object tagged floor adds one to onMyController.Maxload. The wall
 * skill runs in two steps: CreatButton spends one saved stock and sets Creat, and the next Update
 * spawns SnowWall and clears the flag. A lock image shows while the saved stock is 0 or less.
 */
using UnityEngine;

public class onCameraForMoveObject : MonoBehaviour
{
    private Ray ray;
    private RaycastHit hit;

    [Header("判斷我選到哪個腳色")]
    public int myTeamMod;
    [Header("設定我方腳色的遊戲物件")]
    public GameObject[] myTeam;

    [Header("滑鼠的位置")]
    public GameObject mymousepoint;

    [Header("丟雪球的力道")]
    public float myThrowForce;

    [Header("丟雪球的力道增幅")]
    public float myThrowForceaddr;

    [Header("我丟雪球最大力")]
    public float myMaxThrowForce;
    [Header("發射點偷來建造雪牆")]
    public GameObject FirePoint;
    public GameObject ImageSkillLockForSkill3;
    public Vector3 target;
    public bool Creat=false;
    public GameObject SnowWall;
    public int Skill3buy = 0;
    void Start()
    {
        Creat = false;
        // Copies the saved wall stock into onMyController's Skill3buy, not into this class's own
        // field.
        onMyController.Skill3buy = PlayerPrefs.GetInt("技能3冰牆購買量");

    }

    void Update()
    {
        if(Creat==true)
        {
            // Places the wall at FirePoint's x, a fixed height of 0.33, and FirePoint's z plus 2,
            // using the prefab's own rotation. For example, FirePoint at (1, 0.5, 4) gives (1,
            // 0.33, 6).
            Instantiate(SnowWall, new Vector3(FirePoint.transform.position.x, 0.33f, FirePoint.transform.position.z + 2f), SnowWall.transform.rotation);
            Creat = false;
        }

        // Creat has just been cleared above, so the mouse ray also runs on the frame a wall is
        // spawned.
        if (Creat == false)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                mymousepoint.transform.position = hit.point;
                if (Input.GetMouseButtonDown(0))
                {
                    if (hit.transform.gameObject.tag == "floor")
                    {
                        onMyController.Maxload++;
                    }
                }

            }
        }
       //技能3解放
        if (PlayerPrefs.GetInt("技能3冰牆購買量") <= 0)
        {
            ImageSkillLockForSkill3.SetActive(true);
        }
       else
        {
            ImageSkillLockForSkill3.SetActive(false);

        }
    }
    //我丟雪球的力道
    public void myAddThrowForce()
    {
        // Holds the force at the cap once reached. Otherwise each call adds deltaTime times
        // myThrowForceaddr plus 10, for example 0.02 × 50 + 10 = 11, so the value can pass the cap
        // by one step before the next call snaps it back.
        if(myThrowForce >= myMaxThrowForce)
        {
            myThrowForce = myMaxThrowForce;
        }
        else
        {
            myThrowForce += Time.deltaTime * myThrowForceaddr + 10;
        }
    }
    //設定我方腳色
    public void myTeamModControll()
    {
        // Cases 1 to 3 index myTeam directly, so the array needs at least four entries; entry 0 is
        // never moved and any other value does nothing.
        switch (myTeamMod)
        {
            case 1:
                // For example, a marker at (2, 0, 3) puts the team member at (2.25, 0.5, 3.25).
                Vector3 _myOldPos = mymousepoint.transform.position;
                _myOldPos.y = 0.5f;
                _myOldPos.x += 0.25f; //不能使自己就在他的世界出現
                _myOldPos.z += 0.25f; //不能使自己就在他的世界出現
                myTeam[1].transform.position = _myOldPos;
                break;
            case 2:
                Vector3 _myOldPos2 = mymousepoint.transform.position;
                _myOldPos2.y = 0.5f;
                _myOldPos2.x += 0.25f; //不能使自己就在他的世界出現
                _myOldPos2.z += 0.25f; //不能使自己就在他的世界出現
                myTeam[2].transform.position = _myOldPos2;
                break;
            case 3:
                Vector3 _myOldPos3 = mymousepoint.transform.position;
                _myOldPos3.y = 0.5f;
                _myOldPos3.x += 0.25f; //不能使自己就在他的世界出現
                _myOldPos3.z += 0.25f; //不能使自己就在他的世界出現
                myTeam[3].transform.position = _myOldPos3;
                break;
            default:
                break;
        }
    }
    //建造雪牆
    public void CreatButton()
    {
        if (PlayerPrefs.GetInt("技能3冰牆購買量") >0)
        {
            // The wall is not built here; the flag makes the next Update spawn it.
            Creat = true;
            Skill3buy = PlayerPrefs.GetInt("技能3冰牆購買量");
            Skill3buy--;
            PlayerPrefs.SetInt("技能3冰牆購買量",Skill3buy);
        }
        else
        {
            Debug.Log("雪牆技能三不足");
        }
    }
}

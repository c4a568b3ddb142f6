/*
 * Sets the shared HP and speed of the three enemies from PlayerPrefs in Start, seeding each with 3
 * and setting the first-play flag on a first run. The onDeeZan scripts copy these statics in their
 * own Start, so an enemy whose Start runs earlier sees the previous values. The three labels show
 * each enemy's saved HP.
 */
using UnityEngine;

public class onDeezanHealthMn : MonoBehaviour
{
    [Header("敵人的血量")]
    public static int Deezan1Hp = 3;
    public static int Deezan2Hp = 3;
    public static int Deezan3Hp = 3;

    [Header("敵人的速度")]
    public static int MonsterSpeed1 = 3;
    public static int MonsterSpeed2 = 3;
    public static int MonsterSpeed3 = 3;
    public UnityEngine.UI.Text Cry1, Cry2, Cry3;

    [Header("第幾次遊玩")]
    public static int FirstPLay;

    // Start is called before the first frame update
    
    void  Start()
    {
        // GetInt returns 0 for a missing key, so only a run with no saved flag takes this branch.
        if (PlayerPrefs.GetInt("第一次遊玩") == 0)
        {
            Deezan1Hp = 3;
            Deezan2Hp = 3;
            Deezan3Hp = 3;
            PlayerPrefs.SetInt("怪物1血量增福", Deezan1Hp);
            PlayerPrefs.SetInt("怪物2血量增福", Deezan1Hp);
            PlayerPrefs.SetInt("怪物3血量增福", Deezan1Hp);

            MonsterSpeed1 = 3;
            MonsterSpeed2 = 3;
            MonsterSpeed3 = 3;
            PlayerPrefs.SetInt("怪物1速度增福", MonsterSpeed1);
            PlayerPrefs.SetInt("怪物2速度增福", MonsterSpeed2);
            PlayerPrefs.SetInt("怪物3速度增福", MonsterSpeed3);

            FirstPLay = 1;
            PlayerPrefs.SetInt("第一次遊玩", FirstPLay);
        }
        else
        {
            // Reads each saved value and writes it back unchanged.
            FirstPLay = PlayerPrefs.GetInt("第一次遊玩");

            Deezan1Hp = PlayerPrefs.GetInt("怪物1血量增福");
            Deezan2Hp = PlayerPrefs.GetInt("怪物2血量增福");
            Deezan3Hp = PlayerPrefs.GetInt("怪物3血量增福");
            PlayerPrefs.SetInt("怪物1血量增福", Deezan1Hp);
            PlayerPrefs.SetInt("怪物2血量增福", Deezan2Hp);
            PlayerPrefs.SetInt("怪物3血量增福", Deezan3Hp);

            MonsterSpeed1 = PlayerPrefs.GetInt("怪物1速度增福");
            MonsterSpeed2 = PlayerPrefs.GetInt("怪物2速度增福");
            MonsterSpeed3 = PlayerPrefs.GetInt("怪物3速度增福");
            PlayerPrefs.SetInt("怪物1速度增福", MonsterSpeed1);
            PlayerPrefs.SetInt("怪物2速度增福", MonsterSpeed2);
            PlayerPrefs.SetInt("怪物3速度增福", MonsterSpeed3);

            PlayerPrefs.SetInt("第一次遊玩", FirstPLay);
        }
        Cry1.text = "怪物1本關血量與速度" + PlayerPrefs.GetInt("怪物1血量增福");
        Cry2.text = "怪物2本關血量與速度" + PlayerPrefs.GetInt("怪物2血量增福");
        Cry3.text = "怪物3本關血量與速度" + PlayerPrefs.GetInt("怪物3血量增福");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

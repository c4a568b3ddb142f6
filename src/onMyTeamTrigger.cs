/*
 * Acts as the hit zone of a character. Each collider tagged "snowball_D" that enters spawns an
 * impact effect where it was, is destroyed, plays a hurt sound and animation, and lowers the
 * parent onMyController's HP. The health slider is then set to match. Once that HP is zero or
 * below, the zone deactivates itself, so no further hits register.
 */
using UnityEngine;
using UnityEngine.UI;

public class onMyTeamTrigger : MonoBehaviour
{
    public GameObject myFatherObject;
    public Slider hp;
    private int myhp;

    public Animator an1;
    public GameObject SnowBallBom;

    public AudioSource aud;
    public AudioClip PlayerBehitAudioClip;
    void Update()
    {
        

        if (myFatherObject.GetComponent<onMyController>().myHP <= 0)
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider a)
    {


        if (a.tag == "snowball_D")
        {
            Instantiate(SnowBallBom, a.transform.position, a.transform.rotation);
            Destroy(a.gameObject);
            aud.PlayOneShot(PlayerBehitAudioClip);
            

            an1.Play("PlayerbeHurt");
            myFatherObject.GetComponent<onMyController>().myHP--;
            // The slider is set from the controller's HP after the decrement, so both show the
            // same value.
            hp.value = myFatherObject.GetComponent<onMyController>().myHP;
        }
    }
}

using UnityEngine;

public class onCantMove : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //如果玩家的位置大於0的話
        if (this.transform.position.z>0)
        {
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0);
            Debug.Log("bumm");
        }
    }

    //當有東西碰到他的時候
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Wall")
        {
        }
    }
}

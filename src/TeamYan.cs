using UnityEngine;

public class TeamYan : MonoBehaviour
{
    [Header("團隊資訊")]
    public GameObject TeamYan1;
    // Start is called before the first frame update
    void Start()   
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void TeamyanOpen()
    {
        TeamYan1.SetActive(true);
    }
    public void TeamyanClose()
    {
        TeamYan1.SetActive(false);
    }
}

using UnityEngine;

public class SnowBallBom : MonoBehaviour
{
    private int _mTemp = 0;
    void Update()
    {
        _mTemp++;
        if (_mTemp==10)
        {
            Destroy(this.gameObject);
        }
        
    }
}

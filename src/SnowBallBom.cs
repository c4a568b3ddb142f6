/*
 * Destroys its own GameObject on the tenth frame it is updated.
 */
using UnityEngine;

public class SnowBallBom : MonoBehaviour
{
    private int _frameCount = 0;
    void Update()
    {
        _frameCount++;
        if (_frameCount==10)
        {
            Destroy(this.gameObject);
        }
        
    }
}

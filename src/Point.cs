/*
 * Once isReady is set, moves this object each frame to Target raised by height; MiniMap sets both.
 */
using UnityEngine;


public class Point : MonoBehaviour
{
    public Transform Target;
    public float height;
    public bool isReady;
    // Update is called once per frame
    void Update()
    {
        if (isReady == true)
        {
            transform.position = new Vector3(Target.position.x, Target.position.y + height, Target.position.z);
        }
        
     
    }
}

/*
 * Spins the object about its own up axis at speed degrees per second; at 10, one full turn takes
 * 36 seconds.
 */
using UnityEngine;

public class SelfCycle : MonoBehaviour
{
    public int speed=10;//变量值为:速度；可在编辑器中修改

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.up,Time.deltaTime*speed,Space.Self);
    }
}

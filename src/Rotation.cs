/*
 * Orbits this object around mid every frame at speed degrees per second, about mid's up axis.
 * Objects tagged SolarBuildingsHuge or SolarBuildings also turn to face mid. mid must be set
 * before the first Update.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float speed=10;//变量值为:速度；可在编辑器中修改
    public GameObject mid;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
         // With speed 10, one full orbit takes 36 seconds.
         transform.RotateAround(mid.transform.position,mid.transform.up,Time.deltaTime*speed);
         if(tag=="SolarBuildingsHuge" || tag=="SolarBuildings"){
            transform.LookAt(mid.transform);
         }
    }
}

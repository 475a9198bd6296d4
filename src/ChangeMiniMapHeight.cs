/*
 * Slider and button handlers for the camera named MiniMapCamera. Change sets its orthographic size
 * from this object's Slider value, while Off and On disable or enable that camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeMiniMapHeight : MonoBehaviour
{
    public void Change()
    {
        GameObject.Find("MiniMapCamera").GetComponent<Camera>().orthographicSize = GetComponent<Slider>().value;
    }
    public void Off()
    {
        GameObject.Find("MiniMapCamera").GetComponent<Camera>().enabled = false;
    }
    public void On()
    {
        GameObject.Find("MiniMapCamera").GetComponent<Camera>().enabled = true;
    }
}

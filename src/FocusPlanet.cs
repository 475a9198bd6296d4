/*
 * Switches between the main camera and a second camera that follows a chosen planet, and toggles
 * three HidePlane panels to suit each view.
 */
using UnityEngine;
using UnityEngine.UI;

public class FocusPlanet : MonoBehaviour
{

    public GameObject MainCamera;
    public GameObject Camera;
    public GameObject 星系建筑;
    public GameObject 轨道建造;
    public GameObject 星球文明;
    public string Where;
    GameObject target;

    public void FocusOn()
    {
        // An empty Where does nothing. Otherwise it must name an active object, because
        // GameObject.Find only finds active objects.
        if (Where != "")
        {
            target = GameObject.Find(Where);

            MainCamera.SetActive(false);
            Camera.SetActive(true);

            // The camera sits in front of the object along z, at 20 times the object's x scale. A
            // planet at (0, 0, 0) with scale 2 puts the camera at (0, 0, 40).
            Camera.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z + target.transform.localScale.x * 20);

            Camera.transform.LookAt(target.transform);
            // Parenting makes the camera follow the planet as it moves, and FocusOff unparents it.
            Camera.transform.parent = GameObject.Find(Where).transform;
            if (星系建筑.GetComponent<HidePlane>().IsHide == false)
            {
                星系建筑.GetComponent<HidePlane>().Hide();
            }
            if (轨道建造.GetComponent<HidePlane>().IsHide == true)
            {
                轨道建造.GetComponent<HidePlane>().Hide();
            }
            if (星球文明.GetComponent<HidePlane>().IsHide == true)
            {
                星球文明.GetComponent<HidePlane>().Hide();
            }
        }

    }

    public void FocusOff()
    {
        MainCamera.SetActive(true);
        Camera.SetActive(false);
        Camera.transform.parent = null;
        if (星系建筑.GetComponent<HidePlane>().IsHide == true)
        {
        }
        if (轨道建造.GetComponent<HidePlane>().IsHide == false)
        {
            轨道建造.GetComponent<HidePlane>().Hide();
        }
        if (星球文明.GetComponent<HidePlane>().IsHide == false)
        {
            星球文明.GetComponent<HidePlane>().Hide();
        }
    }
}

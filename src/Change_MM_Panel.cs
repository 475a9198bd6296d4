/*
 * Minimap panel controls. Change toggles IsOpen: opening widens the panel to 280 by 210 and
 * enables MMV and MiniMapCamera, while closing narrows it to 80 and disables both. ChangeView
 * toggles Is45, which sets the camera's pitch to 90 or 45 degrees.
 */
using UnityEngine;

public class Change_MM_Panel : MonoBehaviour
{
    public GameObject plane;
    public GameObject MMV;
    public bool IsOpen = false;
    public bool Is45 = true;
    public void Change()
    {
        if (IsOpen)
        {
            CloseMap();
            IsOpen = false;
        }
        else
        {
            OpenMap();
            IsOpen = true;
        }
    }
    public void ChangeView()
    {
        if (Is45)
        {
            Close45Map();
            Is45 = false;
        }
        else
        {
            Open45Map();
            Is45 = true;
        }
    }
    /// <summary>
    /// OpenMap and CloseMap change the same three things, so they must be edited together.
    /// </summary>
    public void OpenMap()
    {
        plane.GetComponent<RectTransform>().sizeDelta = new Vector2(280f, 210f);
        MMV.SetActive(true);
        GameObject.Find("MiniMapCamera").GetComponent<Camera>().enabled = true;
    }
    public void Close45Map()
    {
        // The pitch is set outright, relative to the parent, and only when the player's
        // Movement.onest is false.
        if (GameObject.Find("Player").GetComponent<Movement>().onest == false)
        {
            GameObject.Find("Camera").transform.localEulerAngles = new Vector3(90f, 0f, 0f);
        }
    }
    public void Open45Map()
    {
        if (GameObject.Find("Player").GetComponent<Movement>().onest == false)
        {
            GameObject.Find("Camera").transform.localEulerAngles = new Vector3(45f, 0f, 0f);
        }
    }
    public void ChangeGodToOne()
    {
        GameObject.Find("Player").GetComponent<Movement>().changest();
    }
    public void CloseMap()
    {
        plane.GetComponent<RectTransform>().sizeDelta = new Vector2(80f, 210f);
        MMV.SetActive(false);
        GameObject.Find("MiniMapCamera").GetComponent<Camera>().enabled = false;
    }
}

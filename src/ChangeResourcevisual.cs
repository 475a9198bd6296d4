/*
 * Switches which of two resource panels shows by swapping their CanvasGroup alphas. Any alpha on
 * normal other than exactly 1 counts as hidden, so the next call shows normal. Only alpha changes:
 * raycast blocking and interactivity are left alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeResourcevisual : MonoBehaviour
{
    public GameObject normal;
    public GameObject simple;
    public void Change()
    {
        if (normal.GetComponent<CanvasGroup>().alpha == 1)
        {
            normal.GetComponent<CanvasGroup>().alpha = 0;
            simple.GetComponent<CanvasGroup>().alpha = 1;
        }
        else
        {
            normal.GetComponent<CanvasGroup>().alpha = 1;
            simple.GetComponent<CanvasGroup>().alpha = 0;
        }
    }
}

/*
 * Toggles NeedHide between hidden and shown by flipping IsHide and setting its CanvasGroup: hiding
 * sets alpha 0 and turns off interaction and raycast blocking, showing restores alpha 1 and both.
 */
using UnityEngine;
using UnityEngine.UI;

public class HidePlane : MonoBehaviour
{
    public int DefaultSize;
    public GameObject NeedHide;
    public bool IsHide;
    public void Hide()
    {
        if(!(IsHide))
        {
            IsHide=true;
            NeedHide.GetComponent<CanvasGroup>().alpha=0;
            NeedHide.GetComponent<CanvasGroup>().interactable=false;
            NeedHide.GetComponent<CanvasGroup>().blocksRaycasts=false;
        }
        else if(IsHide)
        {
            IsHide=false;
            NeedHide.GetComponent<CanvasGroup>().alpha=1;
            NeedHide.GetComponent<CanvasGroup>().interactable=true;
            NeedHide.GetComponent<CanvasGroup>().blocksRaycasts=true;
        }
    }
}

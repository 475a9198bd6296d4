/*
 * Sits on every clickable surface prefab (terrain blocks and buildings). A mouse press hands this
 * object, its chunk (the parent) and its position to the ChooseBuildings on the Control object,
 * which selects, outlines and mines the tile. The building preview drops this component.
 */
using UnityEngine;

public class Build : MonoBehaviour
{
    //点击地块：选中并记录位置
    void OnMouseDown()
    {
        GameObject.Find("Control").GetComponent<ChooseBuildings>().GetLandName(this.gameObject, transform.parent.gameObject);
        ChooseBuildings.GetLandPosition(transform.position);
    }
}

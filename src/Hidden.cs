/*
 * Turns off the renderer of each tagged block that is closed in on every side, and turns it back
 * on when a side opens. For each object tagged "Cube", "Water" or "Base", rays of length 0.55 are
 * cast from the block's position along this component's own axes, against layer mask 128 and
 * including triggers. A block stays hidden only if every ray hits. isHiddenFirst tests every
 * tagged object, while isHidden tests only those near ChooseBuildings.LandPosition, or near Camera
 * for "Base". Base blocks skip the downward ray.
 */
using UnityEngine;

public class Hidden : MonoBehaviour
{
    /// <summary>
    /// Centre of the distance filter for "Base" objects in isHidden; isHiddenFirst does not use it.
    /// </summary>
    public GameObject Camera;

    void Awake()
    {
        
    }

    private void OnBecameVisible()
    {
    }

    /// <summary>
    /// Only blocks near the last land position are updated; blocks farther away keep whatever
    /// renderer state they already had.
    /// </summary>
    public void isHidden()
    {
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("Cube")){
            // The squared-distance limit of 10 is a radius of about 3.16; a block 3 units away (9)
            // is tested and one 4 units away (16) is skipped.
            if ((ChooseBuildings.LandPosition - i.transform.position).sqrMagnitude <= 10f  )
                { 
                Vector3 origin = i.transform.position;
            Ray ray_1 = new Ray(origin, -transform.right);
            RaycastHit hit1;
            Ray ray_2 = new Ray(origin, transform.right);
            Ray ray_3 = new Ray(origin, transform.forward);
            Ray ray_4 = new Ray(origin, -transform.forward);
            Ray ray_5 = new Ray(origin, transform.up);
            Ray ray_6 = new Ray(origin, -transform.up);
            // hit1 is only an out target and is never read; only the boolean results count. In
            // Unity, a ray that starts inside a collider does not report that collider, so the
            // block's own collider does not count as a neighbour.
            bool Hit_1 = Physics.Raycast(ray_1, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_2 = Physics.Raycast(ray_2, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_3 = Physics.Raycast(ray_3, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_4 = Physics.Raycast(ray_4, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_5 = Physics.Raycast(ray_5, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_6 = Physics.Raycast(ray_6, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            // One open side is enough to re-enable the renderer, so calling this again after a
            // neighbour is removed shows the uncovered block. Each tagged object must have a
            // Renderer.
            if (Hit_1 && Hit_2 && Hit_3 && Hit_4 && Hit_5 && Hit_6)
            {
                //被遮挡禁用渲染
                i.GetComponent<Renderer>().enabled = false;
                
                }
            else
            {
                i.GetComponent<Renderer>().enabled = true;
                //显示渲染
            }
            }
        }
        // Water blocks use the same radius and the same six-ray test as cubes.
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("Water"))
        {
            if ((ChooseBuildings.LandPosition - i.transform.position).sqrMagnitude <= 10f)
            {
                Vector3 origin = i.transform.position;
                Ray ray_1 = new Ray(origin, -transform.right);
                RaycastHit hit1;
                Ray ray_2 = new Ray(origin, transform.right);
                Ray ray_3 = new Ray(origin, transform.forward);
                Ray ray_4 = new Ray(origin, -transform.forward);
                Ray ray_5 = new Ray(origin, transform.up);
                Ray ray_6 = new Ray(origin, -transform.up);
                bool Hit_1 = Physics.Raycast(ray_1, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
                bool Hit_2 = Physics.Raycast(ray_2, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
                bool Hit_3 = Physics.Raycast(ray_3, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
                bool Hit_4 = Physics.Raycast(ray_4, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
                bool Hit_5 = Physics.Raycast(ray_5, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
                bool Hit_6 = Physics.Raycast(ray_6, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
                if (Hit_1 && Hit_2 && Hit_3 && Hit_4 && Hit_5 && Hit_6)
                {
                    //被遮挡禁用渲染
                    i.GetComponent<Renderer>().enabled = false;

                }
                else
                {
                    i.GetComponent<Renderer>().enabled = true;
                    //显示渲染
                }
            }

        }
        // Base objects are filtered by distance to Camera instead: a squared limit of 500, a
        // radius of about 22.4, so a base 20 units away (400) is tested.
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("Base"))
            if ((Camera.transform.position - i.transform.position).sqrMagnitude <= 500f)
            {
                {
                Vector3 origin = i.transform.position;
                Ray ray_1 = new Ray(origin, -transform.right);
                RaycastHit hit1;
                Ray ray_2 = new Ray(origin, transform.right);
                Ray ray_3 = new Ray(origin, transform.forward);
                Ray ray_4 = new Ray(origin, -transform.forward);
                Ray ray_5 = new Ray(origin, transform.up);
                bool Hit_1 = Physics.Raycast(ray_1, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
                bool Hit_2 = Physics.Raycast(ray_2, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
                bool Hit_3 = Physics.Raycast(ray_3, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
                bool Hit_4 = Physics.Raycast(ray_4, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
                bool Hit_5 = Physics.Raycast(ray_5, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);

                // Only five directions are required; no downward ray is cast, so an open bottom
                // never makes a base visible.
                if (Hit_1 && Hit_2 && Hit_3 && Hit_4 && Hit_5)
                {
                    //被遮挡禁用渲染
                    i.GetComponent<Renderer>().enabled = false;
                }
                else
                {
                    i.GetComponent<Renderer>().enabled = true;
                    //显示渲染
                }
            }
        }
    }

    /// <summary>
    /// Tests every tagged object with no distance filter, six raycasts per cube or water block, so
    /// its cost grows with the number of blocks in the scene.
    /// </summary>
    public void isHiddenFirst()
    {
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("Cube"))
        {
            Vector3 origin = i.transform.position;
            Ray ray_1 = new Ray(origin, -transform.right);
            RaycastHit hit1;
            Ray ray_2 = new Ray(origin, transform.right);
            Ray ray_3 = new Ray(origin, transform.forward);
            Ray ray_4 = new Ray(origin, -transform.forward);
            Ray ray_5 = new Ray(origin, transform.up);
            Ray ray_6 = new Ray(origin, -transform.up);
            bool Hit_1 = Physics.Raycast(ray_1, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_2 = Physics.Raycast(ray_2, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_3 = Physics.Raycast(ray_3, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_4 = Physics.Raycast(ray_4, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_5 = Physics.Raycast(ray_5, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_6 = Physics.Raycast(ray_6, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            if (Hit_1 && Hit_2 && Hit_3 && Hit_4 && Hit_5 && Hit_6)
            {
                //被遮挡禁用渲染
                i.GetComponent<Renderer>().enabled = false;

            }
            else
            {
                i.GetComponent<Renderer>().enabled = true;
                //显示渲染
            }
        }
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("Water"))
        {
            Vector3 origin = i.transform.position;
            Ray ray_1 = new Ray(origin, -transform.right);
            RaycastHit hit1;
            Ray ray_2 = new Ray(origin, transform.right);
            Ray ray_3 = new Ray(origin, transform.forward);
            Ray ray_4 = new Ray(origin, -transform.forward);
            Ray ray_5 = new Ray(origin, transform.up);
            Ray ray_6 = new Ray(origin, -transform.up);
            bool Hit_1 = Physics.Raycast(ray_1, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_2 = Physics.Raycast(ray_2, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_3 = Physics.Raycast(ray_3, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_4 = Physics.Raycast(ray_4, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_5 = Physics.Raycast(ray_5, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_6 = Physics.Raycast(ray_6, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            if (Hit_1 && Hit_2 && Hit_3 && Hit_4 && Hit_5 && Hit_6)
            {
                //被遮挡禁用渲染
                i.GetComponent<Renderer>().enabled = false;

            }
            else
            {
                i.GetComponent<Renderer>().enabled = true;
                //显示渲染
            }

        }
        // Base objects again need only five hits, with no downward ray.
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("Base"))
        {
            Vector3 origin = i.transform.position;
            Ray ray_1 = new Ray(origin, -transform.right);
            RaycastHit hit1;
            Ray ray_2 = new Ray(origin, transform.right);
            Ray ray_3 = new Ray(origin, transform.forward);
            Ray ray_4 = new Ray(origin, -transform.forward);
            Ray ray_5 = new Ray(origin, transform.up);
            bool Hit_1 = Physics.Raycast(ray_1, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_2 = Physics.Raycast(ray_2, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_3 = Physics.Raycast(ray_3, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_4 = Physics.Raycast(ray_4, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            bool Hit_5 = Physics.Raycast(ray_5, out hit1, 0.55f, 128, QueryTriggerInteraction.Collide);
            if (Hit_1 && Hit_2 && Hit_3 && Hit_4 && Hit_5 )
            {
                //被遮挡禁用渲染
                i.GetComponent<Renderer>().enabled = false;

            }
            else
            {
                i.GetComponent<Renderer>().enabled = true;
                //显示渲染
            }
        }
    }
}

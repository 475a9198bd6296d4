/*
 * Sets seed from the text of the child InputField, or picks a random seed when the field is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranslateSeed : MonoBehaviour
{
    public int seed;
    public void translate_seed(){
        if(transform.GetComponentInChildren<InputField>().text!=""){
            // int.Parse throws on text that is not a whole number.
            seed=int.Parse(transform.GetComponentInChildren<InputField>().text);
        }else{
            // Integer Random.Range excludes its upper bound, so the seed falls between 0 and
            // 99998.
            seed=UnityEngine.Random.Range(0,99999);
        }
    }
}

/*
 * Keeps the object this is attached to alive when a new scene loads.
 */
using UnityEngine;

public class DontDeleteWhenChangeScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}

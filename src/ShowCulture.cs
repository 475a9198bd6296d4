/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
public class ShowCulture : MonoBehaviour
{
}

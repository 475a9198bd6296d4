/*
 * Stand-in for the store asset Outline (Quick Outline): added to an object to draw an outline
 * around it. Nothing is drawn: the component on an object marks it as the outlined one.
 */
using UnityEngine;

public class Outline : MonoBehaviour
{
}

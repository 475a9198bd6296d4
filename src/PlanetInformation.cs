/*
 * Inspector-editable table of per-planet text and rate values, starting with one entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PlanetInformation:MonoBehaviour
{
  public List[] data=new List[1];

 [System.Serializable]
public class List
  {
     public string Planetname="";
     public string Introuduce="";

     public float IronRate;
     public float WindRate;
  }
}

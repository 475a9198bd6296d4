/*
 * Holds a serializable list of culture records for the Inspector. Each record has a name, a place,
 * an attitude, a power value and an existence flag. The class has no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class UnUsedCulture : MonoBehaviour
{
    //为基本的文化属性的数组
    [Serializable]
    public class UnUsedOtherCultureAttitude
    {         
            public string CultureName;  
            //名字
            public string CulturePlace;
            //态度 1 和 0 使用
            public int CultureAttitude;
            //文化属性使用
            public float CulturePower;
            //国力使用
            public bool CultureExist;
                //是否存在
    }
    public List<UnUsedOtherCultureAttitude> culture_data=new List<UnUsedOtherCultureAttitude>();
}

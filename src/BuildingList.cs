/*
 * Serializable per-building production records, kept as a list inside a MonoBehaviour so they can
 * be edited in the Inspector. Each Building holds its name, its ordinal, unattended output, cap
 * and transfer values per resource, flat outputs for other points, and population needs. The whole
 * BuildingsList is the unit meant to be stored or serialized.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using UnityEngine.UI;

[System.Serializable]
public class BuildingList : MonoBehaviour
{
    public BuildingsList all = new BuildingsList();
    [System.Serializable]
    public class BuildingsList//包含全部的建筑类Building
    {
        /// <summary>
        /// Entries are told apart by buildingname together with builidingcount. Nothing here
        /// enforces that the pair is unique.
        /// </summary>
        public List<Building> data = new List<Building>();
    }
    [System.Serializable]
    public class Building//单一星球数据包（List进行引用）
    {
        public string buildingname;//建筑名称
        /// <summary>
        /// Starts at zero, so the first copy of a building is number zero unless something sets it.
        /// </summary>
        public int builidingcount = 0;//几号

        public float oneironoutput = 0;//无人值守的情况下的基础生产能力
        public float oneironmax = 0;//无人值守的情况下生产能力的上限（必须要有人开工才能压上限，不然上限就是基本产量）
        public float oneirontran = 0;

        public float oneenergyoutput = 0;//无人值守的情况下的基础生产能力
        public float oneenergymax = 0;//无人值守的情况下生产能力的上限（必须要有人开工才能压上限，不然上限就是基本产量）
        public float oneenergytran = 0;

        public float onefoodoutput = 0;//无人值守的情况下的基础生产能力
        public float onefoodmax = 0;//无人值守的情况下生产能力的上限（必须要有人开工才能压上限，不然上限就是基本产量）
        public float onefoodtran = 0;

        public float onepopoutput = 0;//无人值守的情况下的基础生产能力
        public float onepopmax = 0;//无人值守的情况下生产能力的上限（必须要有人开工才能压上限，不然上限就是基本产量）
        public float onefakepopoutput = 0;//无人值守的情况下的基础生产能力
        public float onefakepopmax = 0;//无人值守的情况下生产能力的上限（必须要有人开工才能压上限，不然上限就是基本产量）

        public float onescienceoutput = 0;
        public float onebyteoutput = 0;
        public float onealloyoutput = 0;
        public float oneadminoutput = 0;
        public float onemoneyoutput = 0;

        public float onepopneed = 0;//无人值守的情况下的人口需求
        public float onepropopneed = 0;//无人值守的情况下的有专业职能的人口需求（需要人口 = onepopneed + onepropopneed × (实时元需求 / onepropopneedcount) )
        public int outputlevel = 0;
        public int cousumelevel = 0;

    }
}

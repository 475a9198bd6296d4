/*
 * Serializable production records for the solar-system level, kept as a list inside a
 * MonoBehaviour. The fields match BuildingList.Building one for one: name, ordinal, per-resource
 * output, cap and transfer values, point outputs and population needs. The type names differ, so a
 * record of one kind can't be assigned to the other.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

[System.Serializable]
public class BuildingListSolar : MonoBehaviour
{
    public BuildingsList_Solar all = new BuildingsList_Solar();
    [System.Serializable]
    public class BuildingsList_Solar//包含全部的建筑类Building
    {
        /// <summary>
        /// Starts empty, so readers must handle a list with no records.
        /// </summary>
        public List<Building_Solar> data = new List<Building_Solar>();
    }
    [System.Serializable]
    public class Building_Solar//单一星球数据包（List进行引用）
    {
        public string buildingname;//建筑名称
        /// <summary>
        /// Zero by default, so the first copy of a building gets ordinal zero.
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
        /// <summary>
        /// An integer, unlike the float fields around it.
        /// </summary>
        public float onepropopneed = 0;//无人值守的情况下的有专业职能的人口需求（需要人口 = onepopneed + onepropopneed × (实时元需求 / onepropopneedcount) )
        public int outputlevel = 0;
        public int cousumelevel = 0;
    }
}

using System;
using System.Collections.Generic;

namespace WelreNor.DataType.NetEdu
{
    /// <summary>
    /// School record. It has no serialization code of its own, so only [Serializable] covers it.
    /// </summary>
    [Serializable]
    public class Institude
    {
        /// <summary>
        /// 学校标识
        /// </summary>
        public long InstitudeId;

        /// <summary>
        /// 学校名称
        /// </summary>
        public string InstitudeName;

        /// <summary>
        /// 学校的大分类
        /// </summary>
        public long CatalogBigId;

        /// <summary>
        /// 学校的小分类
        /// </summary>
        public long CatalogSmallId;

        /// <summary>
        /// 创建人ID
        /// </summary>
        public long Creator;

        /// <summary>
        /// 学校简介
        /// </summary>
        public string Introduction;

        /// <summary>
        /// 适应对象
        /// </summary>
        public string SuitableTargets;

        /// <summary>
        /// 主要教师Id
        /// </summary>
        public List<long> Teachers;

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel;

        /// <summary>
        /// 在线咨询
        /// </summary>
        public string OnlineConsultation;



    }
}

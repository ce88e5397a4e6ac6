using System;
using System.Collections.Generic;

namespace WelreNor.DataType
{
    /// <summary>
    /// Institution record. It has no packet read or write methods, so it only travels through
    /// [Serializable] serialization.
    /// </summary>
    [Serializable]
    public class Institude
    {
        /// <summary>
        /// 机构编号
        /// </summary>
        public long InstitudeId;
        /// <summary>
        /// 机构名称
        /// </summary>
        public string InstitudeName;
        /// <summary>
        /// 机构课程大分类
        /// </summary>
        public long CatalogBigId;
        /// <summary>
        /// 机构课程小分类
        /// </summary>
        public long CatalogSmallId;
        /// <summary>
        /// 机构创建者
        /// </summary>
        public long Creator;
        /// <summary>
        /// 机构简介
        /// </summary>
        public string Introduction;
        /// <summary>
        /// 适合人群
        /// </summary>
        public string SuitableTargets;
        /// <summary>
        /// 上课老师的用户ID列表
        /// </summary>
        public List<long> Teachers;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel;
        /// <summary>
        /// 在线咨询账号
        /// </summary>
        public string OnlineConsultation;
    }
}

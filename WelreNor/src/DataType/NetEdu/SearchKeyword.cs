namespace WelreNor.DataType.NetEdu
{
    /// <summary>
    /// Fixed category labels for search. They are static readonly, so they are read at run time
    /// rather than compiled into callers.
    /// </summary>
    public class SearchKeyword
    {
        /// <summary>
        /// 学习阶段
        /// </summary>
        public static readonly string StudyLevel = "学习阶段";

        /// <summary>
        /// 性别
        /// </summary>
        public static readonly string Sex = "性别";

        /// <summary>
        /// 其它
        /// </summary>
        public static readonly string Other = "其它";
    }
}

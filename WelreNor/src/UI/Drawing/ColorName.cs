/*
 * Maps a System.Drawing.Color to display names by lowercasing its Name and matching it against
 * fixed strings. GetNameCn gives Chinese names, GetNameEn gives English ones, and GetNameEnAndCn
 * joins the two. Both lookups fall back to the lowercased name itself, so an unmapped color comes
 * back as its English name or hex string.
 */
using System;

namespace WelreNor.UI.Drawing
{
    public class GraphicsHelper
    {
        public GraphicsHelper()
        {

        }
    }
    public class ColorName
    {

        /// <summary>
        /// 中文颜色名称
        /// </summary>
        /// <param name="color">图形颜色</param>
        public static string GetNameCn(System.Drawing.Color color)
        {
            // Lowercasing makes the match independent of how Name is cased, e.g. "DarkRed" becomes
            // "darkred"; the default branch also returns this lowercased form.
            string colorName = color.Name.ToLower();
            switch (colorName)
            {
                case "red":
                    return "红色";
                case "darkred":
                    return "暗红色";
                case "pink":
                    return "粉色";
                case "orange":
                    return "橙色";
                case "yellow":
                    return "黄色";
                case "gold":
                    return "金黄色";
                case "blue":
                    return "蓝色";
                case "lightblue":
                    return "浅蓝色";
                case "azure":
                    return "蔚蓝色";
                case "green":
                    return "绿色";
                case "lightgreen":
                    return "浅绿色";
                case "purple":
                    return "紫色";
                case "white":
                    return "白色";
                case "gray":
                    return "灰色";
                case "black":
                    return "黑色";
                case "coffee":
                // A color built from ARGB values without a known name reports its hex ARGB string
                // as Name, so this label matches only that exact value.
                case "ff663300":
                    return "咖啡色";
                case "brown":
                    return "棕色";
                case "transparent":
                    return "透明";
                // An empty Color reports "0" as its Name.
                case "0":
                    return "无色";
                default:

                    return colorName;
            }
        }
        /// <summary>
        /// 英文颜色名称
        /// </summary>
        /// <param name="color">图形颜色</param>
        public static string GetNameEn(System.Drawing.Color color)
        {
            string colorName = color.Name.ToLower();
            switch (colorName)
            {                
                case "0":
                    return "None";                
                case "ff663300":
                    return "coffee";
                default:

                    // Known colors pass through lowercased, e.g. Color.Red gives "red".
                    return colorName;
            }

        }
        /// <summary>
        /// 获取颜色中英文全称
        /// </summary>
        /// <param name="color">图形颜色</param>
        public static string GetNameEnAndCn(System.Drawing.Color color)
        {
            // For Color.Red this produces "red ( 红色 ) ", including the trailing space.
            return GetNameEn(color) + " ( " + GetNameCn(color) + " ) ";
        }
    }
}

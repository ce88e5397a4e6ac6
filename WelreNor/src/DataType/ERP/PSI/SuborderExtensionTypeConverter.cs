/*
 * Converts between the suborder extension enum and its display text. Each named value is paired
 * with one fixed string in both directions, so the two switches must use identical strings.
 */
namespace WelreNor.DataType.ERP.PSI {
    public class SuborderExtensionTypeConverter {
        public static string ToString(SuborderExtensionTypeEnum extensionType)
        {
            switch (extensionType)
            {
                case SuborderExtensionTypeEnum.Unknown:
                    return "";
                case SuborderExtensionTypeEnum.None:
                    return "无";
                case SuborderExtensionTypeEnum.LayoutEditor_PaperPrint:
                    return "排版扩展--纸面打印";
                case SuborderExtensionTypeEnum.LayoutEditor_HansLaserMark:
                    return "排版扩展--Hans激光刻字";
                // A value outside the four cases yields a fixed error text, which ToEnum reads
                // back as Unknown rather than as the original value.
                default:
                    return "错误类型";
            }
        }

        public static SuborderExtensionTypeEnum ToEnum(string extensionTypeString)
        {
            // Null, empty and any unlisted text all come back as Unknown, so bad input never
            // throws here; for example "无" gives None.
            if (extensionTypeString == null) return SuborderExtensionTypeEnum.Unknown;
            switch (extensionTypeString)
            {
                case "":
                    return SuborderExtensionTypeEnum.Unknown;
                case "无":
                    return SuborderExtensionTypeEnum.None;
                case "排版扩展--纸面打印":
                    return SuborderExtensionTypeEnum.LayoutEditor_PaperPrint;
                case "排版扩展--Hans激光刻字":
                    return SuborderExtensionTypeEnum.LayoutEditor_HansLaserMark;
                default:
                    return SuborderExtensionTypeEnum.Unknown;
            }

        }
    }
    
}

/*
 * Suborder extension kinds numbered by position; Unknown is zero, the default.
 */
namespace WelreNor.DataType.ERP.PSI {
    public enum SuborderExtensionTypeEnum {
        Unknown,
        None,
        LayoutEditor_PaperPrint,
        LayoutEditor_HansLaserMark
    }
}

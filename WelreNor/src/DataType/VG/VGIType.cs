/*
 * Fifteen kinds numbered 0 to 14 in declared order; Select, at zero, is the default.
 */
namespace WelreNor.DataType.VG {
    public enum VGIType {
        Select,
        Delete,
        Lines,
        Square,
        Rectangle,
        Circle,
        Ellipse,
        Text,
        Picture,
        Doc,
        OwnerDraw,
        Flash,
        AV,
        Web,
        DocFromLocal
    }
}

/*
 * Course kinds with explicit codes 0 to 3; Unknown (0) is the default.
 */
namespace WelreNor.DataType.NetEdu {
    public enum CourseType {
        Unknown = 0,
        Scheduled = 1,
        Imediately = 2,
        Recorded = 3
    }
}

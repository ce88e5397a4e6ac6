/*
 * Explicit codes 0 to 2; Unknown (0) is the default value.
 */
namespace WelreNor.DataType.NetEdu {
    public enum ClassroomChargeType {
        Unknown = 0,
        ChargeAllMoneyByFirstTime = 1,
        ChargeAtEachCourse = 2
    }
}

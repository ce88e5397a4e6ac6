/*
 * Sensor version tags; Unknown is zero and therefore the default value.
 */
namespace WelreNor.DataType.IoT {
    public enum TemperatureSensorVersion {
        Unknown,
        JW1407V015_TSensorV104,
        JW1407V015_TSensorV106,
        JW1407V016_TSensorV107
    }
}

using WelreNor.DataType.IoT;


namespace GatewayServer_Core
{
    /// <summary>
    /// Core核心对象事件处理器接口
    /// <para>用于监听核心对象收集到的各类物联网数据变化事件</para>
    /// <para>实现本接口可以获取实时采集的传感器数据和终端状态信息</para>
    /// </summary>
    public interface ICoreEventHandler
    {
        /// <summary>
        /// 网关状态变化事件处理方法（Gateway开机登录时会发送一个）
        /// </summary>
        /// <param name="log">网关状态数据对象，包含固件版本、RSSI信号强度等信息</param>
        void OnGatewayStatusLog(GatewayStatusLog log);

        /// <summary>
        /// 温湿度数据接收事件处理方法（Fantpets内置温湿度传感器）
        /// </summary>
        /// <param name="htData">温湿度数据对象，包含温度值和湿度值</param>
        void OnHTLog(HTLog htData);

        /// <summary>
        /// 压力温度计数据接收事件处理方法（PTA传感器）
        /// </summary>
        /// <param name="ptaData">压力温度计数据对象，包含压力和温度测量值</param>
        void OnPTALog(PTALog ptaData);

        /// <summary>
        /// iBeacon扫描数据接收事件处理方法（蓝牙信标扫描）
        /// </summary>
        /// <param name="ibeaconScanLog">iBeacon扫描日志数据对象，包含信标设备信息和RSSI信号强度</param>
        void OnIBeaconLog(iBeaconLog ibeaconScanLog);
        
    }
}

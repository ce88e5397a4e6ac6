/*
 * Defines the numeric message codes exchanged between gateway and server, and the MQTT topic
 * filters used for subscriptions. Each request code is followed by its acknowledgement code
 * (0x301/0x302, 0x303/0x304, 0x305/0x306), while all scan reports share the 0x4xx range and one
 * acknowledgement, 0x4FF.
 */
namespace GatewayServer_Core
{
    public class CCCode
    {
        public const int G2S_GatewayLoginServer = 0x301;//G->S，网关向服务器报到
        public const int S2G_GatewayLoginServer_ACK = 0x302;//S->G
        /// <summary>
        /// These are result values carried with S2G_GatewayLoginServer_ACK, not message codes of
        /// their own.
        /// </summary>
        public const int S2G_GatewayLoginServer_ACKParam_Pass = 0;//成功
        public const int S2G_GatewayLoginServer_ACKParam_Reject = 1;//拒绝本网关连接

        public const int G2S_GatewayStatusReport = 0x303;//G->S，网关状态报告
        public const int S2G_GatewayStatusReport_ACK = 0x304;//S->G


        //For 下层终端数据扫描
        public const int S2G_NeedScanTerminals = 0x305;//S->G s网关让网关扫描下层终端
        public const int G2S_NeedScanTerminals_ACK = 0x306;//G->S

        /// <summary>
        /// The scan report codes differ only in the low byte, which names the kind of device that
        /// was scanned.
        /// </summary>
        public const int G2S_ScanReport_Fantpets = 0x401;//0100 0000 0001
        public const int G2S_ScanReport_iBeacon = 0x402;//0100 0000 0010
        public const int G2S_ScanReport_TSensor = 0x403;//0100 0000 0011
        public const int G2S_ScanReport_GSensor = 0x404;//0100 0000 0100
        public const int G2S_ScanReport_ANOK = 0x405;//0100 0000 0101 环锚扫描到，UWB定位的NOK指示
        public const int S2G_ScanReport_ACK = 0x4FF;//1111 1111 1111 服务器回应:)



        //MQTT，Gateway与服务器之间的接口文档见：《与服务器交互接口》章节
        public const string MQTT_SE = "SE/+/+";// req/ack/Name
        public const string MQTT_GS = "GS/+";// SecondName
        /// <summary>
        /// # matches any number of trailing levels under G2S_BSE.
        /// </summary>
        public const string MQTT_G2S_BSE = "G2S_BSE/#";//广播，后面的区域报格式跟G2S_ScanReport_Fantpets一样


    }
}

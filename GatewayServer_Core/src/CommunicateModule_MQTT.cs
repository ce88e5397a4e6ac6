/*
 * Connects to the MQTT broker named in the application settings, subscribes to the SE and GS topic
 * filters, and passes each received message to the Core singleton's queue. The class registers
 * itself as the connected, disconnected and message handler before it connects, so events raised
 * during the connect are delivered. Connecting and subscribing block the caller until they finish.
 * Dispose releases the client and clears the field, so a later Create builds a new client.
 */
using WelreNor.Misc;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Disconnecting;
using MQTTnet.Client.Options;
using MQTTnet.Client.Receiving;
using MQTTnet.Formatter;
using System;
using System.Threading.Tasks;


namespace GatewayServer_Core
{
    public class CommunicateModule_MQTT : IDisposable, IMqttClientConnectedHandler, IMqttClientDisconnectedHandler, IMqttApplicationMessageReceivedHandler
    {
        /// <summary>
        /// A non-null value marks an existing client; InitNetwork and CloseNetwork both test it, so
        /// repeated calls to either do nothing.
        /// </summary>
        internal IMqttClient _mqttClient;

        public void Create()
        {
            // The key is assigned before InitNetwork connects, so it is already set when the first
            // subscribed message can arrive.
            ConvertEx.KEY = "00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00";

            InitNetwork();
        }
        public void Dispose()
        {
            CloseNetwork();
        }

        private void InitNetwork()
        {
            if (_mqttClient == null)
            {
                var factory = new MqttFactory();
                _mqttClient = factory.CreateMqttClient();

                // The handlers are attached before ConnectAsync, so HandleConnectedAsync also runs
                // for this first connection.
                _mqttClient.UseConnectedHandler(this);
                _mqttClient.UseDisconnectedHandler(this);
                _mqttClient.UseApplicationMessageReceivedHandler(this);

                var options = new MqttClientOptionsBuilder()
                    .WithTcpServer(Properties.Settings.Default.MqttBrokerHost, Properties.Settings.Default.MqttBrokerPort)
                    .WithProtocolVersion(MqttProtocolVersion.V500)
                    .WithCommunicationTimeout(TimeSpan.FromSeconds(30))  // 通信超时
                    .Build();

                // Wait() blocks until the connect finishes. A failed connect is thrown out of
                // Create, where Core disposes this module and rethrows the exception.
                _mqttClient.ConnectAsync(options, System.Threading.CancellationToken.None).Wait();

                // The subscriptions are made only after the connect has completed.
                _mqttClient.SubscribeAsync(CCCode.MQTT_SE).Wait();
                _mqttClient.SubscribeAsync(CCCode.MQTT_GS).Wait();
            }
        }

        /// <summary>
        /// 关闭网络连接
        /// </summary>
        private void CloseNetwork()
        {
            if (_mqttClient != null)
            {
                _mqttClient.Dispose();
                _mqttClient = null;
            }
        }

        /// <summary>
        /// 处理MQTT连接成功事件
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <returns></returns>
        public async Task HandleConnectedAsync(MqttClientConnectedEventArgs eventArgs)
        {
            Console.WriteLine($"[{DateTime.Now:HH:mm:ss}] MQTT客户端连接成功！");
            Console.WriteLine($"连接结果: {eventArgs.ConnectResult.ResultCode}");
            // Task.Delay(0) completes at once and only gives the async method something to await.
            await Task.Delay(0);
        }

        /// <summary>
        /// 处理MQTT断开事件
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <returns></returns>
        public async Task HandleDisconnectedAsync(MqttClientDisconnectedEventArgs eventArgs)
        {
            await Task.Delay(0);
        }

        /// <summary>
        /// 处理MQTT消息接收事件
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <returns></returns>
        public async Task HandleApplicationMessageReceivedAsync(MqttApplicationMessageReceivedEventArgs eventArgs)
        {
            string topic = eventArgs.ApplicationMessage.Topic;
            // The payload bytes are decoded as UTF-8, and a message with an empty topic or empty
            // text is dropped.
            string payload = System.Text.Encoding.UTF8.GetString(eventArgs.ApplicationMessage.Payload);
            if (string.IsNullOrEmpty(topic) || string.IsNullOrEmpty(payload)) return;

            try
            {
                // This call only enqueues the message; parsing and handler calls happen later on
                // Core's worker thread. An exception from enqueueing is discarded.
                Core.Instance.OnMqttMsg_AsyncDealWith(topic, payload);
            }
            catch
            {

            }

            await Task.Delay(0);
        }

    }

}

// Stand-in replacement for the MQTTnet 3.1 client, written for this project: the connection
// options CommunicateModule_MQTT builds.
using System;
using MQTTnet.Formatter;

namespace MQTTnet.Client.Options
{
    public class MqttClientOptions
    {
        internal string Server;
        internal int Port = 1883;
        internal MqttProtocolVersion ProtocolVersion = MqttProtocolVersion.V500;
        internal TimeSpan CommunicationTimeout = TimeSpan.FromSeconds(10);
        internal TimeSpan KeepAlivePeriod = TimeSpan.FromSeconds(15);
        internal string ClientId = Guid.NewGuid().ToString("N");
    }

    public class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions _options = new MqttClientOptions();

        public MqttClientOptionsBuilder WithTcpServer(string server, int port)
        {
            _options.Server = server;
            _options.Port = port;
            return this;
        }

        public MqttClientOptionsBuilder WithProtocolVersion(MqttProtocolVersion value)
        {
            _options.ProtocolVersion = value;
            return this;
        }

        public MqttClientOptionsBuilder WithCommunicationTimeout(TimeSpan value)
        {
            _options.CommunicationTimeout = value;
            return this;
        }

        public MqttClientOptions Build()
        {
            return _options;
        }
    }
}

namespace MQTTnet.Formatter
{
    /// <summary>The protocol level byte of CONNECT; this stand-in speaks MQTT 5 only.</summary>
    public enum MqttProtocolVersion
    {
        V500 = 5
    }
}

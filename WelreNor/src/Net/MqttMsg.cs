using System;

namespace WelreNor.Net
{
    /// <summary>
    /// One MQTT message as received: the time it arrived, its topic and its text payload.
    /// </summary>
    public class MqttMsg
    {
        public DateTime Time;
        public string Topic;
        public string Payload;

        public MqttMsg(DateTime time, string topic, string payload)
        {
            this.Time = time;
            this.Topic = topic;
            this.Payload = payload;
        }
    }
}

namespace WelreNor.Msgs
{
    /// <summary>
    /// 标记接口：可以丢失、不需要确认送达的消息
    /// </summary>
    public interface IUnReliableMsg
    {
    }
}

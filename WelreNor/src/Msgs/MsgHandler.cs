/*
 * Callback shape that takes a single Msg and returns nothing.
 */
namespace WelreNor.Msgs
{
    public delegate void MsgHandler(Msg msg);
}

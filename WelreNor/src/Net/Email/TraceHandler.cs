/*
 * Callback shape that receives trace text as one string.
 */
namespace WelreNor.Net.Email
{
    public delegate void TraceHandler(string TraceText);
}

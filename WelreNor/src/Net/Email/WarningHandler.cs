/*
 * Callback receiving a warning text together with the related response string.
 */
namespace WelreNor.Net.Email
{
    public delegate void WarningHandler(string WarningText, string Response);
}

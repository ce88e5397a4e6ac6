/*
 * Fixed answers: IsDesignMode always returns false, IsRunningMode always true.
 */
namespace WelreNor.Misc
{
    public class ModeHelper
    {
        public static bool IsDesignMode()
        {
            return false;
        }

        public static bool IsRunningMode()
        {
            return true;
        }
    }
}

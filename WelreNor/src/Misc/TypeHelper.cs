using System;
using System.Reflection;

namespace WelreNor.Misc
{
    public static class TypeHelper
    {
        /// <summary>
        /// The public instance fields of the type, its base types' included.
        /// </summary>
        public static FieldInfo[] GetAllFieldInfos(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Instance);
        }
    }
}

/*
 * Wraps any .NET object so it can go where a Java.Lang.Object is required.
 */
using Java.Lang;

namespace lanlaVo.Droid.cs.app.opt.core.type
{
    public class JavaHolder : Object
    {
        public readonly object Instance;

        public JavaHolder(object instance)
        {
            Instance = instance;
        }
    }
}

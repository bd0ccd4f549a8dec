/*
 * Extension methods that copy readable public property values onto same-named writable properties
 * of another object by reflection.
 */
using MvvmCross.Platform;
using System;
using System.Linq;
using System.Reflection;

namespace lanlaVo.cs.app.opt.extensions
{
    public static class OPTReflector
    {
        public static void CopyPropertiesTo<T, TU>(this T source, TU dest)
        {
            // Passes null as the ignore list, so no property is skipped.
            CopyPropertiesTo(source, dest, null);
        }

        public static void CopyPropertiesTo<T, TU>(this T source, TU dest, string[] fields_to_ignored) // target
        {
            // Properties come from the compile-time types T and TU, so members only on a runtime
            // subclass are not copied.
            var sourceProps = typeof(T).GetProperties().Where(x => x.CanRead).ToList();
            var destProps = typeof(TU).GetProperties()
                    .Where(x => x.CanWrite)
                    .ToList();

            foreach (var sourceProp in sourceProps)
            {
                // Names in the ignore list are matched exactly, including case.
                if (fields_to_ignored == null || !fields_to_ignored.Any(x => x == sourceProp.Name))
                {
                    if (destProps.Any(x => x.Name == sourceProp.Name))
                    {
                        var p = destProps.First(x => x.Name == sourceProp.Name);
                        if (p.CanWrite)
                        { // check if the property can be set or no.
                            try
                            {
                                var value = sourceProp.GetValue(source, null);
                                // A string target gets Convert.ToString of the value, so an int 5
                                // becomes "5" and null becomes an empty string.
                                if (p.PropertyType == typeof(String))
                                {
                                    value = Convert.ToString(value);
                                }
                                // A failing read or write, such as a type mismatch, skips only
                                // this property; the loop goes on with the rest.
                                p.SetValue(dest, value, null);
                            }
                            catch (Exception e) {

                            }
                        }
                    }
                }
            }
        }
    }
}

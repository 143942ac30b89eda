/*
 * Writes value to the trace listeners under the category file.
 */
using System.Diagnostics;

namespace Ixlelin.Framework.Util
{
    public static class ZZTrace
    {
        public static void Write(string file, object value)
        {
            Trace.WriteLine(value, file);
        }
    }
}

/*
 * Holds the UTF-8 byte order mark as signed bytes and the "UTF8" charset name.
 */
using System;
namespace com.obrotro.wi.util
{
    public class UTF8Constants
    {

        public static readonly sbyte[] UTF8BOM = { unchecked((sbyte)0xEF), unchecked((sbyte)0xBB), unchecked((sbyte)0xBF) };

        public const System.String UTF8 = "UTF8";

        private UTF8Constants()
        {
        }
    }
}

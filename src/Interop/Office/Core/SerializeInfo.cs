/*
 * Converts between .NET types and their stored forms. CreateTable gets column type names from
 * ChangeType and parameter names from ArrayListToArr, and the .dat reader turns text fields back
 * into typed values with ToType.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Interop.Office.Core
{
    /// <summary>
    /// 类型和值的转换
    /// </summary>
    class SerializeInfo
    {
        /// <summary>
        /// .NET 类型对应的 SQL 列类型
        /// </summary>
        internal object ChangeType(Type type)
        {
            // Chooses by TypeCode, so an enum maps as its underlying integer type. Byte arrays and
            // Guid are checked next, and every other type, such as String, Char or the unsigned
            // integers, falls through to text.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return "bit";
                case TypeCode.Byte: return "tinyint";
                case TypeCode.Int16: return "smallint";
                case TypeCode.Int32: return "int";
                case TypeCode.Int64: return "integer";
                case TypeCode.Single: return "single";
                case TypeCode.Double: return "double";
                case TypeCode.Decimal: return "decimal";
                case TypeCode.DateTime: return "datetime";
            }
            if (type == typeof(byte[])) return "blob";
            if (type == typeof(Guid)) return "guid";
            return "text";
        }

        internal string[] ArrayListToArr(ArrayList list)
        {
            // Throws if any element is not a string.
            return (string[])list.ToArray(typeof(string));
        }

        internal object[] ArrayListToObj(ArrayList list)
        {
            return list.ToArray();
        }

        /// <summary>
        /// 把字符串转为 type 类型的值
        /// </summary>
        internal static object ToType(Type type, string value)
        {
            // Guid and byte[] are handled before Convert.ChangeType, and byte[] expects Base64 as
            // backMethod writes it. Other values parse with the invariant culture, for example 3.5
            // for a double.
            if (type == typeof(Guid)) return new Guid(value);
            if (type == typeof(byte[])) return Convert.FromBase64String(value);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}

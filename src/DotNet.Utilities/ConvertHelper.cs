namespace DotNet.Utilities
{
    /// <summary>
    /// 类型转换帮助类
    /// </summary>
    public class ConvertHelper
    {
        /// <summary>
        /// 转换为int，不是数字时返回0
        /// </summary>
        /// <param name="obj">要转换的值</param>
        /// <returns></returns>
        public static int Cint0(object obj)
        {
            int result;
            // obj + "" turns null into an empty string, so null, empty, non-numeric and
            // out-of-range input all give 0.
            return int.TryParse(obj + "", out result) ? result : 0;
        }

        /// <summary>
        /// 转换为tinyint（byte），不是0～255的数字时返回0
        /// </summary>
        /// <param name="obj">要转换的值</param>
        /// <returns></returns>
        public static byte Ctinyint(object obj)
        {
            byte result;
            // Decimal text such as "3.0" also fails to parse and gives 0.
            return byte.TryParse(obj + "", out result) ? result : (byte)0;
        }
    }
}

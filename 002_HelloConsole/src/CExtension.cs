/*
 * Static class that adds two extension methods: a digit counter for strings and an addition for
 * ints.
 */
namespace HelloConsole
{
    // 定义静态类
    public static class CExtension
    {
        // 为字符串添加扩展方法
        public static int GetNumberCount(this string s)
        {
            int n = 0;
            char[] sarr = s.ToCharArray();
            for (int index = 0; index < sarr.Length; index++)
            {
                // Only ASCII digits count, so "a1b22" gives 3, and a null string throws at
                // ToCharArray.
                if (sarr[index] >= '0' && sarr[index] <= '9')
                    n++;
            }
            return n;
        }

        // 为整数添加扩展方法
        public static int Add(this int x, int y)
        {
            return x + y;
        }

    }
}

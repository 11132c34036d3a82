/*
 * Fibonacci numbers starting 1, 1. The indexer computes the nth term iteratively and returns 0 for
 * n below 1, and GetSequence fills an array of the first count terms, in which element k-1 equals
 * this[k].
 */
namespace HelloConsole
{
public class CFibonacciSequence
{
    public int this[int n]
    {
        get
        {
            if (n == 1 || n == 2)
            {
                return 1;
            }
            else if (n > 2)
            {
                int preEntry = 1, curEntry = 1, tempEntry = 0;
                // For n = 5, cur goes 2, 3, 5 as i runs from 3 to 5; past n = 46 the int result
                // wraps.
                for (int i = 3; i <= n; i++)
                {
                    tempEntry = preEntry;
                    preEntry = curEntry;
                    curEntry += tempEntry;
                }
                return curEntry;
            }
            else
            { return 0; }
        }
    }
    public int[] GetSequence(int count)
    {
        if (count < 1)
            return new int[0];
        // 定义一个大小为 count 的整数数组
        int[] arr = new int[count];
        arr[0] = 1;
        if (count > 1)
            arr[1] = 1;
        if (count > 2)
        {
            for (int i = 2; i < count; i++)
                arr[i] = arr[i - 2] + arr[i - 1]; // 第i+1项等于第i-1项与第i项之和
        }
        return arr;
    }
}
}

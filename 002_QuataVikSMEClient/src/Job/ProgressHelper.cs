using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Client.Job;

internal class ProgressHelper
{
    /// <summary>
    /// Polling delay that grows by 100 ms for every two iterations. For example, iteration 4 gives
    /// 200 ms and iteration 10 gives 500 ms. From 20 on it stays at 1000 ms and iteration is no
    /// longer advanced.
    /// </summary>
    public static int GetDelayTimeForProgress(ref int iteration)
    {
        if (iteration >= 20) //асимптотически растёт пока не станет 1 секунда с точностью до 100 миллисекунд
        {
            return 1000;
        }

        var localResult = (int)(iteration / 2M).RoundAs(0) * 100;
        ++iteration;

        return localResult;
    }
}

using System;
using System.Threading.Tasks;

namespace QuataVik.ElScaleConnector.Helpers;

/// <summary>
/// Blocks the calling thread until the task finishes. Exceptions are rethrown unwrapped.
/// </summary>
public static class AsyncHelper
{
    public static T RunSync<T>(Func<Task<T>> task) => task().GetAwaiter().GetResult();
}

/*
 * TryCancel calls Cancel on the source and returns false instead of throwing if that call fails
 * for any reason.
 */
using System.Threading;

namespace Solrilor.Soldatia.Core.Connection;

public static class CancelationTokenSourceExtension
{
    public static bool TryCancel(this CancellationTokenSource source)
    {
        try
        {
            source.Cancel();
            return true;
        }
        catch
        {
            return false;
        }
    }
}

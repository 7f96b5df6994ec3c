/*
 * Offers one unopened MobileBleConnection for each paired peripheral, identified by the
 * peripheral's Uuid.
 */
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.TransportManagement;
using Solrilor.Soldatia.Transport.Ble.Models;

namespace Solrilor.Soldatia.Transport.MobileBle;

public class MobileBlePairedSearch : ITransportSearch
{
    public IEnumerable<ITransport> SearchedList { get; }
    public MobileBlePairedSearch(BleManagerProxy bleManager, BleConnectionConfiguration connectionConfiguration, ILogger logger)
    {
        if (logger is null)
            ThrowHelper.ThrowArgumentNullException(nameof(logger));

        if (bleManager is null)
            ThrowHelper.ThrowArgumentNullException(nameof(bleManager));
        
        if (connectionConfiguration is null)
            ThrowHelper.ThrowArgumentNullException(nameof(connectionConfiguration));
        
        // The paired list is read once here, but the projection is lazy, so each enumeration of
        // SearchedList creates fresh connection objects rather than reusing earlier ones.
        SearchedList = bleManager.GetPairedPeripherals()
            .Select(r=>new MobileBleConnection(bleManager, connectionConfiguration, r.Uuid, logger) as ITransport);
    }
}

/*
 * Maps each service id to its characteristics keyed by characteristic id, and the constructor
 * rejects any map whose combined characteristics break the read and write limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solrilor.Soldatia.Transport.Ble.Models;

public class BleConnectionConfiguration
{
    public IReadOnlyDictionary<Guid, IReadOnlyDictionary<Guid, CharacteristicInfo>> Services { get; }

    public BleConnectionConfiguration(IReadOnlyDictionary<Guid, IReadOnlyDictionary<Guid, CharacteristicInfo>> services)
    {
        // The count runs across all services together, so one Read characteristic in each of two
        // services throws, and a ReadWrite characteristic counts toward both limits.
        if (services.Values.SelectMany(characteristicDict => characteristicDict.Values).Count(characteristicInfo => characteristicInfo.Read) > 1)
        {
            throw new ArgumentException("There can be max 1 Read characteristic", nameof(services));
        }

        if (services.Values.SelectMany(characteristicDict => characteristicDict.Values).Count(characteristicInfo => characteristicInfo.Write) > 1)
        {
            throw new ArgumentException("There can be max 1 Write characteristic", nameof(services));
        }

        Services = services;
    }
}

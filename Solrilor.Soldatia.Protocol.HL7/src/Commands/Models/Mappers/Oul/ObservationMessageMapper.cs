/*
 * Converts an OUL message between its HL7 segment form and the ObservationMessage model in both
 * directions. It unwraps or wraps the header and continuation pointer itself and passes specimens,
 * patient and devices to the child mapper singletons held in static fields. Which Map runs is
 * chosen by the argument's static type.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oul;

using System;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments.DataSegment;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

internal class ObservationMessageMapper :
    IMap<ObservationMessage, HL7OulMessage>,
    IMap<HL7OulMessage, ObservationMessage>
{
    static readonly Lazy<ObservationMessageMapper> _lazy =
        new(() => new ObservationMessageMapper());

    public static ObservationMessageMapper Instance => _lazy.Value;

    static readonly PatientOulMapper _patientOulMapper = PatientOulMapper.Instance;
    static readonly SpecimenOulMapper _specimenOulMapper = SpecimenOulMapper.Instance;
    static readonly DeviceOulMapper _deviceOulMapper = DeviceOulMapper.Instance;

    public ObservationMessage Map(HL7OulMessage target)
    {
        // Specimens goes through List.ConvertAll, so the HL7 message must carry a non-null list.
        // Devices uses ?. and stays null when absent.
        var data = new ObservationMessage(
            target.Header.Value,
            target.Specimens.ConvertAll(
                s => _specimenOulMapper.Map(s))
        )
        {
            Patient = _patientOulMapper.Map(target.Patient),
            Devices = target.Devices?.Select(
                    d => _deviceOulMapper.Map(d)).ToList()
        };
        // A missing DSC segment gives a null continuation pointer.
        data.ContinuationPointer = target.ContinuationPointer?.Value;

        return data;
    }

    public HL7OulMessage Map(ObservationMessage target)
    {
        // A DSC segment is built even when ContinuationPointer is null. Devices stays null when
        // the model has none.
        return new HL7OulMessage(
            new HL7MshSegment(target.Header),
            target.Specimens.ConvertAll(
                s => _specimenOulMapper.Map(s)),
            _patientOulMapper.Map(target.Patient),
            target.Devices?.ConvertAll(
                    d => _deviceOulMapper.Map(d)),
            new HL7DscSegment(target.ContinuationPointer)
        );
    }
}

/*
 * Rebuilds the nested groups of an OML order and patient from raw segment byte arrays and writes
 * them back as text. Each list constructor types every segment through HL7Segment.Create and keeps
 * its own head segment and plain children. It holds the rest in a buffer until the next group head
 * appears, then passes that buffer to the child group's constructor. Orders go to observation
 * requests, then to observations or specimens, then to containers; patients go to visits.
 * GetStringFrames walks the same tree and appends each head before its children in a fixed order.
 * Every list constructor ends by checking that its head segment was found.
 */
using System.Text;

using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;
using Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml;

/// <summary>
/// Only the ORC is required. List properties stay null rather than empty until a first item
/// arrives, which is why GetStringFrames uses ?. on each of them.
/// </summary>
internal class OmlOrder
{
    public HL7OrcSegment CommonOrder { get; }
    public List<HL7NteSegment>? NotesAndCommentsForOrder { get; init; }
    public List<HL7Tq1Segment>? TimingQuantity { get; init; }
    public OmlOrderObservationRequest? ObservationRequest { get; init; }
    public List<HL7Ft1Segment>? FinancialTransactions { get; init; }
    public HL7BlgSegment? BillingSegment { get; init; }

    public OmlOrder(HL7OrcSegment commonOrder)
    { CommonOrder = commonOrder; }

    /// <summary>
    /// Before the first OBR, NTE segments are order notes and unmatched segments sit in the buffer
    /// only to be cleared. From the first OBR on, NTE and unmatched segments feed the observation
    /// request buffer. TQ1, FT1 and BLG stay at order level wherever they appear. Example: ORC,
    /// NTE, OBR, NTE, OBX gives one order note and a request built from OBR, NTE, OBX.
    /// </summary>
    public OmlOrder(List<byte[]> segments)
    {
        List<byte[]>    buffer            = new();
        bool            parseObservations = false;
        foreach (var segment in segments)
        {
            var hl7Segment = HL7Segment.Create(segment);
            switch (hl7Segment)
            {
                case HL7OrcSegment orcSegment:
                    CommonOrder = orcSegment;
                    break;
                case HL7NteSegment nteSegment:
                    if(parseObservations) buffer.Add(segment);
                    else (NotesAndCommentsForOrder ??= new()).Add(nteSegment);
                    break;
                case HL7Tq1Segment tq1Segment:
                    (TimingQuantity ??= new()).Add(tq1Segment);
                    break;
                // A second OBR builds a request from the group so far and then starts a new group,
                // so ObservationRequest ends up holding only the last OBR group. The buffer is
                // passed and then cleared. This works because the request constructor reads the
                // list fully and keeps no reference to it.
                case HL7ObrSegment:
                    if(parseObservations) ObservationRequest = new OmlOrderObservationRequest(buffer);
                    buffer.Clear();
                    parseObservations = true;
                    buffer.Add(segment);
                    break;
                case HL7Ft1Segment ft1Segment:
                    (FinancialTransactions ??= new ()).Add(ft1Segment);
                    break;
                case HL7BlgSegment blgSegment:
                    BillingSegment = blgSegment;
                    break;
                default:
                    buffer.Add(segment);
                    break;
            }
        }
        
        // Flushes the last OBR group; without this the final request would be lost. With no OBR
        // the property stays null, which GetStringFrames allows.
        if(parseObservations) ObservationRequest = new OmlOrderObservationRequest(buffer);

        if(CommonOrder is null)
            ThrowHelper.ThrowArgumentException("CommonOrder cannot be null");
    }

    /// <summary>
    /// Appends ORC, order notes, timing, the request group, FT1 and BLG in that order, whatever the
    /// input order was, with no separator between frames.
    /// </summary>
    public string GetStringFrames()
    {
        StringBuilder sb = new();
        
        sb.Append(CommonOrder.GetStringFrame());
        NotesAndCommentsForOrder?.ForEach( n => sb.Append(n.GetStringFrame()) );
        TimingQuantity?.ForEach( t => sb.Append(t.GetStringFrame()));
        if(ObservationRequest is not null)
            sb.Append(ObservationRequest.GetStringFrames());
        
        FinancialTransactions?.ForEach( f => sb.Append(f.GetStringFrame()));
        if(BillingSegment is not null)
            sb.Append(BillingSegment.GetStringFrame());

        return sb.ToString();
    }
}

internal class OmlOrderObservationRequest
{
    public HL7ObrSegment ObservationRequest { get; }
    public List<HL7NteSegment>? NotesAndCommentsForObservationRequest { get; private set; }
    public List<OmlOrderObservationRequestObservation>? Observations { get; private set; }
    public List<OmlOrderObservationRequestSpecimen>? Specimens { get; private set; }
    
    public OmlOrderObservationRequest(HL7ObrSegment observationRequest, IEnumerable<OmlOrderObservationRequestObservation>? observations = null, IEnumerable<OmlOrderObservationRequestSpecimen>? specimens = null)
    {
        ObservationRequest = observationRequest;
        Observations       = observations?.ToList();
        Specimens          = specimens?.ToList();
    }

    /// <summary>
    /// The flag records which group the buffer is collecting: Unknown before any OBX or SPM, and
    /// OBX or SPM after that. An NTE stays with the request only while the flag is Unknown; later
    /// NTEs fall to the default branch and join the current group. Example: OBR, NTE, OBX, NTE,
    /// OBX, SPM, OBX gives one request note, two observations (OBX with NTE, and OBX alone) and one
    /// specimen holding SPM and OBX.
    /// </summary>
    public OmlOrderObservationRequest(List<byte[]> segments)
    {
        List<byte[]>  buffer = new();
        MessageType   flag   = MessageType.Unknown;
        foreach (var segment in segments)
        {
            var hl7Segment = HL7Segment.Create(segment);
            switch (hl7Segment)
            {
                case HL7ObrSegment obrSegment:
                    ObservationRequest = obrSegment;
                    break;
                case HL7NteSegment nteSegment when flag == MessageType.Unknown:
                    (NotesAndCommentsForObservationRequest ??= new()).Add(nteSegment);
                    break;
                // Once a specimen group has started, every OBX joins that specimen instead of
                // opening a new observation group. The count test always holds here, because SPM
                // adds itself to the buffer.
                case HL7ObxSegment when flag == MessageType.SPM && buffer.Count > 0:
                    buffer.Add(segment);
                    break;
                // Each OBX outside a specimen closes the current group and opens an observation
                // group of its own, so consecutive OBX segments become separate observations.
                case HL7ObxSegment:
                    // With flag still Unknown, segments other than notes gathered before the first
                    // OBX or SPM are discarded.
                    CreateSegments(flag, buffer);
                    buffer.Clear();
                    flag = MessageType.OBX;
                    buffer.Add(segment);
                    break;
                case HL7SpmSegment:
                    CreateSegments(flag, buffer);
                    buffer.Clear();
                    flag = MessageType.SPM;
                    buffer.Add(segment);
                    break;
                default:
                    buffer.Add(segment);
                    break;
            }
        }
        // Flushes the group still open when the segments run out.
        CreateSegments(flag, buffer);

        if(ObservationRequest is null)
            ThrowHelper.ThrowArgumentException("ObservationRequest cannot be null");
    }

    /// <summary>
    /// Turns the buffer into a child group chosen by the flag; with Unknown the buffered segments
    /// are dropped. Callers clear the same list right afterwards, which works because both child
    /// constructors read it completely while they run.
    /// </summary>
    private void CreateSegments(MessageType flag, List<byte[]> segments)
    {
        switch (flag)
        {
            case MessageType.OBX:
                (Observations ??= new()).Add(new(segments));
                break;
            case MessageType.SPM:
                (Specimens ??= new()).Add(new(segments));
                break;
            case MessageType.Unknown:
            default:
                return;
        }
    }

    /// <summary>
    /// All observation groups are written before all specimen groups.
    /// </summary>
    public string GetStringFrames()
    {
        StringBuilder sb = new();
        sb.Append(ObservationRequest.GetStringFrame());
        NotesAndCommentsForObservationRequest?.ForEach( n => sb.Append(n.GetStringFrame()));
        Observations?.ForEach( o => sb.Append(o.GetStringFrames()));
        Specimens?.ForEach( s => sb.Append(s.GetStringFrames()));
        return sb.ToString();
    }
}

internal class OmlOrderObservationRequestObservation
{
    public HL7ObxSegment ObservationResult { get; }
    public List<HL7NteSegment>? NotesAndCommentsForResults { get; init; }
    
    public OmlOrderObservationRequestObservation(HL7ObxSegment observationResult)
    { ObservationResult = observationResult; }

    /// <summary>
    /// Keeps the last OBX and every NTE; other segment types are skipped.
    /// </summary>
    public OmlOrderObservationRequestObservation(List<byte[]> segments)
    {
        foreach (var segment in segments)
        {
            var hl7Segment = HL7Segment.Create(segment);
            switch (hl7Segment)
            {
                case HL7ObxSegment obxSegment:
                    ObservationResult = obxSegment;
                    break;
                case HL7NteSegment nteSegment:
                    (NotesAndCommentsForResults ??= new()).Add(nteSegment);
                    break;
                default:
                    continue;
            }
        }

        if(ObservationResult is null)
            ThrowHelper.ThrowArgumentException("ObservationResult cannot be null");
    }
    
    public string GetStringFrames()
    {
        StringBuilder sb = new();
        
        sb.Append(ObservationResult.GetStringFrame());
        NotesAndCommentsForResults?.ForEach( n => sb.Append(n.GetStringFrame()) );

        return sb.ToString();
    }
}

internal class OmlOrderObservationRequestSpecimen
{
    public HL7SpmSegment Specimen { get; }
    public List<HL7NteSegment>? NotesAndCommentsForSpecimen { get; init; }
    public List<HL7ObxSegment>? SpecimenObservations { get; init; }
    public List<OmlOrderObservationRequestSpecimenContainer>? Containers { get; init; }

    public OmlOrderObservationRequestSpecimen(HL7SpmSegment specimen)
    { Specimen = specimen; }

    /// <summary>
    /// Before the first SAC, NTE and OBX segments belong to the specimen itself. From a SAC on,
    /// NTE, OBX and unmatched segments go to that container's buffer. Example: SPM, NTE, OBX, SAC,
    /// OBX, SAC gives one specimen note, one specimen observation and two containers, the first
    /// holding SAC and OBX.
    /// </summary>
    public OmlOrderObservationRequestSpecimen(List<byte[]> segments)
    {
        List<byte[]> buffer           = new();
        bool         inContainerGroup = false;

        foreach (var segment in segments)
        {
            var hl7Segment = HL7Segment.Create(segment);
            switch (hl7Segment)
            {
                case HL7SpmSegment spmSegment:
                    Specimen = spmSegment;
                    break;
                case HL7NteSegment nteSegment:
                    if (inContainerGroup) buffer.Add(segment);
                    else (NotesAndCommentsForSpecimen ??= new()).Add(nteSegment);
                    break;
                case HL7ObxSegment obxSegment:
                    // The buffer is non-empty whenever inContainerGroup is set, so an OBX after a SAC
                    // goes to that container and never to the specimen.
                    if (inContainerGroup && buffer.Count > 0)
                        buffer.Add(segment);
                    else
                    {
                        buffer.Clear();
                        inContainerGroup = false;
                        (SpecimenObservations ??= new()).Add(obxSegment);
                    }
                    break;
                case HL7SacSegment:
                    // A new SAC flushes the previous container, then starts a fresh buffer with
                    // itself as head.
                    if(inContainerGroup) (Containers ??= new()).Add(new(buffer));
                    buffer.Clear();
                    inContainerGroup = true;
                    buffer.Add(segment);
                    break;
                default:
                    buffer.Add(segment);
                    break;
            }
        }
        // Flushes the final container.
        if(inContainerGroup) (Containers ??= new()).Add(new(buffer));

        if(Specimen is null) ThrowHelper.ThrowArgumentException("Specimen cannot be null");
    }
    
    public string GetStringFrames()
    {
        StringBuilder sb = new();
        sb.Append(Specimen.GetStringFrame());
        NotesAndCommentsForSpecimen?.ForEach(n => sb.Append(n.GetStringFrame()));
        SpecimenObservations?.ForEach( o => sb.Append(o.GetStringFrame()));
        Containers?.ForEach(c => sb.Append(c.GetStringFrames()));
        return sb.ToString();
    }
}

internal class OmlOrderObservationRequestSpecimenContainer
{
    public HL7SacSegment SpecimenContainer { get; }
    public List<HL7NteSegment>? NotesAndCommentsForSpecimenContainer { get; init; }
    public List<HL7ObxSegment>? ContainerObservations { get; init; }

    public OmlOrderObservationRequestSpecimenContainer(HL7SacSegment specimenContainer)
    { SpecimenContainer = specimenContainer; }

    /// <summary>
    /// Keeps the last SAC and collects every NTE and OBX; other segment types are dropped.
    /// </summary>
    public OmlOrderObservationRequestSpecimenContainer(List<byte[]> segments)
    {
        foreach (var segment in segments)
        {
            var hl7Segment = HL7Segment.Create(segment);
            switch (hl7Segment)
            {
                case HL7SacSegment sacSegment:
                    SpecimenContainer = sacSegment;
                    break;
                case HL7NteSegment nteSegment:
                    (NotesAndCommentsForSpecimenContainer ??= new()).Add(nteSegment);
                    break;
                case HL7ObxSegment obxSegment:
                    (ContainerObservations ??= new()).Add(obxSegment);
                    break;
            }
        }

        if(SpecimenContainer is null) ThrowHelper.ThrowArgumentException("SpecimenContainer cannot be null");
    }
    
    public string GetStringFrames()
    {
        StringBuilder sb = new();
        
        sb.Append(SpecimenContainer.GetStringFrame());
        NotesAndCommentsForSpecimenContainer?.ForEach( n => sb.Append(n.GetStringFrame()));
        ContainerObservations?.ForEach(o => sb.Append(o.GetStringFrame()));

        return sb.ToString();
    }
}

internal class OmlPatient
{
    public HL7PidSegment PatientIdentification { get; }
    public HL7Pd1Segment? PatientAdditionalDemographic { get; init; }
    public List<HL7NteSegment>? NotesAndCommentsForPatientId { get; init; }
    public OmlPatientVisit? Visit { get; init; }
    
    public OmlPatient(HL7PidSegment patientIdentification)
    { PatientIdentification = patientIdentification; }

    /// <summary>
    /// NTE segments are patient notes wherever they appear, even after a PV1, while PV2 and other
    /// unmatched segments gather in the buffer. Each PV1 replaces Visit with the group before it,
    /// so only the last visit group is kept. Unmatched segments seen before the first PV1 are
    /// cleared away.
    /// </summary>
    public OmlPatient(List<byte[]> segments)
    {
        List<byte[]> buffer      = new();
        bool         inVisitGroup = false;

        foreach (var segment in segments)
        {
            var hl7Segment = HL7Segment.Create(segment);
            switch (hl7Segment)
            {
                case HL7PidSegment pidSegment:
                    PatientIdentification = pidSegment;
                    break;
                case HL7Pd1Segment pd1Segment:
                    PatientAdditionalDemographic = pd1Segment;
                    break;
                case HL7NteSegment nteSegment:
                    (NotesAndCommentsForPatientId ??= new()).Add(nteSegment);
                    break;
                case HL7Pv1Segment:
                    if(inVisitGroup) Visit = new (buffer);
                    buffer.Clear();
                    inVisitGroup = true;
                    buffer.Add(segment);
                    break;
                default:
                    buffer.Add(segment);
                    break;
            }
        }
        // Flushes the visit group; with no PV1, Visit stays null.
        if(inVisitGroup) Visit = new (buffer);

        if(PatientIdentification is null)
            ThrowHelper.ThrowArgumentException("PatientIdentification cannot be null");
    }

    /// <summary>
    /// Writes PID, PD1, patient notes and then the visit, so notes that followed a PV1 in the input
    /// come out before it.
    /// </summary>
    public string GetStringFrames()
    {
        StringBuilder sb = new();
        
        sb.Append(PatientIdentification.GetStringFrame());
        if(PatientAdditionalDemographic is not null)
            sb.Append(PatientAdditionalDemographic.GetStringFrame());
        NotesAndCommentsForPatientId?.ForEach( n => sb.Append(n.GetStringFrame()));
        if(Visit is not null)
            sb.Append(Visit.GetStringFrames());

        return sb.ToString();
    }
}

internal class OmlPatientVisit
{
    public HL7Pv1Segment PatientVisit { get; }
    public HL7Pv2Segment? PatientVisitAdditionalInformation { get; init; }
    
    public OmlPatientVisit(HL7Pv1Segment patientVisit)
    { PatientVisit = patientVisit; }

    /// <summary>
    /// Keeps the last PV1 and last PV2; anything else is ignored.
    /// </summary>
    public OmlPatientVisit(List<byte[]> segments)
    {
        foreach (var segment in segments)
        {
            var hl7Segment = HL7Segment.Create(segment);
            switch (hl7Segment)
            {
                case HL7Pv1Segment pv1Segment:
                    PatientVisit = pv1Segment;
                    break;
                case HL7Pv2Segment pv2Segment:
                    PatientVisitAdditionalInformation = pv2Segment;
                    break;
            }
        }
        
        if(PatientVisit is null) ThrowHelper.ThrowArgumentException("PatientVisit cannot be null");
    }
    
    public string GetStringFrames()
    {
        StringBuilder sb = new();
        
        sb.Append(PatientVisit.GetStringFrame());
        if(PatientVisitAdditionalInformation is not null)
            sb.Append(PatientVisitAdditionalInformation.GetStringFrame());
        
        return sb.ToString();
    }
}

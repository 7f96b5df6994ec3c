/*
 * Holds HL7 v2 data types and segment records used as command payloads: coded values, identifiers,
 * addresses, timestamps, orders, consent, device, error and event data. Properties can be set only
 * at construction: values the constructor demands go into get-only properties, and the rest are
 * init-only and may stay null. The types nest; an order, for instance, holds entity identifiers,
 * coded elements and DTM timestamps, and a DTM splits into a DT date and a TM time. Nothing here
 * parses or validates its inputs.
 */
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// Has no constructor, so every part is optional and set through an object initializer.
/// </summary>
public class Billing
{
    /// <summary>
    /// Pairs a required invocation event with an optional DTM for when the charge applies.
    /// </summary>
    public ChargeCodeAndDate WhenToCharge { get; init; }
    public string ChargeType { get; init; }
    public ExtendedCompositeIdWithCheckDigit AccountId { get; init; }
    public CodedWithExceptions ChargeTypeReason { get; init; }
}

public class ChargeCodeAndDate
{
    public string InvocationEvent { get; }
    public DTM DateTime { get; init; }

    public ChargeCodeAndDate(string invocationEvent)
        => InvocationEvent = invocationEvent;
}

/// <summary>
/// Three parallel code sets (primary, alternate, second alternate) each carry identifier, text,
/// coding system, version, OID, value set OID and value set version. Unlike CodedWithNoExceptions,
/// no field is required, so an instance with every field null is allowed.
/// </summary>
public class CodedWithExceptions
{
    public string Identifier { get; init; }
    public string Text { get; init; }
    public string NameOfCodingSystem { get; init; }
    public string AlternateIdentifier { get; init; }
    public string AlternateText { get; init; }
    public string NameOfAlternateCodingSystem { get; init; }
    public string CodingSystemVersionId { get; init; }
    public string AlternateCodingSystemVersionId { get; init; }
    public string OriginalText { get; init; }
    public string SecondAlternateIdentifier { get; init; }
    public string SecondAlternateText { get; init; }
    public string NameOfSecondAlternateCodingSystem { get; init; }
    public string SecondAlternateCodingSystemVersionId { get; init; }
    public string CodingSystemOid { get; init; }
    public string ValueSetOid { get; init; }
    /// <summary>
    /// Value set versions are typed as DTM timestamps, while the coding system versions above are
    /// plain strings.
    /// </summary>
    public DTM ValueSetVersionId { get; init; }
    public string AlternateCodingSystemOid { get; init; }
    public string AlternateValueSetOid { get; init; }
    public DTM AlternateValueSetVersionId { get; init; }
    public string SecondAlternateCodingSystemOid { get; init; }
    public string SecondAlternateValueSetOid { get; init; }
    public DTM SecondAlternateValueSetVersionId { get; init; }
}

/// <summary>
/// Identical field set to CodedWithExceptions, but Identifier is get-only and must be given to the
/// constructor.
/// </summary>
public class CodedWithNoExceptions
{
    public string Identifier { get; }
    public string Text { get; init; }
    public string NameOfCodingSystem { get; init; }
    public string AlternateIdentifier { get; init; }
    public string AlternateText { get; init; }
    public string NameOfAlternateCodingSystem { get; init; }
    public string CodingSystemVersionId { get; init; }
    public string AlternateCodingSystemVersionId { get; init; }
    public string OriginalText { get; init; }
    public string SecondAlternateIdentifier { get; init; }
    public string SecondAlternateText { get; init; }
    public string NameOfSecondAlternateCodingSystem { get; init; }
    public string SecondAlternateCodingSystemVersionId { get; init; }
    public string CodingSystemOid { get; init; }
    public string ValueSetOid { get; init; }
    public DTM ValueSetVersionId { get; init; }
    public string AlternateCodingSystemOid { get; init; }
    public string AlternateValueSetOid { get; init; }
    public DTM AlternateValueSetVersionId { get; init; }
    public string SecondAlternateCodingSystemOid { get; init; }
    public string SecondAlternateValueSetOid { get; init; }
    public DTM SecondAlternateValueSetVersionId { get; init; }

    public CodedWithNoExceptions(string identifier)
        => Identifier = identifier;
}

/// <summary>
/// Only OrderControl is required; every other order field is init-only and may be left null.
/// </summary>
public class CommonOrder
{
    public string OrderControl { get; }
    public EntityIdentifier PlacerOrderNumber { get; init; }
    public EntityIdentifier FillerOrderNumber { get; init; }
    public EntityIdentifier PlacerOrderGroupNumber { get; init; }
    public string OrderStatus { get; init; }
    public string ResponseFlag { get; init; }

    /// <summary>
    /// Setting or reading any [Obsolete] member in this file only raises a compiler warning,
    /// because no attribute here is marked as an error, so older payloads can still populate it.
    /// </summary>
    [Obsolete("The ORC-7 field was retained for backward compatibility only as of v2.5 and the detail was withdrawn and removed from the standard as of v2.7")]
    public string QuantityTiming { get; init; }

    public EntityIdentifierPair ParentOrder { get; init; }
    public DTM DateTimeOfOrderEvent { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string EnteredBy { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string VerifiedBy { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string OrderingProvider { get; init; }
    public PersonLocation EnterersLocation { get; init; }
    public ExtendedTelecommunicationNumber CallBackPhoneNumber { get; init; }
    public DTM OrderEffectiveDateTime { get; init; }
    public CodedWithExceptions OrderControlCodeReason { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string EnteringOrganization { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string EnteringDevice { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string ActionBy { get; init; }
    public CodedWithExceptions AdvancedBeneficiaryNoticeCode { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string OrderingFacilityName { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string OrderingFacilityAddress { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string OrderingFacilityPhoneNumber { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string OrderingProviderAddress { get; init; }
    public CodedWithExceptions OrderStatusModifier { get; init; }
    public CodedWithExceptions AdvancedBeneficiaryNoticeOverrideReason { get; init; }
    public DTM FillersExpectedAvailabilityDateTime { get; init; }
    public CodedWithExceptions ConfidentialityCode { get; init; }
    public CodedWithExceptions OrderType { get; init; }
    public CodedWithNoExceptions EntererAuthorizationMode { get; init; }

    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public string ParentUniversalServiceIdentifier { get; init; }
    /// <summary>
    /// Declared as DT rather than DTM, so it carries a date with no time of day.
    /// </summary>
    public DT AdvancedBeneficiaryNoticeDate { get; init; }
    public ExtendedCompositeIdWithCheckDigit AlternatePlacerOrderNumber { get; init; }
    public CodedWithExceptions OrderWorkflowProfile { get; init; }
    public string ActionCode { get; init; }
    public DateTimeRange OrderStatusDateRange { get; init; }
    public DTM OrderCreationDateTime { get; init; }
    public EntityIdentifier FillerOrderGroupNumber { get; init; }

    public CommonOrder(string orderControl) => OrderControl = orderControl;
}

/// <summary>
/// Price is required; the range bounds are nullable, so a null FromValue or ToValue means that
/// bound was not given.
/// </summary>
public class CompositePrice
{
    public Money Price { get; }
    public string PriceType { get; init; }
    public decimal? FromValue { get; init; }
    public decimal? ToValue { get; init; }
    public CodedWithExceptions RangeUnits { get; init; }
    public string RangeType { get; init; }

    public CompositePrice(Money price)
        => Price = price;
}

/// <summary>
/// Quantity is nullable, so a missing quantity stays distinct from an explicit zero.
/// </summary>
public class CompositeQuantityWithUnits
{
    public decimal? Quantity { get; init; }
    public CodedWithExceptions Units { get; init; }
}

/// <summary>
/// Four members must be supplied when constructing: set id, status, consenter and relationship.
/// They are get-only, while the other consent details are init-only.
/// </summary>
public class Consent
{
    public string SetIdCon { get; }
    public CodedWithExceptions ConsentType { get; init; }
    public string ConsentFormIdAndVersion { get; init; }
    public EntityIdentifier ConsentFormNumber { get; init; }
    public string ConsentText { get; init; }
    public string SubjectSpecificConsentText { get; init; }
    public string ConsentBackgroundInformation { get; init; }
    public string SubjectSpecificConsentBackgroundText { get; init; }
    public string ConsenterImposedLimitations { get; init; }
    public CodedWithNoExceptions ConsentMode { get; init; }
    /// <summary>
    /// Get-only although it sits among init-only fields, so the status can come only from the
    /// constructor.
    /// </summary>
    public CodedWithNoExceptions ConsentStatus { get; }
    public DTM ConsentDiscussionDateTime { get; init; }
    public DTM ConsentDecisionDateTime { get; init; }
    public DTM ConsentEffectiveDateTime { get; init; }
    public DTM ConsentEndDateTime { get; init; }
    public string SubjectCompetenceIndicator { get; init; }
    public string TranslatorAssistanceIndicator { get; init; }
    public CodedWithExceptions LanguageTranslatedTo { get; init; }
    public string InformationalMaterialSuppliedIndicator { get; init; }
    public CodedWithExceptions ConsentBypassReason { get; init; }
    public string ConsentDisclosureLevel { get; init; }
    public CodedWithExceptions ConsentNonDisclosureReason { get; init; }
    public CodedWithExceptions NonSubjectConsenterReason { get; init; }
    public ExtendedPersonName ConsenterId { get; }
    public CodedWithExceptions RelationshipToSubject { get; }

    /// <summary>
    /// The tuple assignment pairs each parameter with the property at the same position, so
    /// reordering one side without the other would swap values of matching types.
    /// </summary>
    public Consent(
        string setIdCon,
        CodedWithNoExceptions consentStatus,
        ExtendedPersonName consenterId,
        CodedWithExceptions relationshipToSubject) =>
            (SetIdCon, ConsentStatus, ConsenterId, RelationshipToSubject) = (setIdCon, consentStatus, consenterId, relationshipToSubject);
}

public class ContinuationPointer
{
    public string ContinuationPointerValue { get; init; }
    public string ContinuationStyle { get; init; }
}

/// <summary>
/// Either end may be left null, since both are init-only with no constructor.
/// </summary>
public class DateTimeRange
{
    public DTM RangeStartDateTime { get; init; }
    public DTM RangeEndDateTime { get; init; }
}

/// <summary>
/// ActionCode is the only required member; all device identification and lifecycle details are
/// optional.
/// </summary>
public class Device
{
    public string ActionCode { get; }
    public EntityIdentifier UniqueDeviceIdentifier { get; init; }
    public CodedWithNoExceptions DeviceType { get; init; }
    public CodedWithNoExceptions DeviceStatus { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations ManufacturerDistributor { get; init; }
    public string BrandName { get; init; }
    public string ModelIdentifier { get; init; }
    public string CatalogueIdentifier { get; init; }
    public EntityIdentifier UdiDeviceIdentifier { get; init; }
    public string DeviceLotNumber { get; init; }
    public string DeviceSerialNumber { get; init; }
    public DTM DeviceManufactureDate { get; init; }
    public DTM DeviceExpiryDate { get; init; }
    public CodedWithExceptions SafetyCharacteristics { get; init; }
    public EntityIdentifier DeviceDonationIdentification { get; init; }
    public string SoftwareVersionNumber { get; init; }
    public CodedWithNoExceptions ImplantationStatus { get; init; }

    public Device(string actionCode)
        => ActionCode = actionCode;
}

/// <summary>
/// The destination is required, and EffectiveDate may stay null.
/// </summary>
public class DischargeToLocationAndDate
{
    public CodedWithExceptions DischargeToLocation { get; }
    public DTM EffectiveDate { get; init; }

    public DischargeToLocationAndDate(CodedWithExceptions dischargeToLocation)
        => DischargeToLocation = dischargeToLocation;
}

/// <summary>
/// Only DataLine is required; set id, level, break point and result id are optional.
/// </summary>
public class DisplayData
{
    public string SetIdDsp { get; init; }
    public string DisplayLevel { get; init; }
    public string DataLine { get; }
    public string LogicalBreakPoint { get; init; }
    public string ResultId { get; init; }

    public DisplayData(string dataLine)
        => DataLine = dataLine;
}

/// <summary>
/// Year is required while Month and Day are nullable, so partial dates are possible: new DT(year) {
/// Month = 5 } leaves Day null. No range check is made, so Month = 13 is stored as given.
/// </summary>
public class DT
{
    public int Year { get; }
    public int? Month { get; init; }
    public int? Day { get; init; }

    public DT(int year)
        => Year = year;
}

/// <summary>
/// Date and Time are both optional; the parameterless constructor leaves both null for callers
/// using an initializer.
/// </summary>
public class DTM
{
    public DT Date { get; init; }
    public TM Time { get; init; }

    public DTM() { }

    /// <summary>
    /// Copies year, month and day into DT and hour, minute and second into TM; sub-second parts are
    /// not copied, so a value at 10:15:30.750 keeps hour 10, minutes 15, seconds 30.
    /// </summary>
    public DTM(NodaTime.LocalDateTime localDateTime)
    {
        Date = new DT(localDateTime.Year) { Month = localDateTime.Month, Day = localDateTime.Day };
        Time = new TM(localDateTime.Hour) { Minutes = localDateTime.Minute, Seconds = localDateTime.Second };
    }

    /// <summary>
    /// Date-only form: Time stays null.
    /// </summary>
    public DTM(int year, int month, int day)
    {
        Date = new DT(year) { Month = month, Day = day };
    }

    /// <summary>
    /// Fills both parts down to seconds, with no check that the numbers form a real date or time at
    /// this level.
    /// </summary>
    public DTM(int year, int month, int day, int hour, int minutes, int seconds)
    {
        Date = new DT(year) { Month = month, Day = day };
        Time = new TM(hour) { Minutes = minutes, Seconds = seconds };
    }
}

/// <summary>
/// All four parts are optional strings.
/// </summary>
public class EntityIdentifier
{
    public string Identifier { get; init; }
    public string NamespaceId { get; init; }
    public string UniversalId { get; init; }
    public string UniversalIdType { get; init; }
}

/// <summary>
/// Holds the placer-assigned and filler-assigned identifiers side by side; either may be null.
/// </summary>
public class EntityIdentifierPair
{
    public EntityIdentifier PlacerAssignedIdentifier { get; init; }
    public EntityIdentifier FillerAssignedIdentifier { get; init; }
}

/// <summary>
/// HL7ErrorCode and Severity are required through the constructor; location, diagnostics and
/// override details are optional.
/// </summary>
public class Error
{
    [Obsolete("Withdrawn as of v2.7")]
    public string ErrorCodeAndLocation { get; init; }
    public MessageLocation ErrorLocation { get; init; }
    public CodedWithExceptions HL7ErrorCode { get; }
    public string Severity { get; }
    public CodedWithExceptions ApplicationErrorCode { get; init; }
    public string ApplicationErrorParameter { get; init; }
    public string DiagnosticInformation { get; init; }
    public string UserMessage { get; init; }
    public CodedWithExceptions InformPersonIndicator { get; init; }
    public CodedWithExceptions OverrideType { get; init; }
    public CodedWithExceptions OverrideReasonCode { get; init; }
    public ExtendedTelecommunicationNumber HelpDeskContactPoint { get; init; }

    public Error(CodedWithExceptions hL7ErrorCode, string severity) =>
        (HL7ErrorCode, Severity) = (hL7ErrorCode, severity);
}

/// <summary>
/// RecordedDateTime is the only required member; the planned and occurred times are separate
/// optional DTMs.
/// </summary>
public class EventType
{
    [Obsolete("Withdrawn as of v2.7")]
    public string EventTypeCode { get; init; }
    public DTM RecordedDateTime { get; }
    public DTM DateTimePlannedEvent { get; init; }
    public CodedWithExceptions EventReasonCode { get; init; }
    public ExtendedCompositeIdNumberAndNameForPersons OperatorId { get; init; }
    public DTM EventOccurred { get; init; }
    public HierarchicDesignator EventFacility { get; init; }

    public EventType(DTM recordedDateTime) => RecordedDateTime = recordedDateTime;
}

/// <summary>
/// Has no constructor, so every part of the address, including its validity dates, is optional.
/// </summary>
public class ExtendedAddress
{
    public StreetAddress StreetAddress { get; init; }
    public string OtherDesignation { get; init; }
    public string City { get; init; }
    public string StateOrProvince { get; init; }
    public string ZipOrPostalCode { get; init; }
    public string Country { get; init; }
    public string AddressType { get; init; }
    public string OtherGeographicDesignation { get; init; }
    public CodedWithExceptions CountyParishCode { get; init; }
    public CodedWithExceptions CensusTract { get; init; }
    public string AddressRepresentationCode { get; init; }

    [Obsolete("Withdrawn as of v2.7")]
    public string AddressValidityRange { get; init; }
    public DTM EffectiveDate { get; init; }
    public DTM ExpirationDate { get; init; }
    public CodedWithExceptions ExpirationReason { get; init; }
    public string TemporaryIndicator { get; init; }
    public string BadAddressIndicator { get; init; }
    public string AddressUsage { get; init; }
    public string Addressee { get; init; }
    public string Comment { get; init; }
    /// <summary>
    /// Nullable decimal, so an address with no stated preference order is distinct from one ranked
    /// zero.
    /// </summary>
    public decimal? PreferenceOrder { get; init; }
    public CodedWithExceptions ProtectionCode { get; init; }
    public EntityIdentifier AddressIdentifier { get; init; }
}

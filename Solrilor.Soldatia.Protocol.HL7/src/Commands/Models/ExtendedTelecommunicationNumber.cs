/*
 * Holds an XTN telecommunication entry with one constructor-fixed part; the rest are optional. A
 * number can be given whole in TelephoneNumber or UnformattedTelephoneNumber, or in parts
 * (country, area, local, extension). Nothing here keeps these forms consistent with each other.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// XTN: the equipment type is fixed at construction.
/// </summary>
public class ExtendedTelecommunicationNumber
{
    public string TelephoneNumber { get; init; }
    public string TelecommunicationUseCode { get; init; }
    public string TelecommunicationEquipmentType { get; }
    public string CommunicationAddress { get; init; }
    public string CountryCode { get; init; }
    public string AreaCityCode { get; init; }
    public string LocalNumber { get; init; }
    public string Extension { get; init; }
    public string AnyText { get; init; }
    public string ExtensionPrefix { get; init; }
    public string SpeedDialCode { get; init; }
    public string UnformattedTelephoneNumber { get; init; }
    public DTM EffectiveStartDate { get; init; }
    public DTM ExpirationDate { get; init; }
    public CodedWithExceptions ExpirationReason { get; init; }
    public CodedWithExceptions ProtectionCode { get; init; }
    public EntityIdentifier SharedTelecommunicationIdentifier { get; init; }
    /// <summary>
    /// Null means no preference was stated, which stays distinct from a stated order of 0.
    /// </summary>
    public decimal? PreferenceOrder { get; init; }

    /// <summary>
    /// Stores the equipment type as given; a null argument is kept as null.
    /// </summary>
    public ExtendedTelecommunicationNumber(string telecommunicationEquipmentType)
        => TelecommunicationEquipmentType = telecommunicationEquipmentType;
}

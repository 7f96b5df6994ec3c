/*
 * Describes one device model as a mostly read-only set of settings: its type and display name, the
 * primary and secondary results it reports, QC material levels and limits, comment and lot-length
 * limits, icons and the transports it can connect over. A subclass supplies the values in one of
 * two ways. It can be named after matching DeviceType and MaterialGroup members and use the
 * parameterless constructor, or it can pass the values to the long constructor. Two lazily built
 * sets merge the result-type keys of both result dictionaries, and the helper methods answer
 * per-type questions from those same dictionaries. Clone gives a copy with its own
 * secondary-results dictionary.
 */
using ELRETRA.DeviceCore.Common;
using ELRETRA.DeviceCore.Materials.QcMaterials;
using ELRETRA.DeviceCore.Materials.Shared;
using ELRETRA.DeviceCore.Operators;
using ELRETRA.DeviceCore.Results;
using ELRETRA.DeviceCore.Results.Qualitative;
using ELRETRA.DeviceCore.Results.Quantitative;
using ELRETRA.DeviceCore.Transport;
using ELRETRA.DeviceCore.Units;

namespace ELRETRA.DeviceCore;

public abstract class DeviceDefinition : ICloneable
{
    #region Fields
    /// <summary>
    /// Both constructors set this from the device type's mapped value, but because it is init-only
    /// an object initializer can still replace it afterwards.
    /// </summary>
    public string DeviceName { get; init; }
    public DeviceType DeviceType { get; }
    public bool HasDefaultConfiguration { get; }
    public int MaximumCommentsAssigned { get; }
    public int MaximumCommentCharacters { get; }
    /// <summary>
    /// The parameterless constructor leaves this null, and so does the other constructor when no
    /// dictionary is passed; FilterDevicesWithoutResults drops such devices.
    /// </summary>
    public Dictionary<ResultType, ResultFormat> PrimaryResults { get; }
    public bool IsTimeFormatWithoutSeconds { get; }
    public bool IsQCAsSimpleTestAvailable { get; }
    public bool IsValidatingQcResult { get; }
    /// <summary>
    /// Null when the device reports no secondary results, so every reader below checks for null
    /// first; Clone assigns its fresh copy through this setter.
    /// </summary>
    public Dictionary<ResultType, SecondaryResult>? SecondaryResults { get; set; }
    public bool IsSecondaryTestResultPrintable { get; }
    public bool IsSecondaryQcTestResultPrintable { get; }
    public bool PrintInlinedResults { get; }
    public bool InlinedPrimaryFirst { get; }
    public bool TwoLevelQcMaterialsLimits { get; }
    public MaterialGroup MaterialGroup { get; }
    public QCMaterialLevel[] QcMaterialsLevels { get; }
    public Dictionary<Unit, Dictionary<QCMaterialLevel, QcMaterialPredefinedLimit>> QcMaterialsPredefinedLimits { get; }
    public int QcMaterialMaxLotLength { get; }
    public int TestMaterialMaxLotLength { get; }
    public string IconWhiteBase64 { get; }
    public string IconColorBase64 { get; }
    public Dictionary<TransportType, TransportDefinition> Transports { get; }
    public DeviceOperatorExtensionDictionary OperatorExtensions { get; init; }
    public int? MaximumOperatorsAssigned { get; init; }

    /// <summary>
    /// Built on the first read of AllResultTypes and then kept, so later changes to
    /// SecondaryResults do not show up in it.
    /// </summary>
    private HashSet<ResultType>? _allResultTypes;
    public HashSet<ResultType> AllResultTypes 
    {
        get
        {
            if(_allResultTypes is null)
            {
                if (SecondaryResults is null)
                {
                    _allResultTypes = PrimaryResults.Keys.ToHashSet();
                }
                else
                {
                    // Concat keeps duplicates but ToHashSet collapses them, so a type that is both
                    // primary and secondary appears once; for example, primary {A, B} with
                    // secondary {B, C} gives {A, B, C}.
                    _allResultTypes = PrimaryResults.Keys.Concat(SecondaryResults.Keys).ToHashSet();
                }

                return _allResultTypes;
            }

            return _allResultTypes;
        }
    }

    private HashSet<ResultType>? _allQuantitativeResultTypes;
    public HashSet<ResultType> AllQuantitativeResultTypes
    {
        get
        {
            if(_allQuantitativeResultTypes is null)
            {
                if (SecondaryResults is null)
                {
                    _allQuantitativeResultTypes = PrimaryResults
                        .Where(r => r.Value is QuantitativeResult)
                        .Select(r => r.Key)
                        .ToHashSet();
                }
                else
                {
                    var primaryResultsWithQuantitative = PrimaryResults
                        .Where(r => r.Value is QuantitativeResult)
                        .Select(r => r.Key);

                    // Secondary entries are tested against QuantitativeSecondaryResult, so a type
                    // counts if either dictionary holds it in quantitative form.
                    var secondaryResultsWithQuantitative = SecondaryResults
                        .Where(r => r.Value is QuantitativeSecondaryResult)
                        .Select(r => r.Key);

                    _allQuantitativeResultTypes = primaryResultsWithQuantitative.Concat(secondaryResultsWithQuantitative).ToHashSet();
                }

                return _allQuantitativeResultTypes;
            }

            return _allQuantitativeResultTypes;
        }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// For a definition whose class name is both its DeviceType and its MaterialGroup.
    /// </summary>
    protected DeviceDefinition()
    {
        // Enum.Parse throws ArgumentException unless the concrete class name exactly matches a
        // DeviceType member, and the same holds for MaterialGroup two lines down.
        DeviceType = Enum.Parse<DeviceType>(GetType().Name);
        DeviceName = DeviceType.GetMapValue();
        MaterialGroup = Enum.Parse<MaterialGroup>(GetType().Name);
        // Transports starts empty rather than null, while results, QC data and icons stay at their
        // defaults.
        Transports = new Dictionary<TransportType, TransportDefinition>();
    }

    protected DeviceDefinition(DeviceType deviceType, 
        Dictionary<ResultType, ResultFormat> primaryResults = null, 
        bool hasDefaultConfiguration = false, 
        int maximumCommentsAssigned = 0, 
        int maximumCommentCharacters = 0, 
        bool isQCAsSimpleTestAvailable = false, 
        bool isValidatingQcResult = false, 
        bool isTimeFormatWithoutSeconds = false,
        Dictionary<ResultType, SecondaryResult>? secondaryResults = null, 
        bool isSecondaryTestResultPrintable = false, 
        bool isSecondaryQcTestResultPrintable = false, 
        bool printInlinedResults = false, 
        bool inlinedPrimaryFirst = false, 
        bool twoLevelQcMaterialsLimits = false, 
        MaterialGroup materialGroup = default, 
        QCMaterialLevel[] qcMaterialsLevels = null, 
        Dictionary<Unit, Dictionary<QCMaterialLevel, QcMaterialPredefinedLimit>> qcMaterialsPredefinedLimits = null, 
        int qcMaterialMaxLotLength = 0, 
        int testMaterialMaxLotLength = 0,
        string iconWhiteBase64 = null, 
        string iconColorBase64 = null, 
        TransportDefinition[] transportDefinitions = null)
    {
        DeviceType = deviceType;
        DeviceName = deviceType.GetMapValue();
        PrimaryResults = primaryResults;
        HasDefaultConfiguration = hasDefaultConfiguration;
        MaximumCommentsAssigned = maximumCommentsAssigned;
        MaximumCommentCharacters = maximumCommentCharacters;
        IsQCAsSimpleTestAvailable = isQCAsSimpleTestAvailable;
        IsValidatingQcResult = isValidatingQcResult;
        IsTimeFormatWithoutSeconds = isTimeFormatWithoutSeconds;
        SecondaryResults = secondaryResults;
        IsSecondaryTestResultPrintable = isSecondaryTestResultPrintable;
        IsSecondaryQcTestResultPrintable = isSecondaryQcTestResultPrintable;
        PrintInlinedResults = printInlinedResults;
        InlinedPrimaryFirst = inlinedPrimaryFirst;
        TwoLevelQcMaterialsLimits = twoLevelQcMaterialsLimits;
        MaterialGroup = materialGroup;
        QcMaterialsLevels = qcMaterialsLevels;
        QcMaterialsPredefinedLimits = qcMaterialsPredefinedLimits;
        QcMaterialMaxLotLength = qcMaterialMaxLotLength;
        TestMaterialMaxLotLength = testMaterialMaxLotLength;
        IconWhiteBase64 = iconWhiteBase64;
        IconColorBase64 = iconColorBase64;
        // A null array becomes an empty dictionary, and ToDictionary throws ArgumentException if
        // two definitions share a TransportType.
        Transports = (transportDefinitions ?? Array.Empty<TransportDefinition>()).ToDictionary(t => t.Type, t => t);
    }
    #endregion

    #region Public Methods
    public object Clone()
    {
        // MemberwiseClone copies each field by reference, so apart from SecondaryResults the copy
        // shares its dictionaries, arrays and cached sets with this instance.
        var result = (DeviceDefinition)this.MemberwiseClone();

        // The new dictionary holds the same SecondaryResult objects and only the key-to-value map
        // is independent, so adding or removing entries on the clone leaves the original
        // untouched.
        result.SecondaryResults = SecondaryResults == null ? null : new Dictionary<ResultType, SecondaryResult>(SecondaryResults);

        return result;
    }

    public bool IsSecondaryResult(ResultType type)
    {
        if (SecondaryResults == null)
            return false;

        // A type present in both dictionaries is treated as primary, not secondary.
        return SecondaryResults.ContainsKey(type) && !PrimaryResults.ContainsKey(type);
    }

    public bool IsSingleUnitResult(ResultType type)
    {
        // A primary qualitative result counts as single-unit, and so does a quantitative one with
        // exactly one format key; a type with two keys falls through to the secondary check.
        if (PrimaryResults.TryGetValue(type, out var primaryResult))
        {
            if (primaryResult is QualitativeResult)
                return true;

            if ((primaryResult as QuantitativeResult).QuantitativeResultFormats.Keys.Count == 1)
                return true;
        }

        // Reached for types that are not primary, or are primary with several units; a secondary
        // entry that is qualitative or has exactly one unit also gives true.
        if (SecondaryResults is not null && SecondaryResults.TryGetValue(type, out var secondaryResult))
        {
            if (secondaryResult is QualitativeSecondaryResult || (secondaryResult as QuantitativeSecondaryResult).Units.Length == 1)
                return true;
        }

        return false;
    }
    #endregion
}

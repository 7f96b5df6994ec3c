#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."
#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'

#pragma warning disable 1587 // Disable "C1587 XML comment is not placed on a valid language element"

namespace ELRETRA.DeviceConnector.Core.Client
{
    using System = global::System;

    /// <summary>
    /// The GeneratedCode attribute lets analyzers and tools treat the class as generated. This
    /// request body pairs a required integer id with an optional connection string. There is no
    /// constructor or validation, so a new instance starts with Id 0 and Connection null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class DeviceConnectionRequest
    {
        /// <summary>
        /// Required.Always makes deserialization throw a JsonSerializationException when "id" is
        /// absent. For example, {"connection":"a"} fails while {"id":0} is accepted. Being an int,
        /// it is always written when serializing.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>
        /// Optional: a null Connection is left out of the written JSON, and a missing or null
        /// "connection" leaves the property null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("connection", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Connection { get; set; }
    }

    /// <summary>
    /// Result of a save. Incoming JSON must carry both the test id and a status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class SaveValueResult
    {
        /// <summary>
        /// Required int: a missing "testId" key throws on deserialization. Nothing here compares
        /// the value with any request id.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("testId", Required = Newtonsoft.Json.Required.Always)]
        public int TestId { get; set; }

        /// <summary>
        /// StringEnumConverter writes the enum member's name instead of its number. On reading it
        /// accepts the name or, by default, an integer. The DataAnnotations Required attribute only
        /// matters to DataAnnotations validation, and a non-nullable enum is never null, so it adds
        /// no check beyond the JSON rule.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public SaveValueStatus Status { get; set; }
    }

    /// <summary>
    /// One measured test with its context. Each device-specific property is an optional nested
    /// object, and nothing here limits how many are set, so a reader must null-check each one. Only
    /// CompleteTestDate and StatMode are required, so the smallest valid JSON carries just those
    /// two keys. Every other member that is null is omitted when writing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class TestValue
    {
        /// <summary>
        /// Stays null unless the incoming JSON has a "hemoControlValue" object; the same holds for
        /// each device property below.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("hemoControlValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public HemoControlValue HemoControlValue { get; set; }

        [Newtonsoft.Json.JsonProperty("quoTestValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public QuoTestValue QuoTestValue { get; set; }

        [Newtonsoft.Json.JsonProperty("diaspectValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DiaspectValue DiaspectValue { get; set; }

        /// <summary>
        /// Reuses the DiaspectValue shape under a separate key, so "diaspectValue" and
        /// "diaspectEnhancedValue" deserialize into the same class and can be set independently of
        /// each other.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("diaspectEnhancedValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DiaspectValue DiaspectEnhancedValue { get; set; }

        [Newtonsoft.Json.JsonProperty("microInrValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MicroInrValue MicroInrValue { get; set; }

        [Newtonsoft.Json.JsonProperty("biosenCLineValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BiosenCLineValue BiosenCLineValue { get; set; }

        /// <summary>
        /// Nested several levels deep: a MiraVoValue holds per-key MiraVoValueResult objects, and
        /// each of those may itself be null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("miraVoValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValue MiraVoValue { get; set; }

        [Newtonsoft.Json.JsonProperty("telrozoResponseValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TelrozoResponseValue TelrozoResponseValue { get; set; }

        /// <summary>
        /// Holds three optional TelrivelValueResult objects rather than flat fields, so a reader
        /// null-checks at two levels.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("telrivelValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TelrivelValue TelrivelValue { get; set; }

        [Newtonsoft.Json.JsonProperty("poctH100iValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PoctH100iValue PoctH100iValue { get; set; }

        [Newtonsoft.Json.JsonProperty("xpreciaPrimeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public XpreciaPrimeValue XpreciaPrimeValue { get; set; }

        /// <summary>
        /// Free text kept as a string; no format is checked here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lotNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LotNumber { get; set; }

        /// <summary>
        /// Required in both directions, and as a struct it is always written. No converter
        /// attribute is attached, so the JSON text form of this NodaTime value depends on the
        /// converters registered in the serializer settings.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("completeTestDate", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public NodaTime.OffsetDateTime CompleteTestDate { get; set; }

        /// <summary>
        /// Optional operator text, omitted when null, like the patient fields that follow.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("operatorLis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OperatorLis { get; set; }

        [Newtonsoft.Json.JsonProperty("patientPid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PatientPid { get; set; }

        [Newtonsoft.Json.JsonProperty("patientName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PatientName { get; set; }

        [Newtonsoft.Json.JsonProperty("patientSurname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PatientSurname { get; set; }

        /// <summary>
        /// Nullable LocalDate: null leaves "patientDOB" out of the output. As with
        /// CompleteTestDate, its text form comes from the serializer settings.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("patientDOB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.LocalDate? PatientDOB { get; set; }

        [Newtonsoft.Json.JsonProperty("laboratoryId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LaboratoryId { get; set; }

        [Newtonsoft.Json.JsonProperty("comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment { get; set; }

        [Newtonsoft.Json.JsonProperty("position", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Position { get; set; }

        /// <summary>
        /// Nullable enum with string conversion. A null SpecimenType is omitted; otherwise it is
        /// written as the member name rather than a number.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("specimenType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SpecimenType? SpecimenType { get; set; }

        /// <summary>
        /// Required bool: a missing "statMode" key throws on deserialization. False is still
        /// written rather than omitted, because only nulls are ignored.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("statMode", Required = Newtonsoft.Json.Required.Always)]
        public bool StatMode { get; set; }

        [Newtonsoft.Json.JsonProperty("specimenId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SpecimenId { get; set; }
    }

    /// <summary>
    /// Readings from one device type. The measured values are strings, so text passes through
    /// unparsed and unconverted, while Unit is a required enum.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HemoControlValue
    {
        [Newtonsoft.Json.JsonProperty("hemoglobin", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Hemoglobin { get; set; }

        /// <summary>
        /// Required.Always: JSON without "unit" fails to deserialize, whereas the string fields
        /// around it may be absent. StringEnumConverter writes it as the enum member name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("unit", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public global::ELRETRA.DeviceCore.Units.Unit Unit { get; set; }

        [Newtonsoft.Json.JsonProperty("hematocrit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Hematocrit { get; set; }

        [Newtonsoft.Json.JsonProperty("instrumentFlag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstrumentFlag { get; set; }
    }

    /// <summary>
    /// Same pattern as HemoControlValue: a string reading, a required string-converted Unit, and
    /// optional flag and level strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class QuoTestValue
    {
        [Newtonsoft.Json.JsonProperty("hemoglobinA1c", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HemoglobinA1c { get; set; }

        [Newtonsoft.Json.JsonProperty("unit", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public global::ELRETRA.DeviceCore.Units.Unit Unit { get; set; }

        [Newtonsoft.Json.JsonProperty("instrumentFlag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstrumentFlag { get; set; }

        [Newtonsoft.Json.JsonProperty("machineLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MachineLevel { get; set; }
    }

    /// <summary>
    /// Carries the hemoglobin reading as three separate optional strings and has no Unit enum.
    /// Nothing keeps the three consistent with each other, so each holds whatever the sender put in
    /// it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class DiaspectValue
    {
        [Newtonsoft.Json.JsonProperty("hemoglobinGL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HemoglobinGL { get; set; }

        [Newtonsoft.Json.JsonProperty("hemoglobinGDL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HemoglobinGDL { get; set; }

        [Newtonsoft.Json.JsonProperty("hemoglobinMOL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HemoglobinMOL { get; set; }

        [Newtonsoft.Json.JsonProperty("instrumentFlag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstrumentFlag { get; set; }
    }

    /// <summary>
    /// Two optional string readings and a flag; there is no unit field at all.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class MicroInrValue
    {
        [Newtonsoft.Json.JsonProperty("inr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Inr { get; set; }

        [Newtonsoft.Json.JsonProperty("inRc", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InRc { get; set; }

        [Newtonsoft.Json.JsonProperty("instrumentFlag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstrumentFlag { get; set; }
    }

    /// <summary>
    /// Two parallel groups of value, unit and flag. Unlike the classes with a Unit enum, these
    /// units are free, optional strings, so any text or none is accepted.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BiosenCLineValue
    {
        [Newtonsoft.Json.JsonProperty("glucoseValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GlucoseValue { get; set; }

        [Newtonsoft.Json.JsonProperty("glucoseUnit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GlucoseUnit { get; set; }

        [Newtonsoft.Json.JsonProperty("glucoseInstrumentFlag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GlucoseInstrumentFlag { get; set; }

        [Newtonsoft.Json.JsonProperty("lactateValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LactateValue { get; set; }

        [Newtonsoft.Json.JsonProperty("lactateUnit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LactateUnit { get; set; }

        [Newtonsoft.Json.JsonProperty("lactateInstrumentFlag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LactateInstrumentFlag { get; set; }
    }

    /// <summary>
    /// Nineteen optional result objects, one per JSON key, all of the MiraVoValueResult shape. Five
    /// keys come in pairs, a Percentage key and a plain key; for example, "neutPercentage" and
    /// "neut" are separate objects. A sender can omit any subset: absent keys stay null, and null
    /// ones are not written.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class MiraVoValue
    {
        [Newtonsoft.Json.JsonProperty("wbc", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Wbc { get; set; }

        [Newtonsoft.Json.JsonProperty("rbc", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Rbc { get; set; }

        [Newtonsoft.Json.JsonProperty("plt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Plt { get; set; }

        [Newtonsoft.Json.JsonProperty("hgb", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Hgb { get; set; }

        [Newtonsoft.Json.JsonProperty("hct", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Hct { get; set; }

        [Newtonsoft.Json.JsonProperty("mcv", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Mcv { get; set; }

        [Newtonsoft.Json.JsonProperty("rdw", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Rdw { get; set; }

        [Newtonsoft.Json.JsonProperty("mch", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Mch { get; set; }

        [Newtonsoft.Json.JsonProperty("mchc", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Mchc { get; set; }

        /// <summary>
        /// First of the paired keys. Each Percentage property is independent of its plain
        /// counterpart, so setting one does not fill the other.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("neutPercentage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult NeutPercentage { get; set; }

        [Newtonsoft.Json.JsonProperty("neut", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Neut { get; set; }

        [Newtonsoft.Json.JsonProperty("lymphPercentage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult LymphPercentage { get; set; }

        [Newtonsoft.Json.JsonProperty("lymph", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Lymph { get; set; }

        [Newtonsoft.Json.JsonProperty("monoPercentage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult MonoPercentage { get; set; }

        [Newtonsoft.Json.JsonProperty("mono", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Mono { get; set; }

        [Newtonsoft.Json.JsonProperty("eosPercentage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult EosPercentage { get; set; }

        [Newtonsoft.Json.JsonProperty("eos", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Eos { get; set; }

        [Newtonsoft.Json.JsonProperty("basoPercentage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult BasoPercentage { get; set; }

        [Newtonsoft.Json.JsonProperty("baso", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiraVoValueResult Baso { get; set; }
    }

    /// <summary>
    /// One result entry. The value, unit, interpretation and status are strings, while the four
    /// limits are nullable decimals read as numbers. Nothing here compares the value against the
    /// limits.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class MiraVoValueResult
    {
        [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Value { get; set; }

        [Newtonsoft.Json.JsonProperty("unit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Unit { get; set; }

        [Newtonsoft.Json.JsonProperty("interpretation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Interpretation { get; set; }

        [Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// Nullable, so an absent limit stays null instead of becoming 0, and a 0 is therefore a
        /// real limit rather than a missing one. For example, {"value":"5.1","criticalLowLimit":0}
        /// gives CriticalLowLimit 0, while omitting the key leaves it null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("criticalLowLimit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal? CriticalLowLimit { get; set; }

        /// <summary>
        /// No rule here requires the high limit to be above the low one; both are taken as sent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("criticalHighLimit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal? CriticalHighLimit { get; set; }

        [Newtonsoft.Json.JsonProperty("normalLowLimit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal? NormalLowLimit { get; set; }

        /// <summary>
        /// The normal pair follows the same rule as the critical pair. The class does not check
        /// whether normal limits fall inside critical ones.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("normalHighLimit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal? NormalHighLimit { get; set; }
    }

    /// <summary>
    /// Same shape as QuoTestValue, with LacticAcid as the string reading and Unit required.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class TelrozoResponseValue
    {
        [Newtonsoft.Json.JsonProperty("lacticAcid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LacticAcid { get; set; }

        /// <summary>
        /// As in the other Unit properties, a missing "unit" makes deserialization throw, and the
        /// value is written by name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("unit", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public global::ELRETRA.DeviceCore.Units.Unit Unit { get; set; }

        [Newtonsoft.Json.JsonProperty("instrumentFlag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstrumentFlag { get; set; }

        [Newtonsoft.Json.JsonProperty("machineLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MachineLevel { get; set; }
    }

    /// <summary>
    /// Three optional sub-results under "bacterial", "viral" and "severe", each a
    /// TelrivelValueResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class TelrivelValue
    {
        [Newtonsoft.Json.JsonProperty("bacterial", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TelrivelValueResult Bacterial { get; set; }

        [Newtonsoft.Json.JsonProperty("viral", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TelrivelValueResult Viral { get; set; }

        [Newtonsoft.Json.JsonProperty("severe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TelrivelValueResult Severe { get; set; }
    }

    /// <summary>
    /// Holds a quantitative and a qualitative reading side by side as strings, plus a QC flag. All
    /// three are optional and independent, so a result may carry either form, both or neither.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class TelrivelValueResult
    {
        /// <summary>
        /// Kept as a string like the other readings, so no number format is enforced on
        /// deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("quantitativeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QuantitativeValue { get; set; }

        [Newtonsoft.Json.JsonProperty("qualitativeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QualitativeValue { get; set; }

        [Newtonsoft.Json.JsonProperty("qcFlag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QcFlag { get; set; }
    }
}

#pragma warning restore  1591

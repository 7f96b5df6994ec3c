using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;
using System;
using System.Runtime;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes
{
    /// <summary>
    /// Telecommunication address component (XTN), kept in step with its
    /// ExtendedTelecommunicationNumber value in the same way as the name type.
    /// </summary>
    public class HL7XtnType : HL7Type, IHL7TypeValue<ExtendedTelecommunicationNumber>
    {
        public override string Name => "XTN";
        public override int MaxSequence => 18;
        /// <summary>
        /// True only after a value object has been set or rebuilt, not merely because some
        /// component holds data.
        /// </summary>
        public override bool HasValue => (Value != null);
        public ExtendedTelecommunicationNumber? Value { get; set; }
        public static implicit operator ExtendedTelecommunicationNumber?(HL7XtnType t) => t.Value;

        public void SetValue(ExtendedTelecommunicationNumber? value)
        {
            // A null argument is ignored, so the existing value and components stay unchanged.
            if (value == null) return;
            // The object passed in is stored as it is, and its fields are then copied into the
            // components one by one.
            Value = value;
            TelephoneNumber.SetValue(value.TelephoneNumber);
            TelecommunicationUseCode.SetValue(value.TelecommunicationUseCode);
            TelecommunicationEquipmentType.SetValue(value.TelecommunicationEquipmentType);
            CommunicationAddress.SetValue(value.CommunicationAddress);
            CountryCode.SetValue(value.CountryCode);
            AreaCityCode.SetValue(value.AreaCityCode);
            LocalNumber.SetValue(value.LocalNumber);
            Extension.SetValue(value.Extension);
            AnyText.SetValue(value.AnyText);
            ExtensionPrefix.SetValue(value.ExtensionPrefix);
            SpeedDialCode.SetValue(value.SpeedDialCode);
            UnformattedTelephoneNumber.SetValue(value.UnformattedTelephoneNumber);
            EffectiveStartDate.SetValue(value.EffectiveStartDate);
            ExpirationDate.SetValue(value.ExpirationDate);
            ExpirationReason.SetValue(value.ExpirationReason);
            ProtectionCode.SetValue(value.ProtectionCode);
            SharedTelecommunicationIdentifier.SetValue(value.SharedTelecommunicationIdentifier);
            // The model's preference order is cast to HL7Numeric? so that it matches the numeric
            // component's setter.
            PreferenceOrder.SetValue((HL7Numeric?)value.PreferenceOrder);
        }

        /// <summary>
        /// Rebuilds Value from the components, so changes made directly to components are reflected
        /// in Value.
        /// </summary>
        protected override void UpdateValue()
        {
            // The equipment type is a constructor argument, so an unset type is passed as an empty
            // string rather than null. The numeric parts below take the unwrapped .Value, while
            // the other components are assigned directly.
            Value = new ExtendedTelecommunicationNumber(TelecommunicationEquipmentType.Value ?? "")
            {
                TelephoneNumber = TelephoneNumber,
                TelecommunicationUseCode = TelecommunicationUseCode,
                CommunicationAddress = CommunicationAddress,
                CountryCode = CountryCode.Value,
                AreaCityCode = AreaCityCode.Value,
                LocalNumber = LocalNumber.Value,
                Extension = Extension.Value,
                AnyText = AnyText,
                ExtensionPrefix = ExtensionPrefix,
                SpeedDialCode = SpeedDialCode,
                UnformattedTelephoneNumber = UnformattedTelephoneNumber,
                EffectiveStartDate = EffectiveStartDate,
                ExpirationDate = ExpirationDate,
                ExpirationReason = ExpirationReason,
                ProtectionCode = ProtectionCode,
                SharedTelecommunicationIdentifier = SharedTelecommunicationIdentifier,
                PreferenceOrder = PreferenceOrder.Value,
            };
        }
        /// <summary>
        /// This component contains the telephone number (of arbitrary format) as a text data type for those cases when the telephone number cannot be parsed into its component parts.
        /// </summary>
        [Obsolete("The XTN-1 component was deprecated as of v2.3 and the detail was withdrawn and removed from the standard as of v2.6")]
        public HL7UnkType TelephoneNumber { get; }
        
        /// <summary>
        /// This component contains the code for the use of the telecommunication address.
        /// </summary>
        public HL7IdType TelecommunicationUseCode { get; }

        /// <summary>
        /// This component contains the telecommunications equipment type.
        /// </summary>
        public HL7IdType TelecommunicationEquipmentType { get; }

        /// <summary>
        /// For FAX, Internet and X.400 address, this field contains the e-mail, URL or local address.
        /// </summary>
        public HL7StType CommunicationAddress { get; }

        /// <summary>
        /// This component contains the country code of the telephone being entered.
        /// </summary>
        public HL7SnmType CountryCode { get; }

        /// <summary>
        /// This component contains a city or region code that is used in North America, the Caribbean, and parts of Africa as defined by the North American Numbering Plan (NANP) or the "Plan Interne".
        /// </summary>
        public HL7SnmType AreaCityCode { get; }

        /// <summary>
        /// This component contains the local number of the data point.
        /// </summary>
        public HL7SnmType LocalNumber { get; }

        /// <summary>
        /// This component contains the telephone number extension.
        /// </summary>
        public HL7SnmType Extension { get; }

        /// <summary>
        /// This component contains any text, usually additional directions (e.g., "after 5 pm").
        /// </summary>
        public HL7StType AnyText { get; }

        /// <summary>
        /// This component contains the prefix of the extension for this telephone being entered, such as the prefix for "application." It is often used in parenthesis.
        /// </summary>
        public HL7StType ExtensionPrefix { get; }

        /// <summary>
        /// For GSM, the speed dial code assigned to this number based on the phone number, the label and the alphabetical convention.
        /// </summary>
        public HL7StType SpeedDialCode { get; }

        /// <summary>
        /// For GSM, the unformatted telephone number includes all the digits that are actually entered by the user.
        /// </summary>
        public HL7StType UnformattedTelephoneNumber { get; }

        /// <summary>
        /// Start date/time that the telecommunication address became available
        /// </summary>
        public HL7DtmType EffectiveStartDate { get; }

        /// <summary>
        /// Expiration date/time that the telecommunication address should no longer be used, and will be replaced by an alternative.
        /// </summary>
        public HL7DtmType ExpirationDate { get; }

        /// <summary>
        /// Reason for temporary expiry, such as "Changed"
        /// </summary>
        /// <remarks>
        /// If the Expiration Date (XTN.9) is valued with an actual date, then this component is optional, namely it applies when, for any reason, the expiration date indicates that the information is no longer valid before the actual date when the data will actually expire.
        /// </remarks>
        public HL7CweType ExpirationReason { get; }

        /// <summary>
        /// This component contains protection code for personal contact phone numbers.
        /// </summary>
        public HL7CweType ProtectionCode { get; }

        /// <summary>
        /// This component contains a unique system-assigned identifier for the shared telecom number in this telecommunications address. Additional identifiers may be supplied as repetitions.
        /// </summary>
        public HL7EiType SharedTelecommunicationIdentifier { get; }

        /// <summary>
        /// Enables preferred venue order on home phone and business phone. The home phone has sequence value of "1" , business phone has sequence value of "2".
        /// </summary>
        public HL7NmType PreferenceOrder { get; }

        public HL7XtnType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7XtnValidator? validator = null)
            : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7XtnValidator())
        {
            TelephoneNumber = new(1, HL7TypeOpt.Optional, isNested: true);
            TelecommunicationUseCode = new(2, HL7TypeOpt.Optional, isNested: true);
            TelecommunicationEquipmentType = new(3, HL7TypeOpt.Optional, isNested: true);
            CommunicationAddress = new(4, HL7TypeOpt.Optional, isNested: true);
            CountryCode = new(5, HL7TypeOpt.Optional, isNested: true);
            AreaCityCode = new(6, HL7TypeOpt.Optional, isNested: true);
            LocalNumber = new(7, HL7TypeOpt.Optional, isNested: true);
            Extension = new(8, HL7TypeOpt.Optional, isNested: true);
            AnyText = new(9, HL7TypeOpt.Optional, isNested: true);
            ExtensionPrefix = new(10, HL7TypeOpt.Optional, isNested: true);
            SpeedDialCode = new(11, HL7TypeOpt.Optional, isNested: true);
            UnformattedTelephoneNumber = new(12, HL7TypeOpt.Optional, isNested: true);
            EffectiveStartDate = new(13, HL7TypeOpt.Optional, isNested: true);
            ExpirationDate = new(14, HL7TypeOpt.Optional, isNested: true);
            ExpirationReason = new(15, HL7TypeOpt.Optional, isNested: true);
            ProtectionCode = new(16, HL7TypeOpt.Optional, isNested: true);
            SharedTelecommunicationIdentifier = new(17, HL7TypeOpt.Optional, isNested: true);
            PreferenceOrder = new(18, HL7TypeOpt.Optional, isNested: true);
        }


    }
}

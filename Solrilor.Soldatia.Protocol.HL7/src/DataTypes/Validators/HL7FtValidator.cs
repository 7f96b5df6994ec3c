/*
 * Rejects an FT value that is present but has zero length.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7FtValidator : HL7TypeValidator, IValidator
    {
        protected static readonly Func<HL7FtType, String>[] Rules = new Func<HL7FtType, string>[]
        {
            x =>
            {
                // A null Value passes, so only an empty, non-null value of length zero gives the
                // message.
                if (x.Value == null || x.Value.Length >= 1)
                {
                    return "";
                }
                return "Minimal length not reached";
            }
        };

        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7FtType tCast)
                return Validate<HL7FtType>(tCast, Rules);
            return Validate<T>(type, null);
        }
    }
}

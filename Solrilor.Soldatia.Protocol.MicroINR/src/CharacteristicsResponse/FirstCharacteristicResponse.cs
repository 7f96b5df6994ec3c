/*
 * Parses the 12-byte first characteristic: a 4-byte correlation, a 16-bit result code, and the
 * test's local date and time to the minute. The result code is either a negative error or an INR
 * in tenths. Byte 11 is not read.
 */
using System;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.MicroINR.Ble.CharacteristicsResponse
{
    internal readonly struct FirstCharacteristicResponse
    {
        public byte[] Correlation { get; }
        public float InrValue { get; }
        public string ErrorCode { get; }
        public LocalDateTime DateTime { get; }
        
        public FirstCharacteristicResponse(in ReadOnlyMemory<byte> data)
        {
            var span = data.Span;
            
            Correlation = span[..4].ToArray();
            InrValue = 0f;
            ErrorCode = null;
            
            // Bytes 6-10 are day, month, two-digit year, hour and minute. Out-of-range values make
            // the LocalDateTime constructor throw, even when the result is an error.
            var day = span[6];
            var month = span[7];
            var year = 2000 + span[8];
            var hour = span[9];
            var minute = span[10];
            DateTime = new LocalDateTime(year, month, day, hour, minute);
            
            // BitConverter reads bytes 4-5 in the machine's byte order.
            var resultCode = BitConverter.ToInt16(span.Slice(4, 2));

            if (TryParseError(resultCode, out var error))
            {
                ErrorCode = error;
                return;
            }
            
            InrValue = GetResultValue(resultCode);
        }

        public bool HasError => !string.IsNullOrEmpty(ErrorCode);
        
        private bool TryParseError(short value, out string error)
        {
            if (value < 0)
            {
                // Integer division truncates toward zero before the absolute value is taken: -125
                // gives Error 12, -30 gives Error 03, and -5 gives Error 00.
                int errorCode = Math.Abs(value/10);
                error = $"Error {errorCode:D2}";
                return true;
            }

            error = null;
            return false;
        }

        private float GetResultValue(short value)
        {
            // The value is in tenths of INR: 25 becomes 2.5, and 0 becomes 0.
            return value / 10f;
        }

        public override string ToString()
        {
            string result = string.IsNullOrEmpty(ErrorCode) ? $"INR: {InrValue}" : ErrorCode;
            return $"Correlation: {string.Join(' ', Correlation)}. {result}. DateTime: {DateTime}";
        }
    }
}

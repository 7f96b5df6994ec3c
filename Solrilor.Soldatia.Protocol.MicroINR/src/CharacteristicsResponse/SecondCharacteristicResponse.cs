namespace Solrilor.Soldatia.Protocol.MicroINR.Ble.CharacteristicsResponse
{
    internal readonly struct SecondCharacteristicResponse
    {
        public byte[] Correlation { get; }
        public string Mid { get; }
        public Commands.InternalConstants.SampleType SampleType { get; }

        /// <summary>
        /// Bytes 0-3 are the correlation (as in the first characteristic), byte 4 the test kind,
        /// 5-14 the meter id in ASCII, padded with zero bytes.
        /// </summary>
        public SecondCharacteristicResponse(in ReadOnlyMemory<byte> data)
        {
            var span = data.Span;
            Correlation = span[..4].ToArray();
            SampleType = (Commands.InternalConstants.SampleType)span[4];
            Mid = System.Text.Encoding.ASCII.GetString(span[5..]).TrimEnd('\0');
        }

        public override string ToString()
        {
            return $"Correlation: {string.Join(' ', Correlation)}. Mid: {Mid}. SampleType: {SampleType}";
        }
    }
}

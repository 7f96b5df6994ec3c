namespace Solrilor.Soldatia.Protocol.MicroINR.Ble.CharacteristicsResponse
{
    /// <summary>
    /// Has no constructor here, so every value is its default: null correlation and identity, and
    /// the default sample type.
    /// </summary>
    internal readonly struct SecondCharacteristicResponse
    {
        public byte[] Correlation { get; }
        public string Mid { get; }
        public Commands.InternalConstants.SampleType SampleType { get; }

        public override string ToString()
        {
            return $"Correlation: {string.Join(' ', Correlation)}. Mid: {Mid}. SampleType: {SampleType}";
        }
    }
}

/*
 * Groups the three parsed characteristics of one 43-byte message. GetFullMessage builds it, and
 * FinalizeResponses reads the sample type and meter id from the second part, the value, date and
 * error from the first, and the Pid from the third.
 */
namespace Solrilor.Soldatia.Protocol.MicroINR.Ble.CharacteristicsResponse
{
    internal class FullMessageResponse
    {
        public readonly FirstCharacteristicResponse FirstCharacteristic;
        public readonly SecondCharacteristicResponse SecondCharacteristic;
        public readonly ThirdCharacteristicResponse ThirdCharacteristic;
        
        public FullMessageResponse(
            FirstCharacteristicResponse firstCharacteristic,
            SecondCharacteristicResponse secondCharacteristic,
            ThirdCharacteristicResponse thirdCharacteristic)
        {
            FirstCharacteristic = firstCharacteristic;
            SecondCharacteristic = secondCharacteristic;
            ThirdCharacteristic = thirdCharacteristic;
        }
    }
}

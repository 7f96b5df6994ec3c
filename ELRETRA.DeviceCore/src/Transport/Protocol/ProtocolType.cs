/*
 * Lists eleven communication protocol kinds, with default integer values 0 to 10 in declaration
 * order.
 */
namespace ELRETRA.DeviceCore.Transport.Protocol;

public enum ProtocolType
{
    LIS2_A2,
    POCT1_A2,
    HL7,
    MICRO_INR_BLE,
    MICRO_INR_BLE_US,
    MICRO_INR_USB,
    MICRO_INR_USB_US,
    DIASPECT_TM,
    DIASPECT_TM_2_0,
    BIOSEN,
    ASTM,
}

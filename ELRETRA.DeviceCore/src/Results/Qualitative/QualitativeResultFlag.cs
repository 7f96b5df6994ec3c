/*
 * Lists three flags, Normal, Undesirable and Invalid, with default values 0 to 2.
 */
namespace ELRETRA.DeviceCore.Results.Qualitative;

public enum QualitativeResultFlag
{
    Normal,
    Undesirable,
    Invalid
}

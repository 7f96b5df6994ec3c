/*
 * Declares two plain enums: requirement rules and field kinds for operator extension fields.
 */
namespace ELRETRA.DeviceCore.Operators;

public enum OperatorExtensionFieldRequireRule
{
    NotRequired,
    Required,
    RequiredWhen
}

public enum OperatorExtensionFieldType
{
    Password,
    Constant,
    SelectSingle,
    Methods
}

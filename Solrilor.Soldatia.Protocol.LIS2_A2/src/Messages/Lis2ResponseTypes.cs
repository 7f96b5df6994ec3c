/*
 * Kinds of outgoing message, from observation and event requests through the list updates to
 * End_Conversation, numbered 0 to 9.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Messages;

public enum Lis2ResponseTypes {
    Requesting_Observation = 0,
    Requesting_Events = 1,
    SetTime_Directive = 2,
    Device_Configuration = 3,
    Update_Comments = 4,
    Update_Operators = 5,
    Update_Patients = 6,
    Update_Reagents = 7,
    Update_QCReagents = 8,
    End_Conversation = 9
}

/*
 * Qualitative result format that holds the flags a result can take, keyed by string, with the
 * dictionary stored by reference as passed.
 */
using System.Collections.Generic;

namespace ELRETRA.DeviceCore.Results.Qualitative;

public sealed class QualitativeResult : ResultFormat
{
    public Dictionary<string, QualitativeResultFlag> QualitativeResultFlags { get; }
    
    public QualitativeResult(Dictionary<string, QualitativeResultFlag> qualitativeResultFlags)
    {
        QualitativeResultFlags = qualitativeResultFlags;
    }
}

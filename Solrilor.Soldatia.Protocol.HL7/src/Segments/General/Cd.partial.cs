/*
 * Maps an NTE segment between a NotesAndComments model and nine typed field objects numbered 1 to
 * 9. One constructor copies each model member into its field through SetValue and keeps the model
 * as Value. The other runs the inherited Parse on raw bytes and then builds a new model from the
 * filled fields.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System.Diagnostics.CodeAnalysis;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;

internal sealed class HL7NteSegment : HL7Segment
{
    public override string FrameShortName => "NTE";
    public override int MaxSequence => 9;

    public NotesAndComments? Value { get; }

    /// <summary>
    /// Each field's first constructor argument is its sequence number in the segment, and the last
    /// one here matches the MaxSequence of 9.
    /// </summary>
    public HL7SiType SetIdNte { get; } = new(1, HL7TypeOpt.Optional);
    public HL7IdType SourceOfComment { get; }
        = new(2, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7FtType Comment { get; } = new(3, HL7TypeOpt.Optional);
    public HL7CweType CommentType { get; } = new(4, HL7TypeOpt.Optional);
    public HL7XcnType EnteredBy { get; } = new(5, HL7TypeOpt.Optional);
    public HL7DtmType EnteredDateTime { get; } = new(6, HL7TypeOpt.Optional);
    public HL7DtmType EffectiveStartDate { get; } = new(7, HL7TypeOpt.Optional);
    public HL7DtmType ExpirationDate { get; } = new(8, HL7TypeOpt.Optional);
    public HL7CweType CodedComment { get; } = new(9, HL7TypeOpt.Optional);

    public HL7NteSegment(NotesAndComments value) : base()
    {
        // A null model returns before Value is set, so Value stays null and every field keeps its
        // initial state.
        if (value is null) return;
        Value = value;

        SetIdNte.SetValue(value.SetIdNte);
        SourceOfComment.SetValue(value.SourceOfComment);
        Comment.SetValue(value.Comment);
        CommentType.SetValue(value.CommentType);
        EnteredBy.SetValue(value.EnteredBy);
        EnteredDateTime.SetValue(value.EnteredDateTime);
        EffectiveStartDate.SetValue(value.EffectiveStartDate);
        ExpirationDate.SetValue(value.ExpirationDate);
        CodedComment.SetValue(value.CodedComment);
    }

    public HL7NteSegment(in ReadOnlySpan<byte> message) : base()
    {
        // Parse has to run first, because the initializer below reads the fields after it.
        Parse(message);
        Value = new NotesAndComments()
        {
            SetIdNte = SetIdNte,
            SourceOfComment = SourceOfComment,
            Comment = Comment!.Value,
            CommentType = CommentType,
            EnteredBy = EnteredBy,
            EnteredDateTime = EnteredDateTime,
            EffectiveStartDate = EffectiveStartDate,
            ExpirationDate = ExpirationDate,
            CodedComment = CodedComment
        };
    }


}

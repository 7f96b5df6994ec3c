namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

public class HL7TypeMeta
{
	/// <summary>
	/// Position
	/// </summary>
	public int Seq { get; set; }
	/// <summary>
	/// Maximum length in characters
	/// </summary>
	public Range? Len { get; set; }
	/// <summary>
	/// Conditional maximum length in characters, based upon other field contents.
	/// </summary>
	public HL7TypeCLen? CLen { get; set; }
	/// <summary>
	/// Optionality Expression: (R)equired HL7 ? / (O)ptional HL7 ?
	/// </summary>
	public HL7TypeOpt Opt { get; set; }
	/// <summary>
	/// Both flags are set by the HL7Type constructor. IsNested switches the component separator
	/// from ^ to &amp;.
	/// </summary>
	public bool Repeatable { get; set; }
	public bool IsNested { get; set; }
	/// <summary>
	/// Replaced on each Validate call; an empty array means the last validation passed.
	/// </summary>
	public string[] ValidationErrors { get; set; } = Array.Empty<string>();
}

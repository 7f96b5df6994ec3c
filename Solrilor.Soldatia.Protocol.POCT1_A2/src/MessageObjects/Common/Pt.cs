/*
 * Models the PT patient element for XmlSerializer: id, location, name, gender, birth date, height,
 * weight, and lists of observations and orders, plus a computed date of birth. The birth date is
 * kept as text in PtBirthDate and is parsed only when PatientDOB is read.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeSimpleValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PersonName;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PhysicalQuantity;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using NodaTime;
using NodaTime.Text;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "PT")]
public class Pt
{
    [XmlElement(ElementName = "PT.patient_id"), Required]
    public PtPatientId? PtPatientId { get; init; }

    [XmlElement(ElementName = "PT.location")]
    public PtLocation? PtLocation { get; init; }

    [XmlElement(ElementName = "PT.name")]
    public PtName? PtName { get; init; }

    [XmlElement(ElementName = "PT.gender_cd")]
    public PtGender? PtGender { get; init; }

    [XmlElement(ElementName = "PT.birth_date")]
    public PtBirthDate? PtBirthDate { get; init; }

    [XmlElement(ElementName = "PT.height")]
    public PtHeight? PtHeight { get; init; }

    [XmlElement(ElementName = "PT.weight")]
    public PtWeight? PtWeight { get; init; }

    /// <summary>
    /// Each observation and order is written as a repeated OBS or ORD sibling with no wrapper
    /// element.
    /// </summary>
    [XmlElement(ElementName = "OBS")]
    public List<Obs>? Obs { get; init; }

    [XmlElement(ElementName = "ORD")]
    public List<Ord>? Ord { get; init; }

    /// <summary>
    /// Excluded from the XML. It is recomputed on every read and never stored.
    /// </summary>
    [XmlIgnore]
    public LocalDate? PatientDOB
    {
        get
        {
            // A missing birth date element and an empty value both yield null before any parsing.
            if (string.IsNullOrEmpty(PtBirthDate?.V))
                return null;

            // The whole text must match year-month-day. A value that also carries a time or offset
            // fails.
            var birthDatePattern = LocalDatePattern.CreateWithInvariantCulture("yyyy-MM-dd");
            var result = birthDatePattern.Parse(PtBirthDate?.V);

            // A failed parse returns null rather than throwing, so callers cannot tell a malformed
            // date from a missing one.
            if (result.Success)
                return result.Value;

            return null;
        }
    }
}

[XmlRoot(ElementName = "PT.patient_id")]
public class PtPatientId : St
{
}

[XmlRoot(ElementName = "PT.location")]
public class PtLocation : St
{
}

[XmlRoot(ElementName = "PT.name")]
public class PtName : Pn
{
}

[XmlRoot(ElementName = "PT.gender_cd")]
public class PtGender : Cs
{
}

[XmlRoot(ElementName = "PT.weight")]
public class PtWeight : Pq
{
}

[XmlRoot(ElementName = "PT.height")]
public class PtHeight : Pq
{
}

[XmlRoot(ElementName = "PT.birth_date")]
public class PtBirthDate : Ts
{
}

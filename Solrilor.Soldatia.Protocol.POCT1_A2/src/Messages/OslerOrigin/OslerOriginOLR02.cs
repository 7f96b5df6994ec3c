/*
 * Reuses the R01 fields; only the root element name differs.
 */
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.OslerOrigin;

[XmlRoot(ElementName = "OSLER.ORIGIN.OL_LST.R02")]
public class OslerOriginOLR02 : OslerOriginOLR01
{
}

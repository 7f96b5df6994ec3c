/*
 * An EventAction subtype with no payload, used only as a typed marker.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;

public class PoctSightResetConfig : EventAction;

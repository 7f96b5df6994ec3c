/*
 * Pairs a possibly null comment list with a separately supplied flag for whether to send it.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class UpdateComments {
    public List<string>? Comments { get; }
    public bool NeedUpdate { get; }

    public UpdateComments(List<string>? comments, bool needUpdate) {
        Comments = comments;
        NeedUpdate = needUpdate;
    }
}

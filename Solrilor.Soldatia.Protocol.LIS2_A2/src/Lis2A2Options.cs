/*
 * Holds whether event requests are on; Default and the parameterless constructor leave it off.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2;

public class Lis2A2Options
{
    public static Lis2A2Options Default { get; } = new Lis2A2Options();
    public Lis2A2Options(bool eventRequest = false)
    {
        EventRequest = eventRequest;
    }

    public bool EventRequest { get; }
}

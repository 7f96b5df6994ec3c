// Stand-in for Java.Lang.Object (Mono.Android): the base of every Android object handed to .NET code.
namespace Java.Lang;

public class Object : IDisposable
{
    /// <summary>Releases the Java peer; off the phone there is none.</summary>
    public void Dispose()
    {
    }
}

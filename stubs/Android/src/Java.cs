// Stand-in for Java.Lang.Object (Mono.Android): the base of every Android object handed to .NET code.
namespace Java.Lang;

public class Object : IDisposable
{
    public bool IsDisposed { get; private set; }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) => IsDisposed = true;
}

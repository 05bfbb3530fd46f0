// Stand-in for the Windows Runtime (Windows.winmd), which is not here.
namespace Windows.Foundation.Metadata
{
    public enum ThreadingModel
    {
        Both = 3
    }
}

// Stand-in for the Windows Runtime (Windows.winmd), which is not here.
namespace Windows.Foundation.Metadata
{
    public enum MarshalingType
    {
        Agile = 2
    }
}

// Stand-in for the Windows Runtime (Windows.winmd), which is not here. Web-host attribute; it changes nothing here.
namespace Windows.Foundation.Metadata
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class AllowForWebAttribute : System.Attribute
    {
    }
}

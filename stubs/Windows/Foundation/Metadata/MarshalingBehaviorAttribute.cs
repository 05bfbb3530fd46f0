// Stand-in for the Windows Runtime (Windows.winmd), which is not here. Attribute only; it changes nothing here.
namespace Windows.Foundation.Metadata
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class MarshalingBehaviorAttribute : System.Attribute
    {
        public MarshalingBehaviorAttribute(MarshalingType behavior)
        {
        }
    }
}

// Stand-in for the Windows Runtime (Windows.winmd), which is not here.
namespace Windows.Foundation
{
    public sealed class Deferral
    {
        public void Complete()
        {
        }
    }
}

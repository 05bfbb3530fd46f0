// Stand-in for the Windows Runtime (Windows.winmd), which is not here.
namespace Windows.Foundation
{
    public sealed class Deferral
    {
        private readonly System.Action _completed;

        public Deferral(System.Action completed)
        {
            _completed = completed;
        }

        public void Complete()
        {
            _completed?.Invoke();
        }
    }
}

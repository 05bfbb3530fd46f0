// Stand-in for the Windows Runtime (Windows.winmd), which is not here.
namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

/// <summary>
/// Plain holder for two unmanaged pointers and an integer; it allocates, frees and validates
/// nothing.
/// </summary>
internal class Parameters
{
    public unsafe sbyte* currentJson;
    public unsafe void* data;
    public int fileDescriptor;
}

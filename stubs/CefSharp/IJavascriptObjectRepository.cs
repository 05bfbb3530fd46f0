// Stand-in for CefSharp (CefSharp.Common), which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
namespace CefSharp
{
    /// <summary>
    /// The objects a browser offers to its pages, by name.
    /// </summary>
    public interface IJavascriptObjectRepository
    {
        void Register(string name, object objectToBind, bool isAsync, BindingOptions options);
    }
}

// Stand-in for CefSharp (CefSharp.Common), which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
namespace CefSharp
{
    public interface IRequest
    {
        string Url { get; }
    }
}

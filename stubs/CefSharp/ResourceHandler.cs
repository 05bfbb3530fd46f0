// Stand-in for CefSharp (CefSharp.Common), which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
using System.IO;
using System.Net;

namespace CefSharp
{
    /// <summary>
    /// A response for a scheme request: a stream with its status code.
    /// </summary>
    public class ResourceHandler : IResourceHandler
    {
        public Stream Stream { get; private set; }

        public HttpStatusCode StatusCode { get; private set; }

        public static ResourceHandler FromFilePath(string fileName)
        {
            return new ResourceHandler { Stream = File.OpenRead(fileName), StatusCode = HttpStatusCode.OK };
        }

        public static ResourceHandler ForErrorMessage(string message, HttpStatusCode statusCode)
        {
            return new ResourceHandler { Stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(message)), StatusCode = statusCode };
        }

        public void Dispose()
        {
            Stream?.Dispose();
        }
    }
}

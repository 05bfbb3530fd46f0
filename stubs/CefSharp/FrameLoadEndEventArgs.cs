// Stand-in for CefSharp (CefSharp.Common), which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
using System;

namespace CefSharp
{
    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IFrame frame)
        {
            Frame = frame;
        }

        public IFrame Frame { get; private set; }
    }
}

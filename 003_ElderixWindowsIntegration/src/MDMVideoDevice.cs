/*
 * Wraps one IMFActivate returned by Media Foundation enumeration as an IMDMDevice. The constructor
 * reads the two strings once, and they stay available after the COM object is released.
 */
using System;
using System.Runtime.InteropServices;
using NAudio.CoreAudioApi;

namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// One camera found by Media Foundation, listed beside the audio devices. Name is the
    /// friendly name and ID the symbolic link of the capture device.
    /// </summary>
    internal class MDMVideoDevice : WindowsIntegrationBase, IMDMDevice
    {
        private MDMMediaFoundationImport.IMFActivate _activate;
        private string _name = String.Empty;
        private string _id = String.Empty;

        internal MDMVideoDevice(MDMMediaFoundationImport.IMFActivate activate) : base()
        {
            _activate = activate;
            string value = null;
            int length = 0;
            // If activate is null, the lifted comparison is false, and a failed HRESULT is
            // negative. In either case the field keeps its empty default.
            if (_activate?.GetAllocatedString(MDMMediaFoundationImport.MFAttributesCLSID.MF_DEVSOURCE_ATTRIBUTE_FRIENDLY_NAME, out value, out length) >= 0)
            {
                _name = value ?? String.Empty;
            }
            if (_activate?.GetAllocatedString(MDMMediaFoundationImport.MFAttributesCLSID.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_SYMBOLIC_LINK, out value, out length) >= 0)
            {
                _id = value ?? String.Empty;
            }
        }

        public string Category => "Video";

        public string Class => CMDMDevice.ClassNone;

        /// <summary>
        /// Gives the same direction text as audio capture devices, taken from NAudio's DataFlow
        /// enum.
        /// </summary>
        public string Direction => DataFlow.Capture.ToString();

        public string Name => _name;

        public string ID => _id;

        protected override void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (_activate != null)
                {
                    // Drops the COM reference that came with the enumerated array. Name and ID can
                    // still be read afterward because the strings are cached.
                    Marshal.ReleaseComObject(_activate);
                    _activate = null;
                }
                _disposedValue = true;
            }
        }
    }
}

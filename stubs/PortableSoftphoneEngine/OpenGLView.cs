// Stand-in for the native softphone engine's OpenGL video renderer (the engine is not in the
// repository): a plain Windows Forms control that reports no OpenGL support.
using System.Windows.Forms;

namespace PortableSoftphonePackage
{
    public class OpenGLView : Control
    {
        public enum ESupportedOpenGLSLVersions
        {
            eOpenGLSLVersionNone = -1,
        }

        public void ForceRedraw()
        {
            Refresh();
        }

        public ESupportedOpenGLSLVersions GetSupportedOpenGlslVersion()
        {
            return ESupportedOpenGLSLVersions.eOpenGLSLVersionNone;
        }
    }
}

using NAudio.Dsp;
using NAudio.Wave;
namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// Factory to select the actual wave player rather.<br></br>
    /// UCA Agent C++ selects wave player but not natively supported in Windows SDK.
    /// hence this factory
    /// </summary>
    public static class WavePlayerFactory
    {
        internal static WavePlayerFactory.EWavePlayerTechnology _currentTechnology;
        static WavePlayerFactory()
        {
            // WaveOut is the default until changed.
            _currentTechnology = WavePlayerFactory.EWavePlayerTechnology.eWaveOut;
        }
        public enum EWavePlayerTechnology
        {
            eNone = 0,
            eDirectSound,
            eWaveOut,
            eWasapi
        }
    }
}

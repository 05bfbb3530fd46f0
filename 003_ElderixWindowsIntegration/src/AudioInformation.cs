/*
 * A small value type that carries a playing file's name, its current position and its total time,
 * which players use in seconds. It is passed to observers. TotalTime defaults to 0 and is the only
 * field that can change after construction.
 */
namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// Used by the non-UI application to get audio playback notification
    /// from UCA agent
    /// </summary>
    public struct AudioInformation
    {
        #region Members
        private double _currentTime;
        private string _file;
        private double _totalTime;
        #endregion Members

        public AudioInformation(string file, double currentTime, double totalTime = 0)
        {
            _file = file;
            _currentTime = currentTime;
            _totalTime = totalTime;
        }

        #region Properties
        public double CurrentTime { get { return _currentTime; } }
        public string File { get { return _file;} }
        public double TotalTime { get { return _totalTime; } set { _totalTime = value;} }
        #endregion Properties
    }
}

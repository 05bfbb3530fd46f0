/*
 * A mutable set of settings for one audio request: the command, the file, the device selection,
 * looping or repeat counts, pause and event flags, an observer and a start position. ToString
 * flattens all of it into one dash-separated line for logging.
 */
namespace Elderix.WindowsIntegration
{
    public class AudioWorkerArguments
    {
        #region Members
        public string Command { get; set; }
        public string File { get; set; }
        public uint RequestedDevices { get; set; }
        public bool Loop { get; set; }
        public int Repeats { get; set; }
        public bool ClosePlayer { get; set; }
        public bool TriggerEvent { get; set; }
        public bool EnablePause { get; set; }
        public IMDMObserver<AudioInformation> Observer { get; set; }
        public double Position { get; set; }
        public string DeviceId { get; set; }
        #endregion Members

        /// <summary>
        /// Only the observer's presence is written, as True or False. Null strings concatenate as
        /// empty, so a request with no File or DeviceId still formats.
        /// </summary>
        public override string ToString()
        {
            return "Cmd:" + Command + "-File:" + File + "-ReqDevices:" + RequestedDevices.ToString()
                + "-Loop:" + Loop.ToString() + "-Repeats:" + Repeats.ToString() + "-Close:" + ClosePlayer.ToString()
                + "-TriggerEvent:" + TriggerEvent.ToString() + "-EnablePause:" + EnablePause.ToString()
                + "-Observer:" + (Observer != null).ToString() + "-Position:" + Position.ToString() + "-DeviceId:" + DeviceId;
        }
    }
}

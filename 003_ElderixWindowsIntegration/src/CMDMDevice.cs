/*
 * A plain record that describes an audio device through settable category, class, direction, name
 * and ID strings. It also declares three string constants that nothing in this class uses.
 */
namespace Elderix.WindowsIntegration

{
    public class CMDMDevice : IMDMDevice
    {
        #region Constants
        public const string ClassNone = "None";
        public const string ClassDefault = "Default";
        public const string ClassCommunication = "Communication";
        #endregion Constants
        #region Members
        public string Category { get; set; }
        public string Class { get; set; }
        public string Direction { get; set; }
        public string Name { get; set; }
        public string ID { get; set; }
        #endregion Members

    }
}

/*
 * Lists what a page may call on its host: logging and restart, email, an away timer, stored text,
 * plug-in view placement, named windows, downloads, playback of one audio file, launching an app
 * or URL, and main-window size and modes. Only the signatures are here.
 */
using System;

namespace ucamobile
{
    /// <summary>
    /// What a page of the program can ask of its host, bound to each page as tmts (JsWrapper).
    /// </summary>
    interface IJSMethods
    {
        void log(string message);
        void forceRestart();
        bool checkIfEmailClientInstalled();
        int sendEmail(string address, string subject, string body, string filename, string attachmentName);
        void startAwayTimer(int timeoutLength);
        void stopAwayTimer();
        void updateAwayTimer(int timeoutLength);
        String loadText(String setting);
        void saveText(String setting, String data);
        /// <summary>
        /// Places a plug-in's view by position, size and z-order; the meaning of action is left to
        /// the implementer.
        /// </summary>
        void pluginUiControl(int action, String pluginName, String uiName, double left, double top, double width, double height, Int32 zIndex);
        String getPlatformData();
        /// <summary>
        /// closeWindow, sendWindow, showWindow and setToTopMost also take a window name.
        /// </summary>
        void openWindow(String name, String title, String address, double width, double height, double left, double top, bool floating, bool persist, bool browserBasedLoginFlag);
        void closeWindow(String name, bool force);
        void sendWindow(String name, String message);
        void showMainWindow(bool bringToFront, bool force);
        void showWindow(String name, bool bringToFront, bool force);
        String downloadFile(String url, String extension, bool allowCached, String filename, bool encrypt, bool showSaveDialog);
        void removeDownload(String filename, bool filenameIsUrl, String extension);
        /// <summary>
        /// The audio calls take no handle, so they act on the file last loaded here.
        /// </summary>
        void loadAudioFile(String filename, bool encrypted);
        void unloadAudioFile();
        void playAudioFile();
        void stopAudioFile();
        void pauseAudioFile();
        void setAudioFilePosition(double seconds);
        void notifyMain(String message);
        /// <summary>
        /// The default false applies only when the call is made through this interface type, since
        /// C# takes optional values from the static type.
        /// </summary>
        void externalAppOrUrl(String webURL, String appURL, String UriScheme, bool isWebLaunchRequired, String processName, bool browserBasedLoginFlag = false);
        void setTelephonyMode(bool telephonymode);
        void setMinMainWindowSize(int width, int height);
        void resizeMainWindow(double x, double y, double width, double height);
        void setToTopMost(String windowName, bool blTopMost);
        void setShowMiCollabOption(Boolean isEnable);
    }
}

namespace PortableSoftphonePackage
{
    /// <summary>
    /// Video callbacks of the engine: it asks for the views it renders into and reports
    /// resolution and state changes.
    /// </summary>
    public interface IPspCallback
    {
        enum EVideoStates
        {
            NoVideo,
            VideoOn,
            VideoStillImage,
        }

        OpenGLView GetVideoViewForIncomingChannel(ushort channel);

        OpenGLView GetVideoViewForOwnPicture();

        void ResolutionChangedForChannel(ushort channel, int width, int height);

        void ResolutionChangedForSelfView(int width, int height);

        void VideoStateChangedForChannel(ushort channel, EVideoStates state);
    }
}

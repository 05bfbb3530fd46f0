/*
 * Connects the softphone engine to the script UI and shows the engine's two video streams. Calls
 * from the UI side, such as start, stop, sendMessage and getView, run on the WPF dispatcher.
 * Engine callbacks are forwarded to script through the shared Wrapper as JSON envelopes
 * {"type":"psp","code":N,"msg":...}, with code 1 for start, 2 for stop, 3 for engine messages and
 * 4 for video state. getView creates an OpenGL view for incoming video and one for the self view,
 * each in a borderless window owned by the main window, plus a zero-size Canvas that the host
 * places in its layout. RescaleVideo fits both windows over that Canvas's screen area when its
 * size or visibility, the main window or a reported resolution changes. processAppExit sends a
 * finalize request and waits on a shared event, which OnMessageReceived sets when the engine
 * confirms, and then shuts the engine down.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Windows.Media;

using Newtonsoft.Json.Linq;
using PortableSoftphonePackage;
using PortableSoftphone.NET_TestApp.PSP;
using Label = System.Windows.Controls.Label;

namespace ucamobile
{
    class PspPlugin : IPspCallback, IPspMsgCallback, IUIPlugin
    {


        /// <summary>
        /// Static, so each new instance replaces the Wrapper used by the static onMessageReceived
        /// overloads. Instance, by contrast, keeps the first object created.
        /// </summary>
        private static Wrapper mCallback;
        /// <summary>
        /// Stored by start and used when the engine reports a configuration success with index 0.
        /// </summary>
        private int logLevel;
        /// <summary>
        /// Set by processAppExit and never cleared. While set, a finalize confirmation releases the
        /// waiting shutdown, and video state changes are ignored.
        /// </summary>
        private bool isShuttingDown = false;
        /// <summary>
        /// Handed to the engine through the GetVideoView methods. Null outside a
        /// getView/destroyView cycle.
        /// </summary>
        private OpenGLView inbound;
        private OpenGLView outbound;
        private WindowsFormsHost inboundCtx;
        private WindowsFormsHost outboundCtx;
        private Window inboundWin;   // Separate window for incoming video
        private Window outboundWin;  // Separate window for selfie video

        // SWP flags for Win32 interop
        private const uint SWP_NOMOVE     = 0x0002;
        /// <summary>
        /// Together these flags keep the window's position, size and activation, so SetWindowPos
        /// changes only the Z order.
        /// </summary>
        private const uint SWP_NOSIZE     = 0x0001;
        private const uint SWP_NOACTIVATE = 0x0010;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter,
            int x, int y, int cx, int cy, uint uFlags);

        // Singleton
        private static readonly AutoResetEvent sPspShutdownSyncAutoEvent = new AutoResetEvent(false);
        private static PspPlugin _instance = null;

        //video and selfie sizes for rescaling
        private int selfieHeight;
        /// <summary>
        /// Last reported sizes in pixels. Zero means no stream and makes RescaleVideo give that
        /// window zero size.
        /// </summary>
        private int selfieWidth;
        private int receivedHeight;
        private int receivedWidth;

        // Transparent placeholder in the React tree, kept for callers that expect an FrameworkElement
        private Canvas pluginCtx;

        public PspPlugin(Wrapper wrapper){
            mCallback = wrapper;
            if (_instance == null)
            {
                _instance = this;
            }
        }

        public static PspPlugin Instance
        {
            get
            {
                return _instance;
            }
        }

        public void start(int iLogLevel)
        {
            // On the UI thread: initialises the engine, registers this object for both callback
            // interfaces, then tells script with code 1.
            ExecuteSyncOnUiThread(() =>
            {
                Logger.d("PSPPluginCS", "start(" + isShuttingDown + ")");

                PortableSoftPhone.Instance.Initialize();
                PortableSoftPhone.Instance.SetCallback(this);
                PortableSoftPhone.Instance.SetMsgCallback(this);
                onMessageReceived(1, "null");
                logLevel = iLogLevel;           
            });
            
        }

        public void processAppExit()
        {
            Logger.d("PSPPluginCS", "processAppExit()");

            // Set before the request is dispatched, so a confirmation that arrives while it is in
            // flight is not ignored.
            isShuttingDown = true;

            ExecuteSyncOnUiThread(() =>
            {
                // Send shutdown message to PSP to release resources nicely
                var msgObj = new JObject(
                    new JProperty("messageId", MessageIds.MessageIdTopDown.eMessageIdPmesFinalizeSipStack),
                    new JProperty("properties",
                        new JObject(
                            new JProperty(MessageIds.PropertyId.ePropertyBoolean.ToString("D"), "false"))));

                // Send Async
                PortableSoftPhone.Instance.SendDataToWriterPipe(msgObj.ToString());

                // Wait for eMessageIdEvMesSipStackFinalized message to be received or timeout (OnJsonMessageReceived())
                Logger.d("PSPPluginCS", "processAppExit() - waiting for eMessageIdEvMesSipStackFinalized message...");
                // The wait ends early only if OnMessageReceived, running on another thread, sees
                // the confirmation. Otherwise it times out after 4000 ms and shutdown continues
                // anyway. The UI thread is blocked meanwhile.
                bool signaled = sPspShutdownSyncAutoEvent.WaitOne(4000); // Timeout - in ms
                Logger.d("PSPPluginCS", $"processAppExit() - waiting finished, timeout?: {!signaled}");

                execStop();

            });
        }

        private void execStop()
        {
            Logger.d("PSPPluginCS", "stop(" + isShuttingDown + ")");
            PortableSoftPhone.Instance.Shutdown();

            Logger.d("PSPPluginCS", "stop() PSP is shut down");

            // Sends {"type":"psp", "code":2, "msg":null} once Shutdown has returned.
            onMessageReceived(2, "null");
        }

        public void stop()
        {
            ExecuteSyncOnUiThread(() => {
                execStop();
            });


        }

        public void sendMessage(string message)
        {
            ExecuteSyncOnUiThread(() =>
            {
                // Passed to the engine unchanged, so the caller must supply text the engine can
                // parse.
                PortableSoftPhone.Instance.SendDataToWriterPipe(message);
            });
        }

        public static void onMessageReceived(String message)
        {
            // The payload is spliced into the script as code, not as a quoted string, so it must
            // be a valid JavaScript expression such as a JSON object. Errors thrown by the page
            // callback are caught there and passed to tmts.log.
            mCallback.runJS("try {PSP_PLUGIN.callback(" + message + ");} catch(e) {tmts.log(e);}");
        }

        public static void onMessageReceived(int code, String message)
        {
            // Example: code 4 with msg {"channel":0, "state":2} gives {"type":"psp", "code":4,
            // "msg":{"channel":0, "state":2}}. A null msg leaves the field out, while the text
            // "null" sends an explicit null.
            string buffer = "{\"type\":\"psp\", \"code\":" + code;

            if (message != null)
            {
                buffer += ", \"msg\":" + message;
            }
            buffer += "}";

            onMessageReceived(buffer);
        }

        public void OnMessageReceived(string message)
        {
            // Every engine message reaches script as code 3 before it is inspected, so parse
            // failures below never block forwarding.
            onMessageReceived(3, message);
            try
            {
                JObject jo = JObject.Parse(message);

                // A missing or non-numeric messageId, or properties that are not an object, throw
                // here. The catch at the end swallows the error.
                MessageIds.MessageIdBottomUp eMessageIdBottomUp = (MessageIds.MessageIdBottomUp)(int)jo["messageId"];
                JObject properties = (JObject)jo["properties"];

                switch (eMessageIdBottomUp)
                {
                    case MessageIds.MessageIdBottomUp.eMessageIdEvMesSipStackFinalized:
                        Logger.d("PSPPluginCS", "OnMessageReceived " + MessageIds.MessageIdBottomUp.eMessageIdEvMesSipStackFinalized.ToString());
                        // Signalled only during shutdown. An AutoResetEvent stays set until a wait
                        // consumes it, so a confirmation at any other time would let a later
                        // processAppExit skip its wait.
                        if (isShuttingDown)
                        {
                            Logger.d("PSPPluginCS", $"PSP notified SipStackFinalized, signaling to continue PSP shutdown");
                            sPspShutdownSyncAutoEvent.Set();
                        }
                        break;

                    case MessageIds.MessageIdBottomUp.eMessageIdEvConfigSuccess:
                        {
                            int jsonIndex = -1;
                            if (properties != null)
                                jsonIndex = (int) properties[0.ToString()];
                            if (jsonIndex == 0)
                            {
                                Logger.initialisePspLogHandler(this.logLevel);
                            }
                            break;
                        }

                    default:
                        // nothing to do here...
                        break;

                }
            }
            catch (Exception)
            {
                // nothing to do here
                return;
            }
        }

        /// <summary>
        /// The channel number is ignored, so every incoming channel draws into the same view.
        /// </summary>
        public OpenGLView GetVideoViewForIncomingChannel(ushort ushort1)
        {
            return inbound;
        }

        public OpenGLView GetVideoViewForOwnPicture()
        {
            return outbound;
        }

        public void ResolutionChangedForChannel(ushort ushort1, int int1, int int2)
        {
            // The engine passes width first and height second. Each change refits the windows at
            // once.
            receivedHeight = int2;
            receivedWidth = int1;
            RescaleVideo();
        }

        public void ResolutionChangedForSelfView(int int1, int int2)
        {
            selfieHeight = int2;
            selfieWidth = int1;
            RescaleVideo();
        }

        public void VideoStateChangedForChannel(ushort ushort1, IPspCallback.EVideoStates iPspCallbackEVideoStates1)
        {
            if (isShuttingDown)
            {
                return;
            }

            // The channel is always reported to script as 0, whatever channel the engine passed.
            onMessageReceived(4,
                "{\"channel\":0, \"state\":" + (int)iPspCallbackEVideoStates1 + "}");
            switch (iPspCallbackEVideoStates1)
            {
                case IPspCallback.EVideoStates.NoVideo:
                case IPspCallback.EVideoStates.VideoOn:
                case IPspCallback.EVideoStates.VideoStillImage:
                    ExecuteSyncOnUiThread(() =>
                    {
                        if (outbound != null)
                        {
                            outbound.Refresh();
                        }
                    });
                    // For these three states the self-view size is reset to zero. That hides the
                    // selfie window in RescaleVideo until ResolutionChangedForSelfView reports a
                    // size again.
                    selfieWidth = 0;
                    selfieHeight = 0;
                    break;
            }
            RescaleVideo();
        }

        public void ExecuteSyncOnUiThread(Action runner)
        {
            var dispatcher = System.Windows.Application.Current.Dispatcher;
            // On the dispatcher thread the action runs inline. From any other thread, Invoke
            // blocks until the action has run on the UI thread, and an exception it throws
            // surfaces in the caller.
            if (dispatcher.CheckAccess())
            {
                runner();
            }
            else
            {
                dispatcher.Invoke(() =>
                {
                    runner();
                });
            }
        }

        /// <summary>
        /// Builds the code-3 envelope by hand around the raw properties text. Empty properties are
        /// sent as null.
        /// </summary>
        public void OnJsonMessageReceived(int messageId, string properties, IPspMsgCallback.EDataType dataType)
        {
            // -100 in the log marks null or empty properties.
            Logger.d("PSPPluginCS", $"OnJsonMessageReceived:msgId:{messageId}, " +
                $"properties:{(!string.IsNullOrEmpty(properties) ? properties.Length : -100)}, " +
                $"dataType:{dataType.ToString()}");

            string bodyString = string.Empty;

            if (!string.IsNullOrEmpty(properties))
            {
                bodyString = $"{properties}";
            }

            // Example: messageId 7 with properties {"a":1} gives
            // {"type":"psp","code":3,"msg":{"messageId":7,"properties":{"a":1}}}. The properties
            // text is inserted as it is, so it must itself be valid JSON.
            var obj = "{\"type\":\"psp\",\"code\":3,\"msg\":{\"messageId\":" + messageId +
                          ",\"properties\":" + (bodyString.Length == 0 ? "null" : bodyString) + "}}";

            onMessageReceived(obj);
            Logger.i("PSPPluginCS", $"OnJsonMessageReceived-Exit:length:{bodyString.Length}");
        }

        // Reassert correct z-order: incoming window directly above outbound window.
        private void EnforceZOrder()
        {
            if (inboundWin == null || outboundWin == null) return;
            // WindowInteropHelper gives a zero handle until a window has been shown, so nothing
            // happens before getView has shown both windows.
            IntPtr inboundHwnd  = new WindowInteropHelper(inboundWin).Handle;
            IntPtr outboundHwnd = new WindowInteropHelper(outboundWin).Handle;
            if (inboundHwnd == IntPtr.Zero || outboundHwnd == IntPtr.Zero) return;
            // With the selfie window as hWndInsertAfter, SetWindowPos places the incoming window
            // directly behind it. The selfie, drawn at the panel's bottom-right over the incoming
            // video, therefore stays on top.
            SetWindowPos(inboundHwnd, outboundHwnd, 0, 0, 0, 0,
                         SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE);
        }

        private Window CreateVideoWindow(UIElement content, Window owner)
        {
            // Borderless, non-activating and black, and owned by the main window, so it stays
            // above its owner and is minimised and closed with it. It starts at zero size until
            // RescaleVideo positions it.
            var win = new Window
            {
                WindowStyle     = WindowStyle.None,
                ResizeMode      = ResizeMode.NoResize,
                ShowInTaskbar   = false,
                ShowActivated   = false,
                AllowsTransparency = false,
                Focusable       = false,
                Background      = Brushes.Black,
                Owner           = owner,
                Content         = content,
                Width           = 0,
                Height          = 0,
                Left            = 0,
                Top             = 0
            };
            // When this window activates (e.g. on hover even with ShowActivated=false on some
            // drivers) immediately reassert z-order so it never floats above metapanel/customer screen.
            win.Activated += (s, e) =>
            {
                owner.Activate();
                EnforceZOrder();
            };
            return win;
        }

        public FrameworkElement getView(String uiName)
        {
            // Runs on the UI thread. A view from an earlier call is torn down first, so only one
            // set of windows and handlers exists at a time.
            ExecuteSyncOnUiThread(() => 
            {
                if (pluginCtx != null)
                {
                    // clean up old instance
                    destroyView();
                }

                // Clear any channels that are supposed to be showing due to a crash or hang up
                receivedWidth  = 0;
                // Both windows stay at zero size until the engine reports new resolutions.
                receivedHeight = 0;
                selfieWidth    = 0;
                selfieHeight   = 0;

                // Create incoming-video WindowsFormsHost + OpenGLView
                inboundCtx = new WindowsFormsHost();
                inboundCtx.Background = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                inbound = new OpenGLView();
                inboundCtx.Child = inbound;
                inboundCtx.BeginInit();
                inboundCtx.EndInit();

                // Wrap in a borderless top-level window that follows the main window
                inboundWin = CreateVideoWindow(inboundCtx, MainWindow.Instance);
                // Show creates the native window, whose handle EnforceZOrder needs. The window is
                // hidden straight away and shown only once the placeholder becomes visible.
                inboundWin.Show();
                inboundWin.Visibility = System.Windows.Visibility.Hidden;

                // Create outbound (selfie) WindowsFormsHost + OpenGLView
                outboundCtx = new WindowsFormsHost();
                outboundCtx.Background = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                outbound = new OpenGLView();
                outboundCtx.Child = outbound;
                outboundCtx.BeginInit();
                outboundCtx.EndInit();

                outboundWin = CreateVideoWindow(outboundCtx, MainWindow.Instance);
                outboundWin.Show();
                outboundWin.Visibility = System.Windows.Visibility.Hidden;

                // Transparent placeholder placed in the React video area
                pluginCtx = new Canvas();
                // RescaleVideo reads these explicit Width and Height values, not the laid-out
                // size. The windows stay unsized until the host sets both to positive values.
                pluginCtx.Width  = 0;
                pluginCtx.Height = 0;

                // Follow the React panel's position/size
                pluginCtx.SizeChanged += OnPluginCtxSizeChanged;
                pluginCtx.IsVisibleChanged += OnPluginCtxVisibilityChanged;

                pluginCtx.Visibility = System.Windows.Visibility.Visible;

                // Keep the video windows aligned with the main window
                _mainWindowLocationChanged = (s, e) => RescaleVideo();
                _mainWindowStateChanged    = (s, e) => RescaleVideo();
                // The delegates are kept in fields so that destroyView can detach exactly these
                // handlers.
                MainWindow.Instance.LocationChanged += _mainWindowLocationChanged;
                MainWindow.Instance.StateChanged    += _mainWindowStateChanged;
            });

            // Read after the synchronous dispatcher call, so the caller receives the Canvas
            // created by this call.
            return pluginCtx;
        }

        private void OnPluginCtxSizeChanged(object sender, SizeChangedEventArgs e)
        {
            RescaleVideo();
        }

        private void OnPluginCtxVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // IsVisible here is the inherited visibility that raised the event, so hidden parents
            // also hide the video windows.
            bool visible = pluginCtx != null && pluginCtx.IsVisible;
            if (inboundWin  != null) inboundWin.Visibility  = visible ? Visibility.Visible : Visibility.Hidden;
            if (outboundWin != null) outboundWin.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Closes WPF windows directly, so it must run on the UI thread. getView calls it from
        /// inside its dispatcher action.
        /// </summary>
        public void destroyView()
        {
            // Unhook main window events first
            if (_mainWindowLocationChanged != null)
            {
                MainWindow.Instance.LocationChanged -= _mainWindowLocationChanged;
                MainWindow.Instance.StateChanged    -= _mainWindowStateChanged;
                _mainWindowLocationChanged = null;
                _mainWindowStateChanged    = null;
            }

            if (inboundWin != null)
            {
                inboundWin.Close();
                inboundWin = null;
                inboundCtx.Dispose();
                inboundCtx = null;
                // With the view references dropped, the engine's GetVideoView calls return null
                // until the next getView.
                inbound = null;
            }

            if (outboundWin != null)
            {
                outboundWin.Close();
                outboundWin = null;
                outboundCtx.Dispose();
                outboundCtx = null;
                outbound = null;
            }

            if (pluginCtx != null)
            {
                pluginCtx.SizeChanged         -= OnPluginCtxSizeChanged;
                pluginCtx.IsVisibleChanged    -= OnPluginCtxVisibilityChanged;
                pluginCtx.Children.Clear();
                pluginCtx = null;
            }

            // Cancels any pending delayed refit, so it cannot run after the views are gone.
            StopResizeTimeout();
        }

        /// <summary>
        /// Delay before a refit. Its Elapsed handler runs on a thread-pool thread, and RescaleVideo
        /// moves the work to the UI thread.
        /// </summary>
        System.Timers.Timer _ResizeTimeout;

        private void StartResizeTimeout(int timer)
        {
            StopResizeTimeout();

            _ResizeTimeout = new System.Timers.Timer(timer);
            // The timer repeats by default, but RescaleVideo first stops and disposes it, so the
            // handler runs once in effect.
            _ResizeTimeout.Elapsed += (s, e) => { RescaleVideo(); };
            _ResizeTimeout.Start();
        }
        private void StopResizeTimeout()
        {
            if (_ResizeTimeout != null)
            {
                _ResizeTimeout.Stop();
                _ResizeTimeout.Dispose();
                _ResizeTimeout = null;
            }
        }

        private void ResizeVideo()
        {
            ExecuteSyncOnUiThread(() =>
            {
                Logger.d("pspPlugin_PluginUI", "ResizeVideo << hiding video windows");

                if (inboundWin  != null) inboundWin.Visibility  = System.Windows.Visibility.Hidden;
                if (outboundWin != null) outboundWin.Visibility = System.Windows.Visibility.Hidden;
            });

            // The windows are hidden first and refitted 250 ms later. Each call restarts the
            // timer, which keeps postponing the refit while calls keep arriving.
            StartResizeTimeout(250);
        }

        // Position and size both video windows based on pluginCtx bounds in screen coordinates.
        private void RescaleVideo()
        {
            // A pending delayed refit is cancelled because this call does the work now.
            StopResizeTimeout();

            ExecuteSyncOnUiThread(() =>
            {
                if (pluginCtx == null) return;

                double panelWidth  = pluginCtx.Width;
                double panelHeight = pluginCtx.Height;

                // A zero, negative or unset (NaN) size means the host has not sized the
                // placeholder yet, so the windows keep their previous bounds.
                if (double.IsNaN(panelWidth) || panelWidth <= 0 ||
                    double.IsNaN(panelHeight) || panelHeight <= 0)
                {
                    Logger.d("pspPlugin_PluginUI", "RescaleVideo << pluginCtx has no size yet, skipping");
                    return;
                }

                // Get panel screen position (pluginCtx is inside the same DPI-aware WPF window)
                double dpi = GetDpiScale();
                Point panelScreenOrigin = pluginCtx.PointToScreen(new Point(0, 0));
                // PointToScreen returns device pixels, while Window.Left and Top are
                // device-independent units, so the point is divided by the scale. Example: at a
                // scale of 1.5, an origin of 300,150 pixels becomes 200,100.
                double screenX = panelScreenOrigin.X / dpi;
                double screenY = panelScreenOrigin.Y / dpi;

                // ---- Calculate logical sizes (aspect-ratio constrained) ----

                // Selfie sizing: max 40 % of each dimension, preserving aspect ratio
                double maxSelfieH = panelHeight * 0.40;
                double maxSelfieW = panelWidth  * 0.40;
                // Aspect is height over width. Example: a 640x480 self view in an 800x600 panel
                // gives limits of 320 wide and 240 high with aspect 0.75. Since the height limit
                // is not larger, the width becomes 240 / 0.75 = 320, so the selfie is 320x240.
                double selfieAspect = selfieWidth == 0 ? 1.0 : (double)selfieHeight / selfieWidth;

                if (selfieWidth == 0) { maxSelfieH = 0; maxSelfieW = 0; }
                else if (maxSelfieH > maxSelfieW) { maxSelfieH = maxSelfieW * selfieAspect; }
                else                              { maxSelfieW = maxSelfieH / selfieAspect; }

                // Incoming video sizing: fit within panel preserving aspect ratio
                double showHeight = panelHeight;
                double showWidth  = panelWidth;
                // Example: 1280x720 incoming video in the same 800x600 panel gives aspect 0.5625.
                // Since 800 * 0.5625 = 450 is below 600, the video is 800x450, and centring places
                // it 75 units below the panel's top.
                double remoteAspect = receivedWidth == 0 ? 1.0 : (double)receivedHeight / receivedWidth;

                if (receivedWidth == 0) { showHeight = 0; showWidth = 0; }
                else if (showWidth * remoteAspect < panelHeight || showHeight / remoteAspect > panelWidth)
                {
                    showHeight = showWidth * remoteAspect; // width is the limiting dimension
                }
                else
                {
                    showWidth = showHeight / remoteAspect; // height is the limiting dimension
                }

                Logger.d("pspPlugin_PluginUI", "RescaleVideo << inbound video W: " + showWidth + " H: " + showHeight +
                                                ", outbound video W: " + maxSelfieW + " H: " + maxSelfieH);

                // ---- Position incoming-video window (centered in panel, no mirroring) ----
                if (inboundWin != null)
                {
                    double inX = screenX + (panelWidth  - showWidth)  / 2.0;
                    double inY = screenY + (panelHeight - showHeight) / 2.0;
                    inboundWin.Left   = inX;
                    inboundWin.Top    = inY;
                    inboundWin.Width  = showWidth;
                    inboundWin.Height = showHeight;
                }

                // ---- Position outbound (selfie) window (bottom-right of panel) ----
                if (outboundWin != null)
                {
                    // A zero selfie size hides the window; a non-zero size shows it again while the
                    // canvas is visible.
                    if (maxSelfieW > 0 && maxSelfieH > 0)
                    {
                        // Aligns the selfie window with the panel's bottom-right corner.
                        double outX = screenX + panelWidth  - maxSelfieW;
                        double outY = screenY + panelHeight - maxSelfieH;
                        outboundWin.Left   = outX;
                        outboundWin.Top    = outY;
                        outboundWin.Width  = maxSelfieW;
                        outboundWin.Height = maxSelfieH;
                        // The selfie window is shown again only while the placeholder is visible.
                        // The incoming window's visibility is left to the visibility handler.
                        if (pluginCtx.IsVisible) outboundWin.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        outboundWin.Visibility = System.Windows.Visibility.Hidden;
                    }
                }

                // The Z order is applied again after every refit.
                EnforceZOrder();

                // Force redraws so the VideoChannel paints immediately
                if (inbound != null && outbound != null)
                {
                    // Both views are redrawn only when both exist.
                    inbound.ForceRedraw();
                    outbound.ForceRedraw();
                }
            });
        }

        // Check to see if video will be working on this PC
        public bool checkVideo()
        {
            // Only a positive result counts as support.
            OpenGLView.ESupportedOpenGLSLVersions version = OpenGLView.ESupportedOpenGLSLVersions.eOpenGLSLVersionNone;

            ExecuteSyncOnUiThread(() =>
            {
                Logger.i("pspPlugin_PluginUI", "checkVideo ");

                // Uses the outbound fields for a temporary 1x1 view in the main window's plugin
                // container. It must not run while getView's views exist, because it replaces
                // these fields and then sets them to null.
                outboundCtx = new WindowsFormsHost();
                outbound = new OpenGLView();
                outboundCtx.Child = outbound;
                outboundCtx.BeginInit();
                outboundCtx.EndInit();
                MainWindow.Instance.pluginContainer.Children.Add(outboundCtx);
                outboundCtx.Height = 1;
                outboundCtx.Width = 1;

                // try this a few times and it may work...
                int tryCount = 0;
                // The prefix increment allows at most three queries, repeated only while the
                // result converts to a negative number.
                while ((int)version < 0 && ++tryCount < 4)
                {
                    version = outbound.GetSupportedOpenGlslVersion();
                }

                Logger.i("pspPlugin_PluginUI", "checkVideo-version found v:" + version + " after " + tryCount);

                MainWindow.Instance.pluginContainer.Children.Remove(outboundCtx);
                outboundCtx.Dispose();
                outboundCtx = null;
                outbound = null;
                
            });
            Logger.i("pspPlugin_PluginUI", "checkVideo-exit(" + ((int)version > 0) + ")");
            // Read after the synchronous dispatcher call, so the version found on the UI thread is
            // already stored here.
            return (int)version > 0;
        }

        // Returns the WPF DPI scale factor for the main window
        private static double GetDpiScale()
        {
            // Falls back to 1.0 while the main window has no HwndSource or composition target. M11
            // is the horizontal device scale, for example 1.5 at 144 DPI.
            HwndSource hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(MainWindow.Instance).Handle);
            if (hwndSource?.CompositionTarget == null) return 1.0;
            return hwndSource.CompositionTarget.TransformToDevice.M11;
        }

        // Track resize/reposition events on the main window
        private EventHandler _mainWindowLocationChanged;
        /// <summary>
        /// Both are non-null only between getView and destroyView. destroyView checks the first to
        /// know that both are attached.
        /// </summary>
        private EventHandler _mainWindowStateChanged;
    }
}

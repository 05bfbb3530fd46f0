using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Uc;
using PortableSoftphone.NET_TestApp.PSP;
using Elderix.Communicator.OfficeIntegration;
using Elderix.WindowsIntegration;
using ucamobile;

namespace Elderix.Communicator.OfficeIntegration
{
    //The ClassInterfaceAttribute is used to specify the type of representation of the Class Interface (_object) (late-・or early-binding).
    //The Class Interface can be generated automatically by the CLR or the users can design their own interfaces(with methods and properties to be exposed)
    //and it can be directly implemented by users' implementation code.
    [ClassInterface(ClassInterfaceType.None)]
    //Note: 
    //Methods and properties defined in ClassInterfaces 
    //and interfaces that the Class implements(That is, OfficeIntegration Class implements IUCOfficeIntegration interface.)
    //could receive events if all the requirements are met.
    //*	The component's events interface must implement the IDispatch interface 
    //(An interface that supports late binding and has all its members declared as type VARIANT).
    //Otherwise, it can only support early binding event sinks.
    //Event handler types are prefixed with _.
    //Ex: _IUCOfficeIntegrationEvents_OnShuttingDownEventHandler is the event handler type defined for OnShuttingDown event.

    [ComSourceInterfaces(typeof(UCOfficeIntegration), typeof(_IUCOfficeIntegrationEvents))]

    [Guid("5936BC58-E681-4799-96C3-C006CDF31740")]
    [ComVisible(true)]
    public class OfficeIntegration : UCOfficeIntegration, IUCOfficeIntegration, _IUCOfficeIntegrationEvents_Event
    {
        /// <summary>
        /// Maps interface ids to names; filled in the constructor and not read by the code shown.
        /// </summary>
        Dictionary<System.Guid, string> SupportedInterfaces;
        internal ucamobile.Wrapper JsWrapper { get; set; }

        //Private constructor
        //Necessary to create the class instance within the class
        private OfficeIntegration()
        {
          SupportedInterfaces = new Dictionary<Guid, string>();
          SupportedInterfaces.Add(new Guid("00020400-0000-0000-C000-000000000046"),"IDispatch");
          SupportedInterfaces.Add(new Guid("6A222195-F65E-467F-8F77-EB180BD85288"), "IUCOfficeIntegration");
          SupportedInterfaces.Add(new Guid("B196B284-BAB4-101A-B69C-00AA00341D07"), "IConnectionPointContainer");
          SupportedInterfaces.Add(new Guid("D50C3186-0F89-48F8-B204-3604629DEE10"), "IMessenger");
          SupportedInterfaces.Add(new Guid("DA0635E8-09AF-480C-88B2-AA9FA1D9DB27"), "IMessengerAdvanced");
          SupportedInterfaces.Add(new Guid("53A5023D-6872-454A-9A4F-827F18CFBE02"), "IMessengerContactResolution");
        }

        //Create an instance within the class
        //Will be instantiated when first accessed
        static OfficeIntegration classinstance;

        /// <summary>
        /// Lazily created singleton without locking; two threads reaching it together first could
        /// each build an instance.
        /// </summary>
        public static OfficeIntegration Instance
        {
            get
            {
                // ClassFactory returns this same object for every activation.
                if (classinstance == null)
                {
                    classinstance = new OfficeIntegration();
                }
                return classinstance;
            }
        }

        //IUCOfficeIntegration Members
        /// <summary>
        /// The implemented method below is mandatory and has to be present in a UC Connector
        /// This method handles the UC Client Authentication 
        /// </summary>
        /// <param name="pversion">String containing the UC Client Version</param>
        /// <returns>String containing authentication info </returns>
        public string GetAuthenticationInfo(string pversion)
        {
            //present in all UC Connectors (on this level) - clik to call actions for different versions
            if (pversion == "15.0.0.0")
            {
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "OfficeIntegration: GetAuthenticationInfo for version returns OK! " + pversion);
                return "<authenticationinfo>";
            }
            else
            {
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eNotice, "OfficeIntegration", "OfficeIntegration: GetAuthenticationInfo for version returns null! " + pversion);                
                return null;
            }
        }

        /// <summary>
        /// The implemented method below is mandatory and has to be present in a UC Connector
        /// </summary>
        /// <param name="pVersion">String containing X.Y.Z.0 - X: 2007(R2) =12, 2010=14, 2013=15, Y: additional qualifiers,
        /// Z : QFE update version</param>
        /// <param name="pInterface">The interface being requested by the UC Client
        /// depending on the connector features implemented</param>
        /// <returns>An interface object or null - only interfaces implemented should be returned based on the connector features</returns>
        public object GetInterface(string pVersion, OIInterface pInterface)
        {
            // Each call returns a new object; interfaces other than ILyncClient and IAutomation
            // get null.
            switch (pInterface)
            {
                case OIInterface.oiInterfaceILyncClient:
                    {
                        ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "OfficeIntegration: GetInterface returns UCLyncClient for " + pInterface.ToString());
                        return new UCLyncClient();
                    }
                case OIInterface.oiInterfaceIAutomation:
                    {
                        ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "OfficeIntegration: GetInterface returns UCAutomation for " + pInterface.ToString());
                        return new UCAutomation();
                    }
                default:
                    {
                        ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eNotice, "OfficeIntegration", "OfficeIntegration: GetInterface returns null for " + pInterface.ToString());
                        return null;
                    }
            }
        }

        /// <summary>
        /// The implemented method below is mandatory and has to be present in a UC Connector
        /// </summary>
        /// <param name="pversion">String containing X.Y.Z.0 - X: 2007(R2) =12, 2010=14, 2013=15, Y: additional qualifiers,
        /// Z : QFE update version</param>
        /// <returns>OI_Feature - indicating the feature set supported by the connector</returns>
        public OIFeature GetSupportedFeatures(string pversion)
        {
            ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eNotice, "OfficeIntegration", "OfficeIntegration: GetSupportedFeatures for version returns 255! - " + pversion);
            // 255 sets every bit in the low byte, claiming all feature flags that fit in it.
            return (OIFeature)255;    //Get all supported features (255)
        }

        /// <summary>
        /// This is an event that can be handled
        /// Similiar to above methods, events are optional
        /// </summary>
        public event _IUCOfficeIntegrationEvents_OnShuttingDownEventHandler OnShuttingDown;
    }
}

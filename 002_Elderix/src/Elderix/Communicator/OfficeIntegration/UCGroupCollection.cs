using Microsoft.Office.Uc;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
    /// <summary>
    /// The contact groups UCContactManager.Groups reports: the program keeps none.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCGroupCollection : GroupCollection
    {
    }
}

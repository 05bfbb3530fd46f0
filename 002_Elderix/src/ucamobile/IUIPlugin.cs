using System.Windows;

namespace ucamobile
{
    /// <summary>
    /// A plug-in with a view of its own, placed by the page in the main window's plug-in container.
    /// </summary>
    interface IUIPlugin
    {
        FrameworkElement getView(string uiName);
        void destroyView();
    }
}

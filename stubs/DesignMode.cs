// Stand-in for the Windows Runtime member Windows.ApplicationModel.DesignMode.DesignModeEnabled,
// which exists only on Windows: here the code never runs in a designer.
namespace Windows.ApplicationModel
{
    public static class DesignMode
    {
        public static bool DesignModeEnabled
        {
            get { return false; }
        }
    }
}

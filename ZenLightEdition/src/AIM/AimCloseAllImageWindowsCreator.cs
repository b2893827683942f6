/*
 * Frame-window creator that supplies a new close-all-image-windows dialog as content and names its
 * instance type "CloseAllDocumentsDialog".
 */
using IxbeRia.Controls;
namespace IxbeRia.AIM
{
    public class AimCloseAllImageWindowsCreator : AimFrameWindowCreator
    {
        protected override AimFrameWindowContent CreateContent()
        {
            return new AimCloseAllImageWindowsDialog();
        }
        protected override string InstanceTypeName()
        {
            return "CloseAllDocumentsDialog";
        }
    }
}

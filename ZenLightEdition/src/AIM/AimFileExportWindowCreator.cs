/*
 * Connects the file export dialog to AimFrameWindowCreator by overriding its content factory to
 * return a new AimFileExportDialog on every call and by naming the instance type.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.AIM;

namespace IxbeRia.AIM
{
    public class AimFileExportWindowCreator : AimFrameWindowCreator
    {
        protected override AimFrameWindowContent CreateContent()
        {
            return new AimFileExportDialog();
        }

        protected override string InstanceTypeName()
        {
            return "FileExportDialog";
        }
    }
}

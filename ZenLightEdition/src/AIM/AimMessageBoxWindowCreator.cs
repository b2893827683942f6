/*
 * Frame-window creator that supplies a new AimMessageBox as content and identifies its instance
 * type as "MessageBox".
 */
namespace IxbeRia.AIM
{
    public class AimMessageBoxWindowCreator : AimFrameWindowCreator
    {
        protected override AimFrameWindowContent CreateContent()
        {
            return new AimMessageBox();
        }
        protected override string InstanceTypeName()
        {
            return "MessageBox";
        }
    }
}

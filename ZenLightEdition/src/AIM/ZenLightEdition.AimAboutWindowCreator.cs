/*
 * Lets the frame-window creator base produce the about dialog, with a fresh AimAboutDialog per
 * CreateContent call and "AboutWindow" as its instance type name.
 */
using System.Windows;

namespace IxbeRia.AIM
{
    public class AimAboutWindowCreator : AimFrameWindowCreator
    {
        #region methods

        /// <summary>
        /// CreateContent
        /// </summary>
        protected override AimFrameWindowContent CreateContent()
        {
            // A new dialog is built on every call; none is kept.
            return new AimAboutDialog();
        }

        /// <summary>
        /// InstanceTypeName
        /// </summary>
        protected override string InstanceTypeName()
        {
            return "AboutWindow";
        }

        #endregion methods
    }
}

/*
 * Declares the enums that the viewer and context interfaces take as parameters or return. They
 * cross the COM boundary as their underlying int. Only the scroll bar enum has members the program
 * uses; their values are not in this tree, and 0 to 3 follows the order in which the program's
 * scroll bar loop visits them. The other enums are used by no code in this tree, and neither their
 * members nor their values are in it, so each declares one placeholder member at 0; any other
 * value can be passed by casting an int.
 */
namespace ZenLightEditionImageViewer.Interop
{
    public enum enumAimImageViewerScrollBar
    {
        AimImageViewScrollbarOutsideBottom = 0,
        AimImageViewScrollbarOutsideRight = 1,
        AimImageViewScrollbarInsideBottom = 2,
        AimImageViewScrollbarInsideRight = 3
    }

    public enum enumAimImageViewer
    {
        AimImageViewer0 = 0
    }

    public enum enumAimImageViewerCoordinate
    {
        AimImageViewerCoordinate0 = 0
    }

    public enum enumAimImageViewerIcsImageType
    {
        AimImageViewerIcsImageType0 = 0
    }

    public enum enumAimImageViewerIcsMapFilter
    {
        AimImageViewerIcsMapFilter0 = 0
    }

    public enum enumAimImageViewerIcsMapShowRegion
    {
        AimImageViewerIcsMapShowRegion0 = 0
    }

    public enum enumAimImageInformationText
    {
        AimImageInformationText0 = 0
    }

    public enum enumImageViewerFretTableType
    {
        ImageViewerFretTableType0 = 0
    }
}

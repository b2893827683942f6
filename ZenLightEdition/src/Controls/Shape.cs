/*
 * Codes of the overlay drawing tools, as stored in int shape values and turned into tool icons by
 * IntToShapeConverter. Declared in IxbeRia.Controls, so that Shape in this namespace names these
 * codes rather than System.Windows.Shapes.Shape.
 */
namespace IxbeRia.Controls
{
    public enum Shape
    {
        SelectShape,
        TextShape,
        LineShape,
        ScalebarShape,
        AngleShape,
        RectShape,
        EllipseShape,
        CircleShape,
        OpenPolygonShape,
        ClosedPolygonShape,
        ArrowPolyline,
        OpenBezierCurveShape,
        ClosedBezierCurveShape,
        ArrowBezier,
        ArrowShape,
        ClosedArrowShape,
        PaletteShape,
        Circle3ptsShape,
        HorizontalRangeShape,
        VerticalRangeShape,
        CrossShape,
        PrismShape,
        CylinderShape,
        CuboidShape,
        EllipseCylinderShape,
        BezierCylinderShape
    }
}

/*
 * The unit text box that shows the size of one image dimension; it takes the ObbevikUnitTextBox
 * styles.
 */
namespace IxbeRia.Controls
{
    public class ObbevikDimensionUnitTextArgs : ObbevikUnitTextBox
    {
    }
}

// Stand-in for DevExpress.Utils.Svg.SvgImage (DevExpress is not served): the type of vector images
// in resources; no view here draws one.
namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
    }
}

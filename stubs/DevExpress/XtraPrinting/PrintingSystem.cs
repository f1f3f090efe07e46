// Stand-in for DevExpress.XtraPrinting.PrintingSystem (DevExpress is not served): the printing
// system an analysis view offers; no view here prints through it.
using System.ComponentModel;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystem : Component
    {
    }
}

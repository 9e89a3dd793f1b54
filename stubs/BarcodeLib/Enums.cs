// Stands in for the BarcodeLib library (its AlignmentPositions, LabelPositions and TYPE
// enumerations), which the package registry does not serve: only the values PrintHelper uses.
namespace BarcodeLib
{
    /// <summary>
    /// Where the bars sit across the image.
    /// </summary>
    public enum AlignmentPositions
    {
        CENTER,
    }

    /// <summary>
    /// Where the label text goes.
    /// </summary>
    public enum LabelPositions
    {
        BOTTOMCENTER,
    }

    /// <summary>
    /// Barcode symbologies.
    /// </summary>
    public enum TYPE
    {
        CODE128,
    }
}

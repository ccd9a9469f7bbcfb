/*
 * Lists the kinds of package content, from document parts to image, PDF and CSV files.
 */
namespace Galsavo.Packaging.Hgs
{
    enum ContentType
    {
        Document,
        PreprintInfo,
        ManuscriptLayout,
        ResourceInfo,
        Bmp,
        Jpg,
        Jpeg,
        Png,
        Gif,
        Tiff,
        Pdf,
        Csv,
        Pic,
    }
}

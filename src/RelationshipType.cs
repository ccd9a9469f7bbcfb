/*
 * Internal list of the package relationship kinds, including the thumbnail variants.
 */
namespace Galsavo.Packaging.Hgs
{
	enum RelationshipType
	{
		Document,
		PackThumbnail,
		PreprintInfo,
		ManuscriptLayout,
		ResourceInfo,
		Pdf,
		Pdfthumb,
		Picture,
		Picturethumb,
		Csv,
	}
}

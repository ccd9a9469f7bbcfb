using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public class XmlPictureImageBlock : XmlImageBlock
    {
    
    }
}

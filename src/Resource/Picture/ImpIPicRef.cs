/*
 * Wraps an XmlPicRef under a root of any type and exposes it as a picture reference and as a
 * generic resource reference. The referenced picture is resolved by name through the package
 * document's PicInfo on each read, and setting it stores the picture's name.
 */
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Resource.Picture
{
    internal class ImpIPicRef<TRoot> : XmlElementInterfaceBase<XmlPicRef, TRoot>, IPicRef, IResourceRef
    {
        #region プロパティ

        /// <summary>
        /// 画像参照要素を取得します。
        /// </summary>
        public XmlPicRef PicRef
        {
            get
            {
                return this.m_element;
            }
        }

        /// <summary>
        /// IndexOfRef用の参照要素を取得します。
        /// </summary>
        public XmlResouceRefBase ResourceRef
        {
            get
            {
                return this.m_element;
            }
        }

        #endregion

        #region 構築

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ImpIPicRef(GalsavoPackage packEntry, PackagePart packagePart, TRoot root, XmlPicRef picture)
        : base(packEntry, packagePart, root, picture)
        {

        }
        #endregion


        #region IPicRef メンバ

        /// <summary>
        /// 参照している画像を取得します。
        /// NullReferenceExceptionになることはハンドリングすること。
        /// </summary>
        /// <value></value>
        public IPic Ref
        {
            get
            {
                if (this.m_element != null)
                {
                    IPicInfo info = this.m_packEntry.GetDocument().GetPicInfo();
                    if (info != null)
                    {
                        // A missing element or PicInfo gives null, but a name that matches no
                        // picture makes GetPic throw ArgumentException.
                        return info.GetPic(this.m_element.Ref);
                    }
                }
                return null;
            }
            set
            {
                if (this.m_element != null)
                {
                    // value must be non-null, because only its Name is stored.
                    this.m_element.Ref = value.Name;
                    this.Modified();
                }
            }
        }
        #endregion


    }
}

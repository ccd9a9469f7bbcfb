/*
 * Wraps the drawing list of one layout face and lets callers find, add, copy, reorder and remove
 * drawings in it. A lookup builds a new typed wrapper around the stored XML drawing each time,
 * chosen by exact runtime type in the private GetGraphicsObj, so edits through that wrapper change
 * the list's own element. New drawings come from CreateGraphicsObj and are appended to the end of
 * the list. Each change calls Modified. Every public member except CreateBrush and CopyBrush
 * throws InvalidOperationException when no element is wrapped.
 */
namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <summary>
    /// 各面レイアウト要素インターフェイス実装クラス。
    /// </summary>
    internal class ImpIGraphicsHost<TRoot> : XmlElementInterfaceBase<XmlGraphicsHost, TRoot>, IGraphicsHost
    {
        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        /// <param name="rootElement">XML要素</param>
        /// <param name="element">XML要素</param>
        public ImpIGraphicsHost(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart, TRoot rootElement, XmlGraphicsHost element) :
            base(packEntry, packagePart, rootElement, element)
        { }

        /// <summary>
        /// 複製を作成します。
        /// </summary>
        /// <returns>複製インスタンス</returns>
        public ImpIGraphicsHost<TRoot> Clone()
        {
            // The clone is a new XmlGraphicsHost holding a clone of each drawing, in the same
            // order. It shares the package, part and root with this wrapper, and nothing here
            // attaches it to a manuscript.
            if (m_element != null)
            {
                var cloneGraphicsHost = new XmlGraphicsHost();

                foreach (var drawing in m_element)
                {
                    // Each drawing is copied through its own Clone, and the result is cast back to
                    // XmlDrawingBase.
                    cloneGraphicsHost.Add((XmlDrawingBase)drawing.Clone());
                }
                return new ImpIGraphicsHost<TRoot>(m_packEntry, m_packagePart, m_rootElement, cloneGraphicsHost);
            }
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// 描画情報インスタンスを取得します。
        /// </summary>
        /// <param name="id">描画情報に付与されたID</param>
        /// <returns>描画情報インスタンスインターフェイス</returns>
        public IDrawingBase GetGraphicsObj(uint id)
        {
            if (m_element != null)
            {
                // Find scans from the start and returns the first drawing whose Id matches. When
                // none matches it returns null, which leads to the ArgumentException below.
                XmlDrawingBase xmlDrawing = m_element.Find(drawing => drawing.Id == id);

                if (xmlDrawing != null)
                {
                    // The private overload returns null for a drawing whose runtime type is none
                    // of the six handled ones.
                    return GetGraphicsObj(xmlDrawing);
                }
                throw new System.ArgumentException("指定したIDは存在しません。", "id");
            }
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// 描画情報インスタンスを取得します。
        /// </summary>
        /// <param name="index">設定インデックス</param>
        /// <returns>描画情報インスタンスインターフェイス</returns>
        public IDrawingBase GetGraphicsObjFromIndex(int index)
        {
            if (m_element != null)
            {
                // index is a position in the list, not a drawing Id.
                XmlDrawingBase drawingBase = m_element[index];

                if (drawingBase != null)
                {
                    return GetGraphicsObj(drawingBase);
                }
                throw new System.ArgumentException("指定したindexは存在しません。", "index");
            }
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// 描画情報インスタンスを指定された図形情報種別より設定し取得します。
        /// </summary>
        /// <param name="type">生成の描画情報種別</param>
        /// <returns>生成した描画情報インスタンス</returns>
        public IDrawingBase DrawGraphicsObj(GraphicsType type)
        {
            if (m_element != null)
            {
                // CreateGraphicsObj returns null for a type outside its six cases; that ends in
                // the ArgumentException below, and nothing is added.
                ImpIDrawingBase<TRoot> createDrawingBase = CreateGraphicsObj(type);

                if (createDrawingBase != null)
                {
                    // The new element is appended, so its index equals the count before the call;
                    // for example, with 3 drawings it lands at index 3.
                    m_element.Add(createDrawingBase.XmlDrawingBase);
                    Modified();
                    return createDrawingBase;
                }
                throw new System.ArgumentException("指定したtypeは存在しません。", "type");
            }
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// 指定した複製インスタンス生成用の描画情報インスタンスを取得します。
        /// </summary>
        /// <param name="obj">複製インスタンス作成時のベースインスタンス</param>
        /// <returns>生成した描画情報インスタンス</returns>
        public IDrawingBase DrawCopyGraphicsObj(IDrawingBase obj)
        {
            if (m_element != null)
            {
                // The as cast yields null for a null obj, or for one that is not an
                // ImpIDrawingBase of this same TRoot, such as a drawing from a host with another
                // root type. Both cases are reported as ArgumentException.
                ImpIDrawingBase<TRoot> source = obj as ImpIDrawingBase<TRoot>;

                if (source != null)
                {
                    // The copy is made by the drawing's own Clone, which for image blocks also copies
                    // the resources. It is appended at the end. Its Id is kept as cloned, so a
                    // lookup by id may match the original first.
                    ImpIDrawingBase<TRoot> copy = source.Clone();
                    m_element.Add(copy.XmlDrawingBase);

                    Modified();
                    // This returns a fresh wrapper built from the stored element, not copy itself,
                    // so the result is bound to this host's package, part and root rather than
                    // those of the source.
                    return GetGraphicsObj(copy.XmlDrawingBase);
                }
                throw new System.ArgumentException("指定したオブジェクトは存在しません。", "obj");
            }
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// 指定したIDの描画情報のインデックスを取得します。
        /// </summary>
        /// <param name="id">描画情報に付与されたID</param>
        /// <returns>描画情報のインデックス</returns>
        public int IndexOfGraphicsObj(uint id)
        {
            if (m_element != null)
            {
                // This lookup goes through the host's uint indexer, not the Find by Id used in
                // GetGraphicsObj(uint); IndexOf then gives that element's position.
                XmlDrawingBase graphicsobj = m_element[id];

                if (graphicsobj != null)
                {
                    return m_element.IndexOf(graphicsobj);
                }
                throw new System.ArgumentException("指定したIDは存在しません。", "id");
            }
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// 描画情報を指定の位置に移動を行います。
        /// </summary>
        /// <param name="from">移動元のインデックス</param>
        /// <param name="to">移動先のインデックス</param>
        public void MoveGraphics(int from, int to)
        {
            // The drawing is inserted at its new place first and the old entry is removed
            // afterwards, so the offsets account for the brief duplicate. Moving down, [A,B,C,D]
            // from 0 to 2: inserting at 3 gives [A,B,C,A,D], and RemoveAt(0) gives [B,C,A,D].
            // Moving up, from 3 to 1: inserting at 1 gives [A,D,B,C,D], and RemoveAt(4) gives
            // [A,D,B,C]. The drawing ends at index to, or last when to equals Count.
            int insertOffset = (from < to) ? 1 : 0;

            if (m_element != null)
            {
                XmlDrawingBase drawingBase = m_element[from];

                // When to equals Count, Insert at to plus one would lie past the end, so the
                // drawing is appended instead.
                if (m_element.Count == to)
                {
                    m_element.Add(drawingBase);
                }
                else
                {
                    m_element.Insert(to + insertOffset, drawingBase);
                }

                if (from < to)
                {
                    m_element.RemoveAt(from);
                }
                else
                {
                    // An insert at a position no greater than from has shifted the old entry one
                    // place to the right.
                    m_element.RemoveAt(from + 1);
                }

                Modified();
                return;
            }
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// 描画情報を指定のIDより削除を行います。
        /// </summary>
        /// <param name="id">削除する描画情報に付与されたID</param>
        public void DeleteGraphics(uint id)
        {
            if (m_element != null)
            {
                // The same uint indexer as in IndexOfGraphicsObj picks the drawing, and Remove
                // then takes out that element.
                XmlDrawingBase graphicsobj = m_element[id];
                if (graphicsobj != null)
                {
                    m_element.Remove(graphicsobj);
                    Modified();
                    return;
                }
                throw new System.ArgumentException("指定したIDは存在しません。", "id");
            }
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// 描画情報を全て削除を行います。
        /// </summary>
        public void DeleteAllGraphics()
        {
            if (m_element != null)
            {
                // Modified is called even when the list was already empty.
                m_element.Clear();
                Modified();
                return;
            }
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// 背景設定情報インスタンスインターフェイスを作成します。
        /// </summary>
        /// <param name="type">生成するブラシ背景種別</param>
        /// <returns>生成した背景設定情報インスタンス</returns>
        public IBrushBase CreateBrush(BrushType type)
        {
            // Only SolidBrush is handled, and any other type returns null. The new brush wraps a
            // fresh XmlSolidBrush and is not attached to any drawing here.
            ImpIBrushBase<TRoot> impIBrushRoot = null;
            switch (type)
            {
                case BrushType.SolidBrush:
                    {
                        impIBrushRoot = new ImpISolidBrush<TRoot>(m_packEntry, m_packagePart, m_rootElement, new XmlSolidBrush());
                    }
                    break;
                default:
                    break;
            }

            return impIBrushRoot;
        }

        /// <summary>
        /// 複製した背景情報を作成します。
        /// </summary>
        /// <param name="brush">複製元となる背景情報</param>
        /// <returns>複製した背景情報インスタンス</returns>
        public IBrushBase CopyBrush(IBrushBase brush)
        {
            if (brush != null)
            {
                // The cast throws InvalidCastException for a brush that is not an ImpIBrushBase of
                // this TRoot.
                return ((ImpIBrushBase<TRoot>)brush).Clone();
            }
            throw new System.ArgumentNullException("brush");
        }

        /// <summary>
        /// 描画情報数を取得します。
        /// </summary>
        public int GraphicsObjCount
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Count;
                }
                throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// 描画情報インスタンスを指定された図形情報種別より設定し取得します。
        /// </summary>
        /// <param name="gType">生成の描画情報種別</param>
        /// <returns>生成した描画情報インスタンス</returns>
        private ImpIDrawingBase<TRoot> CreateGraphicsObj(GraphicsType gType)
        {
            ImpIDrawingBase<TRoot> impIDrawing = null;

            // Each case pairs a GraphicsType with its wrapper and a new, empty XML element. The
            // element is not yet in the list; DrawGraphicsObj adds it.
            switch (gType)
            {
                case GraphicsType.AddressImageBlock:
                    {
                        impIDrawing = new ImpIAddressImageBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, new XmlAddressImageBlock());
                    }
                    break;
                case GraphicsType.AddressTextBlock:
                    {
                        impIDrawing = new ImpIAddressTextBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, new XmlAddressTextBlock());
                    }
                    break;
                case GraphicsType.BarcodeBlock:
                    {
                        impIDrawing = new ImpIBarcodeBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, new XmlBarcodeBlock());
                    }
                    break;
                case GraphicsType.PdfImageBlock:
                    {
                        impIDrawing = new ImpIPdfImageBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, new XmlPdfImageBlock());
                    }
                    break;
                case GraphicsType.PictureImageBlock:
                    {
                        impIDrawing = new ImpIPictureImageBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, new XmlPictureImageBlock());
                    }
                    break;
                case GraphicsType.FreeTextBlock:
                    {
                        impIDrawing = new ImpIFreeTextBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, new XmlFreeTextBlock());
                    }
                    break;

            }
            // Modified runs here for every type, including one with no case, and DrawGraphicsObj
            // calls it again after adding.
            Modified();
            return impIDrawing;
        }

        /// <summary>
        /// 描画情報インスタンスを指定の情報より設定し取得します。
        /// </summary>
        /// <param name="drawingBase">XmlDrawingBaseインスタンスより描画情報インスタンスを取得</param>
        /// <returns>生成した描画情報インスタンス</returns>
        private ImpIDrawingBase<TRoot> GetGraphicsObj(XmlDrawingBase drawingBase)
        {
            ImpIDrawingBase<TRoot> impIDrawing = null;
            // The exact runtime type is compared, so a subclass of one of these XML types matches
            // no branch and the result is null.
            System.Type type = drawingBase.GetType();

            if (type.Equals(typeof(XmlAddressImageBlock)))
            {
                impIDrawing = new ImpIAddressImageBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlAddressImageBlock)drawingBase);
            }
            else if (type.Equals(typeof(XmlAddressTextBlock)))
            {
                impIDrawing = new ImpIAddressTextBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlAddressTextBlock)drawingBase);
            }
            else if (type.Equals(typeof(XmlBarcodeBlock)))
            {
                impIDrawing = new ImpIBarcodeBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlBarcodeBlock)drawingBase);
            }
            else if (type.Equals(typeof(XmlPdfImageBlock)))
            {
                impIDrawing = new ImpIPdfImageBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlPdfImageBlock)drawingBase);
            }
            else if (type.Equals(typeof(XmlPictureImageBlock)))
            {
                impIDrawing = new ImpIPictureImageBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlPictureImageBlock)drawingBase);
            }
            else if (type.Equals(typeof(XmlFreeTextBlock)))
            {
                impIDrawing = new ImpIFreeTextBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlFreeTextBlock)drawingBase);
            }

            return impIDrawing;
        }
    }
}

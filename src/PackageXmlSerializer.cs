/*
 * Converts the package's four XML root types to and from streams with one shared set of
 * XmlSerializer instances. The single instance is built once in a static field: its constructor
 * creates one serializer per root type plus fixed writer settings, and callers obtain it through
 * GetInstanse. Deserialize loads the stream into a DOM and picks a serializer by the requested
 * generic type. Serialize picks one by the object's runtime type and writes it with the matching
 * default namespace from Namespaces.
 */
using System;
using System.Text;

using System.Xml.Serialization;
using System.Xml;

using System.IO;

using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs
{
    /// <summary>Galsavo Packagingで利用する汎用のXMLシリアライザ.
    /// </summary>
    internal class PackageXmlSerializer
    {
        /// <summary>シングルトンインスタンス.
        /// </summary>
        private static PackageXmlSerializer _singleton = new PackageXmlSerializer();

        /// <summary>
        /// One serializer per root type is reused across calls, because constructing an
        /// XmlSerializer generates code for the type and is costly.
        /// </summary>
        private XmlSerializer _DocumentSerializer;
        private XmlSerializer _PreprintInfoSerializer;
        private XmlSerializer _ManuscriptLayoutSerializer;
        private XmlSerializer _ResourceInfoSerializer;
        private XmlWriterSettings _writerSettings;

        // シリアライザーの初期化
        private PackageXmlSerializer()
        {
            try
            {
                this._DocumentSerializer = new XmlSerializer(typeof(Document.XmlDocument));
                this._PreprintInfoSerializer = new XmlSerializer(typeof(Preprint.XmlPreprintInfo));
                this._ManuscriptLayoutSerializer = new XmlSerializer(typeof(ManuscriptLayout.XmlManuscriptLayout));
                this._ResourceInfoSerializer = new XmlSerializer(typeof(Resource.XmlResourceInfo));
            }
            catch (Exception exp)
            {
                // This runs while the static field is initialized, so a failure here makes the
                // first use of the class throw a TypeInitializationException that wraps this
                // exception.
                throw new System.Exception("XMLシリアライザーの初期化に失敗。", exp);
            }

            // XMLWriterのsettings..
            this._writerSettings = new XmlWriterSettings();
            this._writerSettings.CheckCharacters = true;
            // CloseOutput false leaves the caller's stream open when Serialize disposes its
            // XmlWriter, so the caller can still rewind or copy it.
            this._writerSettings.CloseOutput = false;
            this._writerSettings.ConformanceLevel = ConformanceLevel.Document;
            this._writerSettings.Encoding = System.Text.Encoding.UTF8;
            this._writerSettings.Indent = true;

            this._writerSettings.NamespaceHandling = System.Xml.NamespaceHandling.OmitDuplicates;
            this._writerSettings.NewLineHandling = System.Xml.NewLineHandling.None;
            // With Indent on, NewLineOnAttributes puts every attribute on its own line, while
            // NewLineHandling.None leaves line breaks inside values untouched.
            this._writerSettings.NewLineOnAttributes = true;
            this._writerSettings.OmitXmlDeclaration = false;

        }

        public static PackageXmlSerializer GetInstanse()
        {
            return PackageXmlSerializer._singleton;
        }



        public void Deserialize<RootType>(Stream xmlStream, out RootType deserializeObj)
            where RootType : class, IXmlRoot, new()
        {
            if (xmlStream == null)
            {
                throw new System.ArgumentNullException("xmlStream");
            }
            if (xmlStream.CanRead != true)
            {
                throw new System.ArgumentException("xmlStream");
            }

            XmlSerializer serializer = null;

            Type refType = typeof(RootType);


            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();

            // これがパースタイムしか機能しない.
            xdoc.PreserveWhitespace = true;

            try
            {
                xdoc.Load(xmlStream);

                // Reading through an XmlNodeReader over the loaded root lets the
                // whitespace-preserving DOM, not the raw stream, feed the serializer.
                XmlNodeReader node = new XmlNodeReader(xdoc.DocumentElement);
                // シリアライザーを指定.
                if (refType.Equals(typeof(Document.XmlDocument)))
                {
                    serializer = this._DocumentSerializer;
                }
                else if (refType.Equals(typeof(Preprint.XmlPreprintInfo)))
                {
                    serializer = this._PreprintInfoSerializer;
                }
                else if (refType.Equals(typeof(ManuscriptLayout.XmlManuscriptLayout)))
                {
                    serializer = this._ManuscriptLayoutSerializer;
                }
                else if (refType.Equals(typeof(Resource.XmlResourceInfo)))
                {
                    serializer = this._ResourceInfoSerializer;
                }

                // If RootType is none of the four types, serializer is still null here and the
                // resulting exception is caught below. The 'as' cast yields null if the result is
                // some other type.
                deserializeObj = serializer.Deserialize(node) as RootType;

            }
            catch (Exception)
            {
                // Every failure, from malformed XML to an unmapped type, becomes this single
                // exception with no inner exception attached.
                throw new System.Exception("デシリアライズ失敗！");
            }
        }

        public void Serialize<RootType>(Stream xmlStream, ref RootType serializeObj)
            where RootType : class, IXmlRoot, new()
        {
            if (serializeObj == null)
            {
                throw new System.ArgumentNullException("serializeObj");
            }

            XmlSerializer serializer = null;

            // 名前空間の設定.
            XmlSerializerNamespaces _externalNamespaces = new XmlSerializerNamespaces();

            // The runtime type, not RootType, chooses the serializer, so a subclass of one of the
            // four root types matches none of the branches.
            Type refType = serializeObj.GetType();
            try
            {
                // シリアライザーを指定
                if (refType.Equals(typeof(Document.XmlDocument)))
                {
                    serializer = this._DocumentSerializer;
                    // 名前空間を要素毎に付帯していくように変更する.
                    _externalNamespaces.Add("", Namespaces.Document);
                }
                else if (refType.Equals(typeof(Preprint.XmlPreprintInfo)))
                {
                    serializer = this._PreprintInfoSerializer;
                    // Registering the namespace with no prefix makes it the default xmlns on the
                    // root element, so elements are written unprefixed.
                    _externalNamespaces.Add("", Namespaces.PreprintInfo);
                }
                else if (refType.Equals(typeof(ManuscriptLayout.XmlManuscriptLayout)))
                {
                    serializer = this._ManuscriptLayoutSerializer;
                    // 名前空間を要素毎に付帯していくように変更する.
                    _externalNamespaces.Add("", Namespaces.ManuscriptLayout);
                }
                else if (refType.Equals(typeof(Resource.XmlResourceInfo)))
                {
                    serializer = this._ResourceInfoSerializer;
                    // 名前空間を要素毎に付帯していくように変更する.
                    _externalNamespaces.Add("", Namespaces.ResourceInfo);
                }

                // XMLを書き出す.
                using (XmlWriter xwriter = XmlWriter.Create(xmlStream, this._writerSettings))
                {
                    // シリアライズ実行.
                    serializer.Serialize(xwriter, serializeObj, _externalNamespaces);
                }
            }
            catch (Exception exp)
            {
                // Unlike Deserialize, this keeps the original exception as the inner exception and
                // prefixes its message with the type name.
                throw new System.Exception(refType.ToString() + "のシリアライズ失敗！\n" + exp.Message, exp);
            }
        }
    }
}

/*
 * Provides the shared lifecycle for objects that wrap one package part whose content is an XML
 * root of type T. A wrapper becomes usable through InitializeXmlInstanse, which creates a new T,
 * lets the subclass fill it and writes it to the part at once, or through ParseXML, which reads T
 * from the part. Both set IsInstanseActivated, which ValidateInstanse checks. Commit writes later
 * changes back, and the relationship helpers delete or look up related parts by PackageHelper's
 * type strings, marking the package modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO.Packaging;
using System.IO;

using Galsavo.Packaging.Hgs.Document;
using Galsavo.Packaging.Hgs.Preprint;
using Galsavo.Packaging.Hgs.Resource;
using Galsavo.Packaging.Hgs.ManuscriptLayout;

namespace Galsavo.Packaging.Hgs
{
    [System.Runtime.InteropServices.ComVisible(false)]
    abstract class XmlPartsInterfaceBase<T> : IDisposable
        where T : class, IXmlRoot, new()
    {

        protected GalsavoPackage m_packEntry;
        protected PackagePart m_packagePart;
        /// <summary>
        /// Every instance shares the one serializer from PackageXmlSerializer.GetInstanse.
        /// </summary>
        protected PackageXmlSerializer m_serializer = PackageXmlSerializer.GetInstanse();
        /// <summary>
        /// This flag is static, so one flag is shared by every instance with the same T. Once any
        /// of them is disposed, the finalizers of all the others with that T skip Dispose(false).
        /// </summary>
        protected static bool m_blDisp = false;

        internal XmlPartsInterfaceBase(GalsavoPackage packEntry, PackagePart packagePart)
        {
            this.m_packEntry = packEntry;
            this.m_packagePart = packagePart;
        }

        ~XmlPartsInterfaceBase()
        {
            if (m_blDisp == true)
            {
                return;
            }
            this.Dispose(false);
        }

        public bool IsInstanseActivated
        {
            get;
            protected set;
        }

        public void InitializeXmlInstanse()
        {
            this.m_xmlInstanse = new T();
            // The hook runs before the flush, so whatever the subclass sets on the new instance is
            // what gets written to the part.
            this.OnXmlInitializeInstanse(ref m_xmlInstanse);
            this.OnFlushXML();

            IsInstanseActivated = true;
        }

        public void ParseXML()
        {
            // Deserialization errors propagate from here, so IsInstanseActivated stays false when
            // the part cannot be read.
            this.OnParseXML();

            IsInstanseActivated = true;
        }

        protected T m_xmlInstanse;

        public void Modified()
        {
            // This only sets the package-level flag; it writes nothing to the part.
            m_packEntry.IsModified = true;
        }

        protected virtual void OnXmlInitializeInstanse(ref T instanse)
        {
        }

        protected virtual void OnParseXML()
        {
            if (this.m_packagePart != null)
            {
                using (Stream stream = m_packagePart.GetStream())
                {
                    this.m_serializer.Deserialize(stream, out m_xmlInstanse);
                }
            }
        }

        protected virtual void OnFlushXML()
        {
            // FlusSave:XMLInterfaceを使用しているクラスのパートが作成してあれば書き込む.
            // 既存のパートは削除する.
            if (this.m_xmlInstanse != null)
            {
                // Serializing into memory first means the part is opened with FileMode.Create,
                // which truncates it, only after a complete document has been produced.
                using (MemoryStream buffer = new MemoryStream())
                {
                    try
                    {
                        m_serializer.Serialize(buffer, ref this.m_xmlInstanse);

                    }
                    catch (Exception exp)
                    {
                        // A serialization failure is not rethrown: the message is appended to a
                        // Shift_JIS text file in the current directory and the part keeps its
                        // earlier content.
                        Encoding enc = Encoding.GetEncoding("Shift_JIS");
                        StreamWriter writer = new StreamWriter(".\\hgs_serialize_err.txt", true, enc);
                        writer.WriteLine(exp.Message);
                        writer.Close();
                        return;
                    }
                    using (Stream stream = m_packagePart.GetStream(FileMode.Create, FileAccess.Write))
                    {
                        buffer.WriteTo(stream);
                    }
                    return;
                }
            }
        }

        public virtual void Commit()
        {
            // Commit just re-runs the flush, so a failed serialization returns normally here too.
            OnFlushXML();
        }

        public virtual void DeleteAllRelationalPart()
        {
            PackageRelationshipCollection packRelationColl = m_packagePart.GetRelationships();
            List<string> relaIds = new List<string>();
            foreach (PackageRelationship rel in packRelationColl)
            {
                relaIds.Add(rel.Id);
                // Only targets that exist as parts in this package are deleted, while each
                // relationship itself is removed either way in the second loop.
                if (this.m_packagePart.Package.PartExists(rel.TargetUri))
                {
                    this.m_packagePart.Package.DeletePart(rel.TargetUri);
                }
            }

            // Relationship ids are collected first and removed in a second loop, because deleting
            // them inside the first loop would change the collection being enumerated.
            foreach (string id in relaIds)
            {
                m_packagePart.DeleteRelationship(id);
            }

            Modified();
        }

        protected virtual Type GetInterfaceType()
        {
            // 継承しているシェアインターフェースのタイプを取得.
            // 最低でも一つは継承しているため,基本確実に取得ができる.
            foreach (Type interfaceType in GetType().GetInterfaces())
            {
                // The first interface whose namespace contains this text is taken, so when several
                // match, the result depends on the order in which GetInterfaces returns them.
                if (interfaceType.Namespace.Contains("Galsavo.Packaging.Hgs"))
                {
                    return interfaceType;
                }
            }
            return null;
        }


        protected virtual void ValidateInstanse()
        {
            if (this.IsInstanseActivated != true)
            {
                // エラー情報を志紀らせるために,現在許されたタイプを取得してメッセージに出力する.
                Type allowedType = this.GetInterfaceType();
                // The exception carries the interface name, or null when none was found, together
                // with the concrete class name.
                throw new RPInvalidInstanseException(allowedType != null ? allowedType.Name : null, this.GetType().Name);
            }
        }

        protected virtual void ValidateNull(object validObj, string objName)
        {
            if (validObj == null)
            {
                throw new RPNullObjectException(objName);
            }
        }

        /// <summary>null以外が返ってくることを前提とした関数呼び出しを検証する.
        /// </summary>
        /// <param name="validate">検証結果.</param>
        /// <param name="objName">検証対象の変数名 例：m_coreProp</param>
        protected virtual void ValidateNull(bool validate, string objName)
        {
            // This overload takes the outcome of a check rather than the object, so a false result
            // raises the same null-object exception.
            if (validate != true)
            {
                throw new RPNullObjectException(objName);
            }
        }


        public virtual void DeletePartAndRelationship(RelationshipType relType)
        {
            // Unlike DeleteAllRelationalPart, this removes only relationships of the given type
            // and their existing target parts, in the same collect-then-delete order.
            PackageRelationshipCollection packRelColl = m_packagePart.GetRelationshipsByType(PackageHelper.GetRelationshipTypeString(relType));
            List<string> relaIds = new List<string>();
            foreach (PackageRelationship rel in packRelColl)
            {
                relaIds.Add(rel.Id);
                if (this.m_packagePart.Package.PartExists(rel.TargetUri))
                {
                    this.m_packagePart.Package.DeletePart(rel.TargetUri);
                }
            }

            foreach (string id in relaIds)
            {
                m_packagePart.DeleteRelationship(id);
            }

            Modified();
        }

        public bool CheckRelationshipPart(RelationshipType relType, out System.IO.Packaging.PackageRelationship[] rel)
        {
            rel = null;

            if (m_packagePart != null)
            {
                PackageRelationshipCollection packRelColl = m_packagePart.GetRelationshipsByType(PackageHelper.GetRelationshipTypeString(relType));
                // rel stays null and the result is false when there is no part or no relationship
                // of that type; otherwise rel receives every matching relationship.
                if (packRelColl.Count() > 0)
                {
                    rel = packRelColl.ToArray();
                    return true;
                }
            }
            return false;
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already done the cleanup, so the finalizer is suppressed for this
            // instance.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool blDip)
        {
            // After disposal IsInstanseActivated is false, so ValidateInstanse rejects any further
            // use.
            this.IsInstanseActivated = false;
            m_blDisp = true;
        }

    }
}

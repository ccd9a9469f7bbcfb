/*
 * Wraps the root XML part of a document package and gives access to its parts. Core and document
 * properties are served from the root XML itself. Preprint info, manuscript layout and resource
 * info live in separate parts found through package relationships. Each of these is parsed on
 * first access and kept in a cache field, and the PDF, picture and CSV getters all share the one
 * resource-info cache. The Create methods replace a part by loading any existing one, deleting it
 * with its own related parts, and adding a fresh relationship and part. Flushing stamps the spec
 * version and commits each cached child before the base part, and disposing releases the cached
 * children.
 */
using System;
using System.IO.Packaging;
using Galsavo.Packaging.Hgs.Document;
using Galsavo.Packaging.Hgs.Preprint;
using Galsavo.Packaging.Hgs.ManuscriptLayout;
using Galsavo.Packaging.Hgs.Resource;
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using Galsavo.Packaging.Hgs.Resource.Csv;


namespace Galsavo.Packaging.Hgs.Document
{
	/************************************************************************/
	/*	IDocument impletation class											*/
	/************************************************************************/
	internal class ImpIDocument : XmlPartsInterfaceBase<XmlDocument>, IDocument
	{
		/// <summary>
		/// Null until GetPreprintInfo or CreatePreprintInfo fills it. This object owns the
		/// instance, and Dispose, OnFlushXML and the delete overrides reach the child part through
		/// it.
		/// </summary>
		private ImpIPreprintInfo m_cashPreprintInfo = null;
		private ImpIManuscriptLayout m_cashManuscriptLayout = null;
		/// <summary>
		/// One cache serves GetPdfInfo, GetPicInfo, GetCsvInfo and CreateResourceInfo. Whichever
		/// runs first parses the resource part, and the others reuse that parse.
		/// </summary>
		private ImpIResourceInfo m_cashResourceInfo = null;

		/********************************************************************/
		/*	Constructor	(internal)											*/
		/********************************************************************/
		internal ImpIDocument(GalsavoPackage packEntry, PackagePart packagePart)
			: base(packEntry, packagePart)
		{
		}


		/********************************************************************/
		/*	ICoreProperties GetCoreProperties(void)							*/
		/*	Core プロパティ取得												*/
		/********************************************************************/
		public ICoreProperties GetCoreProperties()
		{
			ValidateInstanse();
			ValidateNull(m_xmlInstanse.CoreProperties, "CoreProperties");

			// A new wrapper is built on every call but is not cached. Every wrapper points at the
			// same m_xmlInstanse, so edits made through any of them land in the same root XML.
			return new ImpICoreProperties(m_packEntry, m_packagePart, m_xmlInstanse);
		}


		/********************************************************************/
		/*	IDocProperties GetDocProperties(void)							*/
		/*	Document プロパティ取得											*/
		/********************************************************************/
		public IDocProperties GetDocProperties()
		{
			ValidateInstanse();
			ValidateNull(m_xmlInstanse.DocProperties, "DocProperties");

			// Like GetCoreProperties, each call builds an uncached wrapper over the shared root
			// XML.
			return new ImpIDocProperties(m_packEntry, m_packagePart, m_xmlInstanse);
		}


		/********************************************************************/
		/*	IPreprintInfo GetPreprintInfo(void)								*/
		/*	PreprintInfo 取得												*/
		/********************************************************************/
		public IPreprintInfo GetPreprintInfo()
		{
			PackageRelationship[] relations = null;
			ValidateInstanse();

			// CheckRelationshipPart fills relations, and its result goes to ValidateNull before
			// relations[0] is read. Only the first relationship of this type is used, and this
			// check runs on every call, even once the part is cached.
			ValidateNull(CheckRelationshipPart(RelationshipType.PreprintInfo, out relations), "PreprintInfo");

			// The part is parsed only on the first call and only if the relationship target exists
			// in the package. Later calls return the cache without looking at the package again.
			// When the target part is missing and nothing is cached, the method ends in
			// RPNullObjectException.
			if (m_cashPreprintInfo == null && m_packagePart.Package.PartExists(relations[0].TargetUri))
			{
				m_cashPreprintInfo = new ImpIPreprintInfo(m_packEntry, m_packagePart.Package.GetPart(relations[0].TargetUri));
				m_cashPreprintInfo.ParseXML();
				return m_cashPreprintInfo;
			}

			if (m_cashPreprintInfo != null)
				return m_cashPreprintInfo;

			throw new RPNullObjectException("PreprintInfo");
		}


		/********************************************************************/
		/*	IManuscriptLayout GetManuscriptLayout(void)						*/
		/*	ManuscriptLayout 取得											*/
		/********************************************************************/
		public IManuscriptLayout GetManuscriptLayout()
		{
			PackageRelationship[] relations = null;
			ValidateInstanse();

			ValidateNull(CheckRelationshipPart(RelationshipType.ManuscriptLayout, out relations), "ManuscriptLayout");

			// This follows the same load-once-then-cache path as GetPreprintInfo, here for the
			// layout part.
			if (m_cashManuscriptLayout == null && m_packagePart.Package.PartExists(relations[0].TargetUri))
			{
				m_cashManuscriptLayout = new ImpIManuscriptLayout(m_packEntry, m_packagePart.Package.GetPart(relations[0].TargetUri));
				m_cashManuscriptLayout.ParseXML();
				return m_cashManuscriptLayout;
			}

			if (m_cashManuscriptLayout != null)
				return m_cashManuscriptLayout;

			throw new RPNullObjectException("ManuscriptLayout");
		}


		/********************************************************************/
		/*	IPdfInfo GetPdfInfo(void)										*/
		/*	PdfInfo 取得													*/
		/********************************************************************/
		public IPdfInfo GetPdfInfo()
		{
			PackageRelationship[] relations = null;
			ValidateInstanse();

			// The PDF, picture and CSV getters all resolve the ResourceInfo relationship, because
			// all three sections live in one resource part.
			ValidateNull(CheckRelationshipPart(RelationshipType.ResourceInfo, out relations), "ResourceInfo");

			if (m_cashResourceInfo == null && m_packagePart.Package.PartExists(relations[0].TargetUri))
			{
				m_cashResourceInfo = new ImpIResourceInfo(m_packEntry, m_packagePart.Package.GetPart(relations[0].TargetUri));
				m_cashResourceInfo.ParseXML();
				// The cached resource info makes a new PdfInfo wrapper on each call, so only the
				// parsed part is reused and the wrapper is not.
				return m_cashResourceInfo.GetPdfInfo();
			}

			if (m_cashResourceInfo != null)
				return m_cashResourceInfo.GetPdfInfo();

			// The exception names the requested section, not the ResourceInfo part that was
			// missing.
			throw new RPNullObjectException("PdfInfo");
		}


		/********************************************************************/
		/*	IPicInfo GetPicInfo(void)										*/
		/*	PicInfo 取得													*/
		/********************************************************************/
		public IPicInfo GetPicInfo()
		{
			PackageRelationship[] relations = null;
			ValidateInstanse();

			ValidateNull(CheckRelationshipPart(RelationshipType.ResourceInfo, out relations), "ResourceInfo");

			// This is the same shared-cache path as GetPdfInfo. A preceding GetPdfInfo call means
			// this branch is skipped and the cache is used.
			if (m_cashResourceInfo == null && m_packagePart.Package.PartExists(relations[0].TargetUri))
			{
				m_cashResourceInfo = new ImpIResourceInfo(m_packEntry, m_packagePart.Package.GetPart(relations[0].TargetUri));
				m_cashResourceInfo.ParseXML();
				return m_cashResourceInfo.GetPicInfo();
			}

			if (m_cashResourceInfo != null)
				return m_cashResourceInfo.GetPicInfo();

			throw new RPNullObjectException("PicInfo");
		}


		/********************************************************************/
		/*	ICsvInfo GetCsvInfo(void)										*/
		/*	CsvInfo 取得													*/
		/********************************************************************/
		public ICsvInfo GetCsvInfo()
		{
			PackageRelationship[] relations = null;
			ValidateInstanse();

			ValidateNull(CheckRelationshipPart(RelationshipType.ResourceInfo, out relations), "ResourceInfo");

			// This is the same shared-cache path as GetPdfInfo, here ending in the CSV section.
			if (m_cashResourceInfo == null && m_packagePart.Package.PartExists(relations[0].TargetUri))
			{
				m_cashResourceInfo = new ImpIResourceInfo(m_packEntry, m_packagePart.Package.GetPart(relations[0].TargetUri));
				m_cashResourceInfo.ParseXML();
				return m_cashResourceInfo.GetCsvInfo();
			}

			if (m_cashResourceInfo != null)
				return m_cashResourceInfo.GetCsvInfo();

			throw new RPNullObjectException("CsvInfo");
		}


		/********************************************************************/
		/*	IPreprintInfo CreatePreprintInfo(void)							*/
		/*	PreprintInfo Xml 作成											*/
		/********************************************************************/
		public IPreprintInfo CreatePreprintInfo()
		{
			ValidateInstanse();

			RelationshipType relType = RelationshipType.PreprintInfo;

			// An existing part not fetched yet is loaded first, so that its child parts are found.
			PackageRelationship[] relations = null;
			if (m_cashPreprintInfo == null && CheckRelationshipPart(relType, out relations))
				GetPreprintInfo();

			// Order matters here. DeletePartAndRelationship finds the child's own related parts
			// through m_cashPreprintInfo, so it must run before the cache is disposed and nulled.
			if (m_cashPreprintInfo != null)
			{
				DeletePartAndRelationship(relType);
				m_cashPreprintInfo.Dispose();
				m_cashPreprintInfo = null;
			}

			// The target URI comes from the relationship type and a fixed file name, and the part
			// is created at relation.TargetUri so the two always match. Package.CreatePart throws
			// if a part already exists at that URI, which is why the old part is deleted first.
			PackageRelationship relation = m_packagePart.CreateRelationship(
					PackageHelper.GetPartUri(relType, "preprintinfo.pi"), TargetMode.Internal, PackageHelper.GetRelationshipTypeString(relType));

			PackagePart part = m_packagePart.Package.CreatePart(relation.TargetUri, PackageHelper.GetContentTypeString(ContentType.PreprintInfo));
			m_cashPreprintInfo = new ImpIPreprintInfo(m_packEntry, part);

			// The new part is empty, so a fresh XML root is initialised instead of ParseXML being
			// called.
			m_cashPreprintInfo.InitializeXmlInstanse();

			// This marks the document itself as changed, since it gained a relationship.
			Modified();
			return m_cashPreprintInfo;
		}


		/********************************************************************/
		/*	IManuscriptLayout CreateManuscriptLayout(void)					*/
		/*	ManuscriptLayout Xml 作成										*/
		/********************************************************************/
		public IManuscriptLayout CreateManuscriptLayout()
		{
			ValidateInstanse();

			RelationshipType relType = RelationshipType.ManuscriptLayout;

			// An existing part not fetched yet is loaded first, so that its child parts are found.
			PackageRelationship[] relations = null;
			// This is the same replace sequence as CreatePreprintInfo, for the manuscript layout
			// part.
			if (m_cashManuscriptLayout == null && CheckRelationshipPart(relType, out relations))
				GetManuscriptLayout();

			if (m_cashManuscriptLayout != null)
			{
				DeletePartAndRelationship(relType);
				m_cashManuscriptLayout.Dispose();
				m_cashManuscriptLayout = null;
			}

			PackageRelationship relation = m_packagePart.CreateRelationship(
					PackageHelper.GetPartUri(relType, "manuscriptlayout.ml"), TargetMode.Internal, PackageHelper.GetRelationshipTypeString(relType));

			PackagePart part = m_packagePart.Package.CreatePart(relation.TargetUri, PackageHelper.GetContentTypeString(ContentType.ManuscriptLayout));
			m_cashManuscriptLayout = new ImpIManuscriptLayout(m_packEntry, part);

			m_cashManuscriptLayout.InitializeXmlInstanse();

			Modified();
			return m_cashManuscriptLayout;
		}


		/********************************************************************/
		/*	IResourceInfo CreateResourceInfo(void)							*/
		/*	ResourceInfo Xml 作成											*/
		/********************************************************************/
		public IResourceInfo CreateResourceInfo()
		{
			ValidateInstanse();

			RelationshipType relType = RelationshipType.ResourceInfo;

			// An existing part not fetched yet is loaded first, so that its child parts are found.
			PackageRelationship[] relations = null;
			// GetPdfInfo is called only for its side effect of filling m_cashResourceInfo, and the
			// PdfInfo wrapper it returns is discarded.
			if (m_cashResourceInfo == null && CheckRelationshipPart(relType, out relations))
				GetPdfInfo();

			if (m_cashResourceInfo != null)
			{
				DeletePartAndRelationship(relType);
				m_cashResourceInfo.Dispose();
				m_cashResourceInfo = null;
			}

			PackageRelationship relation = m_packagePart.CreateRelationship(
					PackageHelper.GetPartUri(relType, "resourceinfo.ri"), TargetMode.Internal, PackageHelper.GetRelationshipTypeString(relType));

			PackagePart part = m_packagePart.Package.CreatePart(relation.TargetUri, PackageHelper.GetContentTypeString(ContentType.ResourceInfo));
			m_cashResourceInfo = new ImpIResourceInfo(m_packEntry, part);

			m_cashResourceInfo.InitializeXmlInstanse();

			Modified();
			// Unlike the getters, this returns the ImpIResourceInfo itself, not one of its
			// sections.
			return m_cashResourceInfo;
		}


		/********************************************************************/
		/*	AppType TargetApp														*/
		/*	対象アプリケーション													*/
		/********************************************************************/
		public AppType TargetApp
		{
			get
			{
				ValidateInstanse();
				// The setter is internal, so only code in this assembly can change the target
				// application.
				return m_xmlInstanse.TargetApp;
			}
			internal set
			{
				ValidateInstanse();
				m_xmlInstanse.TargetApp = value;
			}
		}


		/********************************************************************/
		/*	string FileSpecVer														*/
		/*	ファイル規格バージョン													*/
		/********************************************************************/
		public string FileSpecVer
		{
			get
			{
				ValidateInstanse();
				return m_xmlInstanse.FileSpecVer;
			}
			internal set
			{
				ValidateInstanse();
				// A value set here lasts only until the next flush, where OnFlushXML overwrites it
				// with the package's SuportFileSpecVer.
				m_xmlInstanse.FileSpecVer = value;
			}
		}


		/********************************************************************/
		/*	void Dispose(bool)												*/
		/*	Object 解放メソッド												*/
		/********************************************************************/
		protected override void Dispose(bool blDisp)
		{
			// The m_blDisp guard stops the cached children from being disposed twice. The base
			// Dispose still runs on every call.
			if (m_blDisp == false)
			{
				if (m_cashPreprintInfo != null)
				{
					m_cashPreprintInfo.Dispose();
					m_cashPreprintInfo = null;
				}

				if (m_cashManuscriptLayout != null)
				{
					m_cashManuscriptLayout.Dispose();
					m_cashManuscriptLayout = null;
				}

				if (m_cashResourceInfo != null)
				{
					m_cashResourceInfo.Dispose();
					m_cashResourceInfo = null;
				}
			}

			base.Dispose(blDisp);
		}


		/********************************************************************/
		/*	void DeletePartAndRelationship(RelationshipType)				*/
		/*	Document メソッド												*/
		/********************************************************************/
		public override void DeletePartAndRelationship(RelationshipType relType)
		{
			// Only the cached child matching relType first removes its own related parts. When
			// that child is not cached, only the base deletion runs.
			if (relType == RelationshipType.PreprintInfo && m_cashPreprintInfo != null)
				m_cashPreprintInfo.DeleteAllRelationalPart();
			else if (relType == RelationshipType.ManuscriptLayout && m_cashManuscriptLayout != null)
				m_cashManuscriptLayout.DeleteAllRelationalPart();
			else if (relType == RelationshipType.ResourceInfo && m_cashResourceInfo != null)
				m_cashResourceInfo.DeleteAllRelationalPart();

			base.DeletePartAndRelationship(relType);
		}


		/********************************************************************/
		/*	void DeleteAllRelationalPart(void)								*/
		/*	Document メソッド												*/
		/********************************************************************/
		public override void DeleteAllRelationalPart()
		{
			// Each cached child clears its own related parts before the base removes this part's
			// relationships, so deletion goes from the leaves up.
			if (m_cashPreprintInfo != null)
				m_cashPreprintInfo.DeleteAllRelationalPart();

			if (m_cashManuscriptLayout != null)
				m_cashManuscriptLayout.DeleteAllRelationalPart();

			if (m_cashResourceInfo != null)
				m_cashResourceInfo.DeleteAllRelationalPart();

			base.DeleteAllRelationalPart();
		}


		/********************************************************************/
		/*	void OnFlushXML(void)											*/
		/*	XML データコミット処理											*/
		/********************************************************************/
		protected override void OnFlushXML()
		{
			//自身の処理
			if (IsInstanseActivated == true)
			{
				// This runs only when the root XML is loaded, and it stamps every commit with the
				// spec version the package supports.
				FileSpecVer = m_packEntry.SuportFileSpecVer;
			}

			//下位クラスの処理
			if (m_cashPreprintInfo != null)
				m_cashPreprintInfo.Commit();

			// Children commit before base.OnFlushXML, so their parts are written before this
			// part's own flush.
			if (m_cashManuscriptLayout != null)
				m_cashManuscriptLayout.Commit();

			if (m_cashResourceInfo != null)
				m_cashResourceInfo.Commit();

			//親クラスの処理
			base.OnFlushXML();
		}
	}
}

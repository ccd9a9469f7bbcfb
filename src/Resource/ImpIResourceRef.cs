/*
 * A generic wrapper that exposes the XML reference object it was built on.
 * ImpIReference.IndexOfRef reads ResourceRef to find that object's position in the reference list.
 */
using System;


namespace Galsavo.Packaging.Hgs.Resource
{
	/************************************************************************/
	/*	IResourceRef impletation class									*/
	/************************************************************************/
	internal class ImpIResourceRef<TRoot> : XmlElementInterfaceBase<XmlResouceRefBase, TRoot>, IResourceRef
	{
		/********************************************************************/
		/*	Constructor	(internal)											*/
		/********************************************************************/
		public ImpIResourceRef(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart, TRoot root, XmlResouceRefBase resouceRef)
			: base(packEntry, packagePart, root, resouceRef)
		{
		}


		/********************************************************************/
		/*	XmlResouceRefBase Object											*/
		/********************************************************************/
		public XmlResouceRefBase ResourceRef
		{
			get
			{
				// This returns the same object held in the list, so IndexOf can locate it.
				return m_element;
			}
		}
	}
}

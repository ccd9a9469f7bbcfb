using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs
{
	/// <remarks />
	[ComVisible(true)]
	[Guid("14F7CF3C-F294-447A-9F43-29B2C26D19D8")]
	public enum ManuscriptLayoutType
	{
		/// <remarks />
		Address,
		/// <remarks />
		AddressBack,
		/// <remarks />
		Content1,
		/// <remarks />
		Content2
	}
}

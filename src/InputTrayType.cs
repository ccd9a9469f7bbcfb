using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs
{
	/// <remarks />
	[ComVisible(true)]
	[Guid("8C231AAD-05B3-4E0A-800C-6622DCEFA1E9")]
	public enum InputTrayType {
		/// <remarks />
		Auto = 0,
		/// <remarks />
		Tray1 = 1,
		/// <remarks />
		Tray2 = 2,
		/// <remarks />
		Tray3 = 3,
		/// <remarks />
		Feeder = 4,
		/// <remarks />
		HighCapacityFeeder = 7
	}

}

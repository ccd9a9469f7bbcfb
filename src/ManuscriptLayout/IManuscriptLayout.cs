/*
 * A collection of manuscripts reachable either by ManuscriptLayoutType or by position, with
 * ManuscriptCount giving how many there are. One CSV reference belongs to the whole layout.
 * CreateManuscript takes the same type key that GetManuscript looks up.
 */
using Galsavo.Packaging.Hgs.Resource;
using Galsavo.Packaging.Hgs.Resource.Csv;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.ManuscriptLayout
{
    //原稿基本構成インターフェース
    [Guid("CBF31C48-15E7-42F0-90C8-9B5726FCEB24"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IManuscriptLayout
    {
        IManuscript GetManuscript(ManuscriptLayoutType manuscriptLayoutType);
        IManuscript GetManuscriptFromIndex(int index);
        IManuscript CreateManuscript(ManuscriptLayoutType manuscriptLayoutType);
        ICsvRef GetCsvReference();
        int ManuscriptCount { get; }
    }
}

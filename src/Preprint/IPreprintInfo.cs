/*
 * The preprint list reached from IDocument. IPreprint exposes only its resource record through
 * GetReference. IPreprintInfo creates entries for a ManuscriptLayoutType, reads and deletes them
 * by index, counts them and holds a Visible flag.
 */
using Galsavo.Packaging.Hgs.ManuscriptLayout;
using Galsavo.Packaging.Hgs.Resource;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Preprint
{
    [Guid("E4511698-DE8C-4637-BAB9-DD817E4A6BFE"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPreprint
    {
        IReference GetReference();
    }

    [Guid("4788FC99-A0B7-4707-8B75-1082215231CA"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPreprintInfo
    {
        IPreprint GetPreprint(int index);
        IPreprint CreatePreprint(ManuscriptLayoutType manuscriptLayoutType);
        void DeletePreprint(int index);
        void DeleteAllPreprint();

        bool Visible { get; set; }
        int PreprintCount { get; }
    }
}

/*
 * Builds a post card document in memory, saves it to the third path, then loads that file into a
 * new package and prints what came back. The document gets an address manuscript with two
 * drawings: an address text block bound to CSV column 1, and a picture block that refers to the
 * picture file. The layout is also linked to the address CSV. Once reopened, the program lists the
 * title, each manuscript's drawing kinds, the picture names, the CSV name and the summed part
 * size. It returns 2 for a wrong argument count and 0 otherwise.
 */
using System;
using Galsavo.Packaging.Hgs;
using Galsavo.Packaging.Hgs.Document;
using Galsavo.Packaging.Hgs.Graphics;
using Galsavo.Packaging.Hgs.ManuscriptLayout;
using Galsavo.Packaging.Hgs.Resource.Csv;
using Galsavo.Packaging.Hgs.Resource.Picture;

// Usage: dotnet run --project example -- <picture file> <address csv> <package to write>
class Program
{
    static int Main(string[] args)
    {
        // Exactly three arguments are required; any other count prints the usage and exits before
        // any package is made.
        if (args.Length != 3)
        {
            Console.Error.WriteLine("usage: <picture file> <address csv> <package to write>");
            return 2;
        }

        // CreateDocument gives the package a fresh working package in memory, and every later call
        // goes through the returned document.
        GalsavoPackage package = new GalsavoPackage();
        IDocument document = package.CreateDocument(AppType.PostCardMakerApp);
        document.GetCoreProperties().Title = "New Year card";

        IManuscriptLayout layout = document.CreateManuscriptLayout();
        IGraphicsHost graphics = layout.CreateManuscript(ManuscriptLayoutType.Address).GetGraphics();
        // DrawGraphicsObj returns the common drawing interface, so the result is cast to the kind
        // that was requested.
        IAddressTextBlock name = (IAddressTextBlock)graphics.DrawGraphicsObj(GraphicsType.AddressTextBlock);
        name.AddressColumn = 1;
        name.SuffixText = " 様";

        // The resource info has to exist before GetPicInfo is called; the tests show that resource
        // getters throw RPNullObjectException on a document without it.
        document.CreateResourceInfo();
        IPic picture = document.GetPicInfo().CreatePic(args[0], null);
        IPictureImageBlock image = (IPictureImageBlock)graphics.DrawGraphicsObj(GraphicsType.PictureImageBlock);
        image.GetReference().AddPicRef(picture);

        ICsv csv = document.GetCsvInfo().CreateCsv(args[1]);
        // Setting Ref links the whole layout to this CSV, which the read-back below reports by
        // name.
        layout.GetCsvReference().Ref = csv;

        package.Save(args[2]);

        // A separate package instance reads the file just written, so the output reflects the
        // saved file rather than the in-memory state.
        GalsavoPackage reopened = new GalsavoPackage();
        reopened.Load(args[2]);
        IDocument read = reopened.GetDocument();
        Console.WriteLine("Title: " + read.GetCoreProperties().Title);
        IManuscriptLayout readLayout = read.GetManuscriptLayout();
        for (int i = 0; i < readLayout.ManuscriptCount; i++)
        {
            IManuscript manuscript = readLayout.GetManuscriptFromIndex(i);
            IGraphicsHost host = manuscript.GetGraphics();
            // The drawing count printed here is the host's total; the inner loop then names each
            // drawing's kind in index order.
            Console.WriteLine("Manuscript " + manuscript.ManuscriptLayoutType + ": " + host.GraphicsObjCount + " drawing(s)");
            for (int j = 0; j < host.GraphicsObjCount; j++)
            {
                Console.WriteLine("  " + host.GetGraphicsObjFromIndex(j).DrawingType);
            }
        }
        IPicInfo pictures = read.GetPicInfo();
        for (int i = 0; i < pictures.PicCount; i++)
        {
            Console.WriteLine("Picture: " + pictures.GetPicFromIndex(i).Name);
        }
        Console.WriteLine("Address CSV: " + readLayout.GetCsvReference().Ref.Name);
        // The size is summed from the reopened working package's parts, not taken from the file on
        // disk.
        Console.WriteLine("Package size: " + reopened.GetPackageByteSize() + " bytes");
        return 0;
    }
}

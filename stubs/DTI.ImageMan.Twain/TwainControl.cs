// Stand-in for the ImageMan TWAIN scanner library (a device driver layer, not rebuilt): the documents
// page (ucDocsAndFiles) names these types for its scanner menu; there is no scanner here.
namespace DTI.ImageMan.Twain
{
    /// <summary>The TWAIN session with a scanner.</summary>
    public class TwainControl { }

    /// <summary>A TWAIN source (a scanner) as the library names it.</summary>
    public class Identity { }
}

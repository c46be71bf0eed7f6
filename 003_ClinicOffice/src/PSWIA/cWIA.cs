namespace PSWIA
{
    /// <summary>
    /// The program's wrapper round Windows Image Acquisition (scanners and cameras), a device layer that is not
    /// rebuilt: the documents page (ucDocsAndFiles) names it for its scanner menu; there is no scanner here.
    /// </summary>
    public class cWIA { }
}

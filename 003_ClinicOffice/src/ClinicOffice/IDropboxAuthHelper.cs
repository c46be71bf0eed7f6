using System.Threading.Tasks;

namespace ClinicOffice
{
    /// <summary>A way to sign in to Dropbox in a browser control: gives the access token the sign-in returns.</summary>
    public interface IDropboxAuthHelper
    {
        string AccessToken { get; }
        Task<string> GetAccessTokenAsync();
    }
}

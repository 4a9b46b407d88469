namespace id.go.torlator.fenlerio.adminduk.Helper
{
    /// <summary>
    /// Kept for AuthController: passwords are checked by the REST server, nothing is encrypted here.
    /// </summary>
    public class CryptoHelper
    {
    }
}

namespace Psn
{
    /// <summary>
    /// A clinic's DOJO card-not-present (MOTO) account, as frmDOJOMOTOSetup.GetConfigForClinic hands it out. The
    /// setup screen names only the type: none of its members is read yet, so it holds none.
    /// </summary>
    public class cDOJOMOTOConfig
    {
    }
}

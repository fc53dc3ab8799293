namespace PelroMex.Common
{
    /// <summary>
    /// The buttons an IntelMessageBox shows.
    /// </summary>
    public enum IntelMessageBoxButton
    {
        None,
        Ok,
        OKCancel,
        YesNo,
        YesNoCancel,
        Yes_No_YesToAll_NoToAll
    }
}

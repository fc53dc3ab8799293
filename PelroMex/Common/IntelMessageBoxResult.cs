namespace PelroMex.Common
{
    /// <summary>
    /// The button that closed an IntelMessageBox; None when no button did.
    /// </summary>
    public enum IntelMessageBoxResult
    {
        None,
        Ok,
        Cancel,
        Yes,
        No,
        YesToAll,
        NoToAll
    }
}

namespace PelroMex.Common
{
    /// <summary>
    /// The image of an IntelMessageBox.
    /// </summary>
    public enum IntelMessageBoxImage
    {
        None
    }
}

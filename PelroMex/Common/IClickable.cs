namespace PelroMex.Common
{
    /// <summary>
    /// Marks a control that can be clicked.
    /// </summary>
    public interface IClickable
    {
    }
}

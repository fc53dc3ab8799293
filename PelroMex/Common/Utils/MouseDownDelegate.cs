namespace PelroMex.Common.Utils
{
    /// <summary>
    /// Reports the item chosen in a list or tab control.
    /// </summary>
    public delegate void MouseDownDelegate(string item);
}

namespace PelroMex.Common.Delegates
{
    /// <summary>
    /// Reports the title of the tab or sub-tab that was clicked.
    /// </summary>
    public delegate void MouseClickDelegate(string selected);
}

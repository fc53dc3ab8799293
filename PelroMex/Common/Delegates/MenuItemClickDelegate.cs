namespace PelroMex.Common.Delegates
{
    /// <summary>
    /// Reports the index of the menu option chosen; true accepts the choice.
    /// </summary>
    public delegate bool MenuItemClickDelegate(int index);
}

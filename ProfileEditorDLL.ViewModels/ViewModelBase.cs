/*
 * Exposes the inherited NotifyPropertyChanged as OnPropertyChanged, so derived view models can
 * raise change notifications.
 */
using PelroMex.Common;

namespace ProfileEditorDLL.ViewModels
{
    //-----------------------------------------------------------------------------
    public class ViewModelBase : BaseViewModel
    {
        protected void OnPropertyChanged(string propertyName)
        {
            this.NotifyPropertyChanged(propertyName);
        }
    }
    //-----------------------------------------------------------------------------
}

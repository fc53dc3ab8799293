/*
 * Carries a title and a block of plugin information text for display. Both values are set once by
 * the constructor and have private setters, so they never change and raise no notifications.
 */
namespace ProfileEditorDLL.ViewModels
{
    //-----------------------------------------------------------------------------
    public class PluginInfoViewModel : ViewModelBase
    {

        #region -- Construct/Destruct -----------------------------------------------
        public PluginInfoViewModel(string info, string title)
        {
            this.FileContent = info;
            this.Title = title;
        }
        #endregion

        #region -- Properties (Public) ----------------------------------------------
        /// <summary>
        /// Holds the constructor's info argument exactly as given; nothing here reads or formats
        /// it.
        /// </summary>
        public string FileContent { get; private set; }

        public string Title { get; private set; }
        #endregion

    }
    //-----------------------------------------------------------------------------
}

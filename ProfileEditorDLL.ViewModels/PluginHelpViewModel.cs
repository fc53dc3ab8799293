/*
 * Backs a help view that shows a single page. It holds the page address and a title, and each
 * raises a property-change notification through the base class when it changes. It also exposes a
 * command meant to be bound to a navigating event. That command lets navigation to the current
 * address proceed, cancels any other navigation, and passes non-file addresses to Process.Start.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Navigation;
using PelroMex.Common;

namespace ProfileEditorDLL.ViewModels {
    //----------------------------------------------------------------------------------
    public class PluginHelpViewModel : ViewModelBase {

        #region -- Construct/Destruct -----------------------------------------------
        /// <summary>
        /// Each setter notifies only on a real change, so the initial assignments here raise
        /// notifications only if the values differ from the defaults.
        /// </summary>
        public PluginHelpViewModel(Uri link, string title) {
            this.Title = title;
            this.CurrentUri = link;
        }
        #endregion

        #region -- Properties (Public) ----------------------------------------------
        private Uri _CurrentUri;
        public Uri CurrentUri {
            get {
                return _CurrentUri;
            }
            set {
                // Uri overloads the equality operators, so assigning an equal address does not
                // raise a notification.
                if (value != _CurrentUri) {
                    _CurrentUri = value;
                    OnPropertyChanged("CurrentUri");
                }
            }
        }

        private string _Title;
        public string Title {
            get {
                return _Title;
            }
            set {
                if (value != _Title) {
                    _Title = value;
                    OnPropertyChanged("Title");
                }
            }
        }
        #endregion

        #region -- Properties (ICommands) --------------------------------------------
        public ICommand NavigatingCommand {
            get {
                // A new RelayCommand is created on every read of this property, so callers should
                // bind to it rather than compare instances.
                return new RelayCommand((x) => {
                    var arg = x as NavigatingCancelEventArgs;

                    // The help page itself loads; every other navigation is cancelled, so the
                    // help view never leaves it.
                    if ((arg == null) || (arg.Uri == this.CurrentUri)) {
                        return;
                    }

                    arg.Cancel = true;

                    // File addresses are cancelled and not opened. Any other cancelled address,
                    // such as an http link, is handed to Process.Start as its absolute string.
                    if (!arg.Uri.IsFile) {
                        Process.Start(arg.Uri.AbsoluteUri);
                    }
                });
            }
        }
        #endregion
    }
    //----------------------------------------------------------------------------------
}

/*
 * View model for a lock/unlock toggle: LockUnlockCommand flips IsLock, and the IsLock setter also
 * announces LockPicture and LockUnlockToolTip, since both are computed from the lock flag on every
 * read. LockPicture turns the lock or unlock icon resource into PNG bytes in memory and loads them
 * into a new BitmapImage on each read. The command is created on first access and reused until
 * Cleanup drops it.
 */
using System.Windows.Input;
using PluginSupport.Commands;
using System.Windows.Media.Imaging;
using System.IO;

namespace PluginSupport.ViewModels
{
    public class LockUnlockViewModel : NotifyPropertyChangedBase
    {
        private bool _isLockButtonVisible = true;
        public bool IsLockButtonVisible
        {
            get { return _isLockButtonVisible; }
            set 
            {
                // Returning early on an unchanged value keeps bindings from being told of changes
                // that did not happen.
                if (_isLockButtonVisible == value) return;
                _isLockButtonVisible = value;
                OnPropertyChanged("IsLockButtonVisible");
                // Also raising IsLock makes controls bound to it re-read the value when visibility
                // changes.
                OnPropertyChanged("IsLock");
            }
        }

        private bool _isLock = true;
        public bool IsLock
        {
            get { return _isLock; }
            set 
            {
                if (_isLock == value) return;
                _isLock = value;
                OnPropertyChanged("IsLock");
                OnPropertyChanged("LockPicture");
                OnPropertyChanged("LockUnlockToolTip");
            }
        }

        public BitmapSource LockPicture
        {
            get 
            {
                MemoryStream memoryStream = new MemoryStream();                
                // The icon and bitmap read here are new GDI objects, released once saved.
                if (_isLock)
                {
                    using (System.Drawing.Icon icon = Properties.Resources.LockWindow)
                    using (System.Drawing.Bitmap bitmap = icon.ToBitmap())
                        bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                }
                else
                {
                    using (System.Drawing.Icon icon = Properties.Resources.UnlockWindow)
                    using (System.Drawing.Bitmap bitmap = icon.ToBitmap())
                        bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                }

                // Save leaves the stream at its end; without rewinding, the BitmapImage would read
                // no data.
                memoryStream.Position = 0;
                BitmapImage bmpImage = new BitmapImage();
                bmpImage.BeginInit();
                // OnLoad decodes the whole stream during EndInit, so the image no longer reads
                // from the stream afterwards.
                bmpImage.CacheOption = BitmapCacheOption.OnLoad;
                bmpImage.StreamSource = memoryStream;
                bmpImage.EndInit();

                return bmpImage;           
            }
        }

        public string LockUnlockToolTip
        {
            get
            {
                string toolTip=string.Empty;
                if (IsLock)
                    toolTip = Properties.Resources.LockUnlockViewModel_LockToolTip;
                else
                    toolTip = Properties.Resources.LockUnlockViewModel_UnlockToolTip;

                return toolTip;
            } 
        }

        private RelayCommand<object> _lockUnlockCommand = null;
        public void Cleanup()
        {
            // The next LockUnlockCommand read then builds a new command.
            _lockUnlockCommand = null;
        }

        public ICommand LockUnlockCommand
        {
            get
            {
                if (_lockUnlockCommand == null)
                    _lockUnlockCommand = new RelayCommand<object>
                        (o =>
                        {                            
                            // The parameter is ignored and no predicate is given, so CanExecute is
                            // always true; going through the property raises the notifications.
                            IsLock = !IsLock;
                        }
                    );
                return _lockUnlockCommand;
            }
        }
    }
}

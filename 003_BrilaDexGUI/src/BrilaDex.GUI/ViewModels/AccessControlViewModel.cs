/*
 * Backs an access-control panel: four password strings bound to the view, plus read-only and
 * password-required flags read from the access level of a container-provided PmControls. Two
 * lazily built commands pass these strings to MainCore.Instance to toggle read-only mode or change
 * the password, then blank the fields. ReInitViewFields must run before any setter or flag is
 * read, since setters call Equals on the backing string and the flags dereference Core.
 * Core_PropertyChanged re-notifies every bound property after outside state changes.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Core;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared;
using Windows = System.Windows;

namespace BrilaDex.GUI.ViewModels
{
    public partial class AccessControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Assigned from the SimpleIoc container in ReInitViewFields; ClientReadonly and
        /// PassRequired read its AccessLevel.Status flags.
        /// </summary>
        PmControls Core;


        //bindable properties

        string _currentPwd;
        public string CurrentPwd
        {
            get { return _currentPwd; }
            set
            {
                // Notifies only on an actual change; Equals is called on the old value, so the
                // field must hold a string rather than null, which ReInitViewFields ensures.
                if (!_currentPwd.Equals(value))
                {
                    _currentPwd = value;
                    RaisePropertyChanged("CurrentPwd");
                }
            }
        }

        string _oldPwd;
        public string OldPwd
        {
            get { return _oldPwd; }
            set
            {
                if (!_oldPwd.Equals(value))
                {
                    _oldPwd = value;
                    RaisePropertyChanged("OldPwd");
                    // The enabled state of the change-password button depends on this field, so
                    // the view is told to re-query it as well.
                    RaisePropertyChanged("BtnChangePwdIsEnabled");
                }
            }
        }

        string _newPwd;
        public string NewPwd
        {
            get { return _newPwd; }
            set
            {
                if (!_newPwd.Equals(value))
                {
                    _newPwd = value;
                    RaisePropertyChanged("NewPwd");
                    RaisePropertyChanged("BtnChangePwdIsEnabled");
                }
            }
        }

        string _newPwdRepeat;
        public string NewPwdRepeat
        {
            get { return _newPwdRepeat; }
            set
            {
                if (!_newPwdRepeat.Equals(value))
                {
                    _newPwdRepeat = value;
                    RaisePropertyChanged("NewPwdRepeat");
                    RaisePropertyChanged("BtnChangePwdIsEnabled");
                }
            }
        }

        //button bound state properties
        public bool ClientReadonly
        { get { return Core.AccessLevel.Status.HasFlag(LoginState.READONLY); } }

        public bool PassRequired
        { get { return Core.AccessLevel.Status.HasFlag(LoginState.PassRequired); } }

        public bool BtnChangePwdIsEnabled
        {
            // Example: with PassRequired set, an empty OldPwd gives false even if both new entries
            // match; without it, NewPwd and NewPwdRepeat both empty compare equal and give true.
            get
            {
                //must have PassRequired
                if (PassRequired)
                {
                    //old password is not empty
                    return (!String.IsNullOrEmpty(OldPwd)) &&
                        //new passwords match
                        (NewPwd.Equals(NewPwdRepeat));
                }
                return (NewPwd.Equals(NewPwdRepeat));
            }
        }


        //command fields

        void ReInitViewFields()
        {
            Core = SimpleIoc.Default.GetInstance<PmControls>();
            // Empty strings rather than null keep the Equals calls in the setters and in
            // BtnChangePwdIsEnabled from failing.
            _currentPwd = String.Empty;
            _oldPwd = String.Empty;
            _newPwd = String.Empty;
            _newPwdRepeat = String.Empty;
        }

        RelayCommand _btnSetClientReadonlyCmd;
        public ICommand SetReadonlyCmd
        {
            get
            {
                // Built on first access and then cached, so the view binds to the same command
                // instance every time.
                return _btnSetClientReadonlyCmd
                  ?? (_btnSetClientReadonlyCmd = new RelayCommand(
                 () => BtnSetClientReadonlyExecute()));
            }
        }

        RelayCommand _btnChangePasswordCmd;
        public ICommand ChangePasswordCmd
        {
            get
            {
                return _btnChangePasswordCmd
                  ?? (_btnChangePasswordCmd = new RelayCommand(
                 () => BtnChangePasswordExecute()));
            }
        }

        private void BtnSetClientReadonlyExecute()
        {
            // Requests the opposite of the current read-only state, passing CurrentPwd along.
            MainCore.Instance.SetClientReadonly(!ClientReadonly, CurrentPwd);
            // Clearing through the setters instead of the fields raises change notifications, so
            // the view's boxes empty.
            CurrentPwd = String.Empty;
            OldPwd = String.Empty;
            NewPwd = String.Empty;
            NewPwdRepeat = String.Empty;
            // ClientReadonly is computed from Core and has no setter, so its change must be
            // announced explicitly.
            RaisePropertyChanged("ClientReadonly");
        }

        private void BtnChangePasswordExecute()
        {
            // Repeats the match check from BtnChangePwdIsEnabled; on a mismatch nothing is sent
            // and the entries stay as typed.
            if (NewPwd.Equals(NewPwdRepeat))
            {
                MainCore.Instance.SetPassword(OldPwd, NewPwd);
                CurrentPwd = String.Empty;
                OldPwd = String.Empty;
                NewPwd = String.Empty;
                NewPwdRepeat = String.Empty;
            }
        }

        internal void Core_PropertyChanged()
        {
            // Re-raising every name makes the view reread the computed flags and button state,
            // which no setter announces when the core state changes.
            RaisePropertyChanged("ClientReadonly");
            RaisePropertyChanged("CurrentPwd");
            RaisePropertyChanged("OldPwd");
            RaisePropertyChanged("NewPwd");
            RaisePropertyChanged("NewPwdRepeat");
            RaisePropertyChanged("PassRequired");
            RaisePropertyChanged("BtnChangePwdIsEnabled");
        }
    }
}

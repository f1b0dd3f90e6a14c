/*
 * Builds password, read-only and subscription actions for the server, and runs the TCP transfers
 * of G-code and 3D model data along with the loading progress window. Password actions carry UTF-8
 * hashes, or an unhashed array of HashSize bytes where no password applies. HandleRenderingData
 * starts two listeners that poll every 500 ms until their ports are set, then block inside the
 * receive calls. InitializeNotificationWindow subscribes HandleControlsUpdated, which updates the
 * percentage and calls DestroyNotificationWindow once neither the loading nor the processing LED
 * is above zero.
 */
namespace BrilaDex.GUI.Core {
    using BrilaDex.GUI.Constants;
    using BrilaDex.GUI.Enumerations;
    using BrilaDex.GUI.Helpers;
    using BrilaDex.GUI.Models;
    using BrilaDex.GUI.Network;
    using BrilaDex.GUI.ViewModels;
    using BrilaDex.GUI.Views;
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Models;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using GalaSoft.MvvmLight.Ioc;
    using PMExHandler = BrilaDex.GUI.Shared.Core.PMExceptionHandler;
    using StandardIDs = BrilaDex.GUI.Shared.Models.PMID;
    using Local = BrilaDex.GUI.Local.Properties;

    public partial class MainCore {

        internal void SetPassword(string oldPwd, string newPwd) {
            // The old and new passwords are hashed by CreateChangePwdAction before dispatch, so
            // plain text never goes into the action.
            this._commandDispatcher.SendAction(this.CreateChangePwdAction(oldPwd, newPwd));
        }

        private static AccessControlSetReadonlyAction CreateSetReadOnlyAction(bool isCancelled, object arg) {
            // When not cancelled, arg must be a string: any other type fails the cast, and a null
            // string makes Encoding.UTF8.GetBytes throw.
            var password = isCancelled ? new byte[BrilaDex.GUI.Constants.PMConstants.HashSize] : UtilityMethods.GetHash(Encoding.UTF8.GetBytes((string)arg));
            return new AccessControlSetReadonlyAction(password, isCancelled);
        }

        private AccessControlChangePwdAction CreateChangePwdAction(string oldPwd, string newPwd)
        {
            //send first old password & then new password.
            byte[] pwdOld = (!this._pmControlsService.GetFileInfo().Flags.HasFlag(PMFileGeneralFlags.PassRequired)) ? new byte[BrilaDex.GUI.Constants.PMConstants.HashSize] : UtilityMethods.GetHash(Encoding.UTF8.GetBytes(oldPwd));
            // A null or empty new password yields the unhashed HashSize array rather than the hash
            // of an empty string.
            byte[] pwdNew = string.IsNullOrEmpty(newPwd) ? new byte[BrilaDex.GUI.Constants.PMConstants.HashSize] : UtilityMethods.GetHash(Encoding.UTF8.GetBytes(newPwd));
            return new AccessControlChangePwdAction(pwdOld, pwdNew);
        }
        
        private SubscribeAction CreateSubscribeAction(HashSet<CompositeID> compositeIDs) {
            if (compositeIDs != null && compositeIDs.Count > 0) {
                // The packet length is the header plus one ControlIDSize per ID, e.g. three IDs
                // give CMDHeaderSize + 3 * ControlIDSize.
                CMDHeader header = new CMDHeader(
                    packetLength: (ushort)(BrilaDex.GUI.Constants.PMConstants.CMDHeaderSize + (BrilaDex.GUI.Constants.PMConstants.ControlIDSize * compositeIDs.Count)),
                    command: PMCommand.SubscribeAction,
                    modifiers: CMDModifiers.Default);

                //Creating controlIds from compositeIds
                ControlId[] controlIds = new ControlId[compositeIDs.Count];
                // The index i fills controlIds in the set's enumeration order, so control order in
                // the packet follows the HashSet's order.
                int i = 0;
                foreach (CompositeID compositeId in compositeIDs) {
                    var controlId = new ControlId(
                        indexNumber: compositeId.IndexNumber,
                        type: compositeId.ControlType,
                        unitConversionNecessary: false);
                    
                    controlIds[i] = controlId;
                    ++i;
                }
                return new SubscribeAction(header, controlIds);
            } else {
                // A null or empty set produces no action, so callers must check the result for
                // null.
                return null;
            }
        }
        
        public void ExecuteFileReadyAction(object sender, EventArgs<bool> e) {
            // Rendering starts only when the event reports true; it sends the file path, raw
            // bytes, total string count and hash.
            if (e.Data == true) {
                //Start rendering current cigar.
                this._commandDispatcher.SendRenderingPathToVisualizer(this._pmControlsService.GetStringValue(PMID.FilePathID), 
                    this._pmControlsService.CurrentFile.FileBytes, (int)this._pmControlsService.GetValue(PMID.TotalStringsCountID), this._pmControlsService.CurrentFile.Hash);
            }
        }
        
        public void ExecuteFileBodyAction(GCodeFile file) {
            // Each call creates a new client and overwrites the field, subscribing
            // HandleNotifications on it.
            this._gCodeSendClient = new TCPClient();
            this._gCodeSendClient.NotificationSent += this.HandleNotifications;

            // The task is created unstarted so the fault continuation is attached before Start
            // runs it.
            Task fileLoadingTask = new Task(() => {
                this._gCodeSendClient.SendBigGCodeToServer(this.SrvIP, FileGCodeOutPort, file);
            });
            fileLoadingTask.ContinueWith(task => {
                // Returning true marks every inner exception handled, so a failed send is not
                // rethrown as an unobserved task exception and is not reported here.
                task.Exception.Handle(x => {
                    return true;
                });
            }, TaskContinuationOptions.OnlyOnFaulted);
            fileLoadingTask.Start();
        }
        
        public void HandleRenderingData() {
            // Both listeners run concurrently on separate tasks and each returns on its own.
            UtilityMethods.StartNewTask(new Action(ListenToCigar), null);
            UtilityMethods.StartNewTask(new Action(Listen3DModel), null);
        }
        
        private void InitializeNotificationWindow() {
            // Nothing is created if a window already exists, there is no main window, or settings
            // are open.
            if (this._loadingProgressViewModel != null || this._mainWindowView == null ||
                this._visualState.SettingsAreOpen) {
                return;
            }

            this._loadingProgressViewModel = new ProgressViewModel(
                processInfo: this._languageDictionary[BrilaDex.GUI.Local.Properties.Local.Processing] as string, 
                pauseAvailable: true, 
                owner: this._mainWindowView);

            this._loadingProgressView = new ProgressView();
            this._loadingProgressView.Owner = this._mainWindowView;
            this._loadingProgressView.ShowInTaskbar = false;
            this._loadingProgressView.DataContext = this._loadingProgressViewModel;

            this._mainWindowView.LocationChanged += 
                new EventHandler(this._loadingProgressViewModel.mainWindow_LocationChanged);

            this._loadingProgressViewModel.ProcessCancelled += this.OnProcessCancelled;
            // This subscription is removed in DestroyNotificationWindow, so progress updates stop
            // when the window goes away.
            ControlsUpdated += this.HandleControlsUpdated;

            this._loadingProgressView.Show();
            // Showing the progress window can take focus; activating the main window brings it
            // back to the foreground.
            Application.Current.MainWindow.Activate();
        }

        private void OnProcessCancelled(object sender, EventArgs e) {
            // The window is torn down first; the file is closed only while the loading LED is
            // still above zero, then CancelID is sent with value 1.
            this.DestroyNotificationWindow();
            if (this._pmControlsService.GetValue(StandardIDs.LEDFileLoadingID) > 0) {
                this.CloseCurrentFile();
            }
            this.SendControlAction(new ControlAction(StandardIDs.CancelID, 1d, "", CMDModifiers.Default));
        }
        
        private void DestroyNotificationWindow() {
            if (this._loadingProgressViewModel != null) {
                // Every step checks for null, so this can run when no window was ever created or
                // after a previous teardown.
                this._loadingProgressViewModel.ProcessCancelled -= this.OnProcessCancelled;
            }
            ControlsUpdated -= this.HandleControlsUpdated;
            if (this._loadingProgressView != null) {
                this._visualState.FileLoadingStage = FileOpeningStage.Default;
                // Dispatcher.Invoke closes the view synchronously on the main window's thread,
                // whichever thread raised the update.
                this._mainWindowView.Dispatcher.Invoke(new Action(this.CloseProgressView), new object[0]);
            }
            // Clearing both fields lets the next InitializeNotificationWindow call build a new
            // window.
            this._loadingProgressView = null;
            this._loadingProgressViewModel = null;
        }
        
        private void HandleControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e) {
            if ((this._pmControlsService.GetValue(StandardIDs.LEDFileLoadingID) > 0) || 
                (this._pmControlsService.GetValue(StandardIDs.LEDFileProcessingID) > 0)) {
                if (this._loadingProgressViewModel != null) {
                    double curReceivedLines = this._pmControlsService.GetValue(StandardIDs.CurStringNumberID);
                    double totalLines = this._pmControlsService.GetValue(StandardIDs.TotalStringsCountID);
                    // A zero total is skipped, because the division would give NaN or infinity and
                    // Convert.ToInt32 cannot convert those.
                    if (totalLines > 0) {
                        this._visualState.FileLoadingStage = FileOpeningStage.Processing;
                        // Example: 250 of 1000 lines gives 25; Convert.ToInt32 rounds to the
                        // nearest integer, with halves going to the even value.
                        int newValue = Convert.ToInt32(curReceivedLines / totalLines * 100);
                        this._loadingProgressViewModel.CurrentProgress = newValue;
                    }
                }
            } else {
                this.DestroyNotificationWindow();
            }
        }

        private void ListenToCigar() {
            // Polls until the receive port has been set to a positive value.
            while (FileGCodeInPort <= 0) {
                Thread.Sleep(500);
            }
            // Returns when the file already has lines and the processed count is zero or equals
            // LinesCount; it goes on to receive only when LinesCount is 0 or processing stopped
            // partway.
            if (this._pmControlsService.CurrentFile.LinesCount != 0 &&
                !(this._pmControlsService.GetValue(StandardIDs.LinesProcessedID) > 0 &&
                  this._pmControlsService.CurrentFile.LinesCount != this._pmControlsService.GetValue(StandardIDs.LinesProcessedID))) {
                return;
            }
            if (this._mainWindowView != null) {
                this._visualState.ReceivingGCode = true;
            }
            this._gCodeReceiveClient = new TCPClient();
            this._gCodeReceiveClient.NotificationSent += this.HandleNotifications;
            // The handler is detached while ReceiveCodeFromServer blocks, so file loads during the
            // receive do not trigger ExecuteFileReadyAction, and reattaching afterwards leaves a
            // single subscription.
            this._fileOperationsService.NewFileLoaded -= this.ExecuteFileReadyAction;
            this._gCodeReceiveClient.ReceiveCodeFromServer(SrvIP, FileGCodeInPort);
            this._fileOperationsService.NewFileLoaded += this.ExecuteFileReadyAction;
            if (SimpleIoc.Default.IsRegistered<GCodeControlViewModel>()) {
                // After the receive, the G-code view model's list is replaced with an empty one if
                // that view model is registered.
                SimpleIoc.Default.GetInstance<GCodeControlViewModel>().GCodeArray = new List<GCodeString>();
            }
            if (this._mainWindowView != null) {
                this._visualState.ReceivingGCode = false;
            }
        }

        private void Listen3DModel() {
            // Constructing PMExHandler records the message at info level; the instance is not
            // kept.
            new PMExHandler("3D model listener started.", PMExHandler.Level.ExcptInfo, "");
            if (this._visualState.VisualDisabled) {
                new PMExHandler(Local::Local.HandleVisualDisabled, PMExHandler.Level.ExcptInfo, "");
                return;
            }
            if (this._visualControl == null) {
                new PMExHandler(Local::Local.HandleVisualNotInitialized, PMExHandler.Level.ExcptInfo, "");
                return;
            }
            // Waits both for a positive port and for the preview view model to report initialized
            // visualization.
            while (File3DPort <= 0 || !this._previewViewModel.IsVisualizationInitialized) {
                Thread.Sleep(500);
            }
            new PMExHandler("3D model port is available.", PMExHandler.Level.ExcptInfo, "");

            if (this._model3DReceiveClient != null) {
                // The previous client's handler is detached so that client stops raising
                // notifications here.
                this._model3DReceiveClient.NotificationSent -= this.HandleNotifications;
                this._model3DReceiveClient = null;
            }
            this._model3DReceiveClient = new TCPClient();
            this._model3DReceiveClient.NotificationSent += this.HandleNotifications;

            // Receiving3DModel is true only for the duration of the blocking Receive3DFromServer
            // call.
            this._visualState.Receiving3DModel = true;
            new PMExHandler("Receiving 3D model.", PMExHandler.Level.ExcptInfo, "");
            this._model3DReceiveClient.Receive3DFromServer(SrvIP, File3DPort, this._visualControl);
            new PMExHandler("3D model received.", PMExHandler.Level.ExcptInfo, "");
            this._visualState.Receiving3DModel = false;
        }
    }
}

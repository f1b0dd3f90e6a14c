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
            this.BBIGBOLEIMDAEGHOGFEKIJCBDHOLIDOJNHHC.SendAction(this.CreateChangePwdAction(oldPwd, newPwd));
        }

        private static AccessControlSetReadonlyAction CreateSetReadOnlyAction(bool isCancelled, object arg) {
            var password = isCancelled ? new byte[BrilaDex.GUI.Constants.PMConstants.HashSize] : UtilityMethods.GetHash(Encoding.UTF8.GetBytes((string)arg));
            return new AccessControlSetReadonlyAction(password, isCancelled);
        }

        private AccessControlChangePwdAction CreateChangePwdAction(string oldPwd, string newPwd)
        {
            //send first old password & then new password.
            byte[] pwdOld = (!this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetFileInfo().Flags.HasFlag(PMFileGeneralFlags.PassRequired)) ? new byte[BrilaDex.GUI.Constants.PMConstants.HashSize] : UtilityMethods.GetHash(Encoding.UTF8.GetBytes(oldPwd));
            byte[] pwdNew = string.IsNullOrEmpty(newPwd) ? new byte[BrilaDex.GUI.Constants.PMConstants.HashSize] : UtilityMethods.GetHash(Encoding.UTF8.GetBytes(newPwd));
            return new AccessControlChangePwdAction(pwdOld, pwdNew);
        }
        
        private SubscribeAction CreateSubscribeAction(HashSet<CompositeID> compositeIDs) {
            if (compositeIDs != null && compositeIDs.Count > 0) {
                CMDHeader header = new CMDHeader(
                    packetLength: (ushort)(BrilaDex.GUI.Constants.PMConstants.CMDHeaderSize + (BrilaDex.GUI.Constants.PMConstants.ControlIDSize * compositeIDs.Count)),
                    command: PMCommand.SubscribeAction,
                    modifiers: CMDModifiers.Default);

                //Creating controlIds from compositeIds
                ControlId[] controlIds = new ControlId[compositeIDs.Count];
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
                return null;
            }
        }
        
        public void ExecuteFileReadyAction(object sender, EventArgs<bool> e) {
            if (e.Data == true) {
                //Start rendering current cigar.
                this.BBIGBOLEIMDAEGHOGFEKIJCBDHOLIDOJNHHC.SendRenderingPathToVisualizer(this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetStringValue(PMID.FilePathID), 
                    this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.CurrentFile.FileBytes, (int)this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(PMID.TotalStringsCountID), this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.CurrentFile.Hash);
            }
        }
        
        public void ExecuteFileBodyAction(GCodeFile file) {
            this.AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF = new TCPClient();
            this.AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF.NotificationSent += this.HandleNotifications;

            Task fileLoadingTask = new Task(() => {
                this.AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF.SendBigGCodeToServer(this.SrvIP, FileGCodeOutPort, file);
            });
            fileLoadingTask.ContinueWith(task => {
                task.Exception.Handle(x => {
                    return true;
                });
            }, TaskContinuationOptions.OnlyOnFaulted);
            fileLoadingTask.Start();
        }
        
        public void HandleRenderingData() {
            UtilityMethods.StartNewTask(new Action(ListenToCigar), null);
            UtilityMethods.StartNewTask(new Action(Listen3DModel), null);
        }
        
        private void InitializeNotificationWindow() {
            if (this.BDEDCOINIJAPFCOHEJNNENLECKHLGLFHIGFO != null || this.JFAOFCGEALJMJPIBPEGMPBPKHHEGKAMHIFMC == null ||
                this.OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.SettingsAreOpen) {
                return;
            }

            this.BDEDCOINIJAPFCOHEJNNENLECKHLGLFHIGFO = new ProgressViewModel(
                processInfo: this.MHOLAKMDIDHNPJJNLJDECFCLGBHKJDGDHHPB[BrilaDex.GUI.Local.Properties.Local.Processing] as string, 
                pauseAvailable: true, 
                owner: this.JFAOFCGEALJMJPIBPEGMPBPKHHEGKAMHIFMC);

            this.DDFJEALNKOPCFGGPGHJFFFCDFHBLGLIHGLBJ = new ProgressView();
            this.DDFJEALNKOPCFGGPGHJFFFCDFHBLGLIHGLBJ.Owner = this.JFAOFCGEALJMJPIBPEGMPBPKHHEGKAMHIFMC;
            this.DDFJEALNKOPCFGGPGHJFFFCDFHBLGLIHGLBJ.ShowInTaskbar = false;
            this.DDFJEALNKOPCFGGPGHJFFFCDFHBLGLIHGLBJ.DataContext = this.BDEDCOINIJAPFCOHEJNNENLECKHLGLFHIGFO;

            this.JFAOFCGEALJMJPIBPEGMPBPKHHEGKAMHIFMC.LocationChanged += 
                new EventHandler(this.BDEDCOINIJAPFCOHEJNNENLECKHLGLFHIGFO.mainWindow_LocationChanged);

            this.BDEDCOINIJAPFCOHEJNNENLECKHLGLFHIGFO.ProcessCancelled += this.OnProcessCancelled;
            ControlsUpdated += this.HandleControlsUpdated;

            this.DDFJEALNKOPCFGGPGHJFFFCDFHBLGLIHGLBJ.Show();
            Application.Current.MainWindow.Activate();
        }

        private void OnProcessCancelled(object sender, EventArgs e) {
            this.DestroyNotificationWindow();
            if (this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(StandardIDs.LEDFileLoadingID) > 0) {
                this.CloseCurrentFile();
            }
            this.SendControlAction(new ControlAction(StandardIDs.CancelID, 1d, "", CMDModifiers.Default));
        }
        
        private void DestroyNotificationWindow() {
            if (this.BDEDCOINIJAPFCOHEJNNENLECKHLGLFHIGFO != null) {
                this.BDEDCOINIJAPFCOHEJNNENLECKHLGLFHIGFO.ProcessCancelled -= this.OnProcessCancelled;
            }
            ControlsUpdated -= this.HandleControlsUpdated;
            if (this.DDFJEALNKOPCFGGPGHJFFFCDFHBLGLIHGLBJ != null) {
                this.OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.FileLoadingStage = FileOpeningStage.Default;
                this.JFAOFCGEALJMJPIBPEGMPBPKHHEGKAMHIFMC.Dispatcher.Invoke(new Action(this.CloseProgressView), new object[0]);
            }
            this.DDFJEALNKOPCFGGPGHJFFFCDFHBLGLIHGLBJ = null;
            this.BDEDCOINIJAPFCOHEJNNENLECKHLGLFHIGFO = null;
        }
        
        private void HandleControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e) {
            if ((this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(StandardIDs.LEDFileLoadingID) > 0) || 
                (this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(StandardIDs.LEDFileProcessingID) > 0)) {
                if (this.BDEDCOINIJAPFCOHEJNNENLECKHLGLFHIGFO != null) {
                    double curReceivedLines = this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(StandardIDs.CurStringNumberID);
                    double totalLines = this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(StandardIDs.TotalStringsCountID);
                    if (totalLines > 0) {
                        this.OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.FileLoadingStage = FileOpeningStage.Processing;
                        int newValue = Convert.ToInt32(curReceivedLines / totalLines * 100);
                        this.BDEDCOINIJAPFCOHEJNNENLECKHLGLFHIGFO.CurrentProgress = newValue;
                    }
                }
            } else {
                this.DestroyNotificationWindow();
            }
        }

        private void ListenToCigar() {
            while (FileGCodeInPort <= 0) {
                Thread.Sleep(500);
            }
            if (this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.CurrentFile.LinesCount != 0 &&
                !(this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(StandardIDs.LinesProcessedID) > 0 &&
                  this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.CurrentFile.LinesCount != this.LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(StandardIDs.LinesProcessedID))) {
                return;
            }
            if (this.JFAOFCGEALJMJPIBPEGMPBPKHHEGKAMHIFMC != null) {
                this.OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.ReceivingGCode = true;
            }
            this.CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON = new TCPClient();
            this.CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON.NotificationSent += this.HandleNotifications;
            this.HJPGCHEEACPDJECPOMOGIBCGKDNBLPNFJPGH.NewFileLoaded -= this.ExecuteFileReadyAction;
            this.CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON.ReceiveCodeFromServer(SrvIP, FileGCodeInPort);
            this.HJPGCHEEACPDJECPOMOGIBCGKDNBLPNFJPGH.NewFileLoaded += this.ExecuteFileReadyAction;
            if (SimpleIoc.Default.IsRegistered<GCodeControlViewModel>()) {
                SimpleIoc.Default.GetInstance<GCodeControlViewModel>().GCodeArray = new List<GCodeString>();
            }
            if (this.JFAOFCGEALJMJPIBPEGMPBPKHHEGKAMHIFMC != null) {
                this.OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.ReceivingGCode = false;
            }
        }

        private void Listen3DModel() {
            new PMExHandler("3D model listener started.", PMExHandler.Level.ExcptInfo, "");
            if (this.OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.VisualDisabled) {
                new PMExHandler(Local::Local.HandleVisualDisabled, PMExHandler.Level.ExcptInfo, "");
                return;
            }
            if (this.MDPLEFIAOCJHJGEOGHOFBILIDBHDAELCLEHN == null) {
                new PMExHandler(Local::Local.HandleVisualNotInitialized, PMExHandler.Level.ExcptInfo, "");
                return;
            }
            while (File3DPort <= 0 || !this.ALAOJPCEKKPDFFCFMIJAADEBFCFIJBOFIBKA.IsVisualizationInitialized) {
                Thread.Sleep(500);
            }
            new PMExHandler("3D model port is available.", PMExHandler.Level.ExcptInfo, "");

            if (this.IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE != null) {
                this.IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE.NotificationSent -= this.HandleNotifications;
                this.IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE = null;
            }
            this.IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE = new TCPClient();
            this.IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE.NotificationSent += this.HandleNotifications;

            this.OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.Receiving3DModel = true;
            new PMExHandler("Receiving 3D model.", PMExHandler.Level.ExcptInfo, "");
            this.IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE.Receive3DFromServer(SrvIP, File3DPort, this.MDPLEFIAOCJHJGEOGHOFBILIDBHDAELCLEHN);
            new PMExHandler("3D model received.", PMExHandler.Level.ExcptInfo, "");
            this.OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.Receiving3DModel = false;
        }
    }
}

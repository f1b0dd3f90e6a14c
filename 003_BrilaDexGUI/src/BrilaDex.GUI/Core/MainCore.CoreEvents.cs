using System;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Network;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.XmlConfiguration;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.Core
{
    public partial class MainCore
    {
        public void SetGCodeExecuting(bool isExecutingNow)
        {
            MDPLEFIAOCJHJGEOGHOFBILIDBHDAELCLEHN?.SetGCodeExecuting(isExecutingNow);
        }

        //Releases the connections to the controller and the servers
        private void Disconnect()
        {
            Log(string.Empty, PMExceptionHandler.Level.Info, "");
            LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.Available = false;
            OnServerConnected(LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.Available);
            if (BBIGBOLEIMDAEGHOGFEKIJCBDHOLIDOJNHHC != null)
            {
                BBIGBOLEIMDAEGHOGFEKIJCBDHOLIDOJNHHC.DataReady -= PGNJLBAAHLFHNJPHNAFDMMMJLMDFFOBMJCIN.SendData;
                BBIGBOLEIMDAEGHOGFEKIJCBDHOLIDOJNHHC = null;
            }
            if (OEIMGFDJOICOHIEGMAOAFPFPFPNDGMCFGBBL != null)
            {
                OEIMGFDJOICOHIEGMAOAFPFPFPNDGMCFGBBL.NotificationSent -= HandleNotifications;
                OEIMGFDJOICOHIEGMAOAFPFPFPNDGMCFGBBL.ParsedDataReady -= HandleParsedData;
                OEIMGFDJOICOHIEGMAOAFPFPFPNDGMCFGBBL = null;
            }
            if (PGNJLBAAHLFHNJPHNAFDMMMJLMDFFOBMJCIN != null)
            {
                PGNJLBAAHLFHNJPHNAFDMMMJLMDFFOBMJCIN.ConnectionEstablished -= OnServerIsAlive;
                DisposeObject(PGNJLBAAHLFHNJPHNAFDMMMJLMDFFOBMJCIN);
                PGNJLBAAHLFHNJPHNAFDMMMJLMDFFOBMJCIN = null;
            }
            if (CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON != null)
            {
                CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON.NotificationSent -= HandleNotifications;
                CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON.CanBeClosed = true;
                CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON = null;
            }
            if (AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF != null)
            {
                AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF.NotificationSent -= HandleNotifications;
                AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF.CanBeClosed = true;
                AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF = null;
            }
            if (IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE != null)
            {
                IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE.NotificationSent -= HandleNotifications;
                IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE = null;
            }
        }
 
        #region Event-Handlers: View

        //Handles when the View is closed
        public void MainWindowClosed(object sender, EventArgs e)
        {
            Closing = true;
            if (DDFJEALNKOPCFGGPGHJFFFCDFHBLGLIHGLBJ != null) CloseProgressView();
            if (HJCCMAJFBEBMLGEEMFHJCAHMNPJOLHLMAJJM != null) HJCCMAJFBEBMLGEEMFHJCAHMNPJOLHLMAJJM.CloseAllEditors();
            SimpleIoc.Default.GetInstance<ModuleManager>().GetModule()?.Deactivate();
            Disconnect();
            //Save Settings
            MAKFLOJPFHJHNLIHNLGHLMHKDCANDJBGGING.SaveClientSettings(LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings);
            CarefulShutdown.Start();
        }

        #endregion Event-Handlers: View

        #region Event Handlers: Controls Publisher

        public void RegisterCoreEvents()
        {
            RegisterViewsActionEventPublisher();
            RegisterControlsUpdatedEventSubscriber();
        }

        public void UnregisterCoreEvents()
        {
            UnregisterControlActionEventPublisers();
            UnregisterControlsUpdatedEventSubscribers();
        }

        //All the controls that create new messages to be sent
        private void RegisterViewsActionEventPublisher()
        {
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<KeyboardManager>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<AxisControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<FeedRateControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<GCodeControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ManualControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ProgramControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mToolInfoControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mProbingControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<RapidRateControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<SpindleControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<MainWindowViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<PluginManager>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ToolTableViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mTubeDiamControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mUserMacroControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<DiagnosticViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<SheetAlignmentViewModel>());

        }

        private void RegisterControlsUpdatedEventSubscriber()
        {
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<LicenseEditionInfoViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<KeyboardManager>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<AxisControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<FeedRateControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<GCodeControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ManualControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ProgramControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mToolInfoControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mProbingControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<RapidRateControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<SpindleControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<MainWindowViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ClientVisualState>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<PluginManager>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ToolTableViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mTubeDiamControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mUserMacroControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<DiagnosticViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<SheetAlignmentViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<PreviewControlViewModel>());
        }



        #endregion Event Handlers: Controls Publisher

        #region Event-Handlers: MVVMLight
        //Any messages sent by View controls
        private void MvvMNotificationHandler(NotificationMessage c)
        {
            if (c.Sender is MainWindow)
            {
                JFAOFCGEALJMJPIBPEGMPBPKHHEGKAMHIFMC = c.Sender as MainWindow;
                
                AOGCGJAPOMLHDPCJBKECFBPBEDOPMCLPHKCE = SimpleIoc.Default.GetInstance<MainWindowViewModel>();
                JGFOBNDGIBJAIHDLCIKGCIGBNHEDPBDHAHMP = SimpleIoc.Default.GetInstance<GCodeControlViewModel>();

                if (GCodeControlNotificationsEventHandler != null)
                {
                    JGFOBNDGIBJAIHDLCIKGCIGBNHEDPBDHAHMP.NotificationSent -= this.GCodeControlNotificationsEventHandler;
                    GCodeControlNotificationsEventHandler = null;
                }
                GCodeControlNotificationsEventHandler = new EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<string>>(HandleNotifications);
                JGFOBNDGIBJAIHDLCIKGCIGBNHEDPBDHAHMP.NotificationSent += GCodeControlNotificationsEventHandler;
                ALAOJPCEKKPDFFCFMIJAADEBFCFIJBOFIBKA = SimpleIoc.Default.GetInstance<PreviewControlViewModel>();
                ALAOJPCEKKPDFFCFMIJAADEBFCFIJBOFIBKA.NotificationSent -= HandleNotifications;
                ALAOJPCEKKPDFFCFMIJAADEBFCFIJBOFIBKA.NotificationSent += HandleNotifications;

                if(LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.Available) LoadFileAtStartup();
            }
        }

        #endregion Event-Handlers: MVVMLight

    }
}

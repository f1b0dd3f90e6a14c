using System.Collections.Generic;
using System.Runtime.Serialization;
using BrilaDex.GUI;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Network;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using BrilaDex.Stubs.ControllerServer;
using BrilaDex.Tests.Core;
using GalaSoft.MvvmLight.Ioc;
using Xunit;

namespace BrilaDex.Tests.MainWindow
{
    /// <summary>
    /// The main window's commands whose classes load under Mono: the control actions they build, sent as MainCore sends
    /// a button (CommandDispatcher.SendCommand) to the controller stand-in; the access-control window's password rule;
    /// a server log line as the copy command puts it on the clipboard.
    /// </summary>
    [Collection("ControllerServer")]
    public class MainWindowCommandTests
    {
        [Fact]
        public void TimeCalculationAndUpdateActionsReachTheirButtons()
        {
            using (var server = new ControllerServer(0))
            {
                server.Start();
                var link = new ServerLink(server.Port);
                link.WaitFor(ConnectionStatus.Connected);
                link.Subscribe(PMID.BtnCalculateTimeID, PMID.BtnShutdownServerID);

                // MainWindowViewModel.BtnCalculateTimeAction (CalculateTimeCommand)
                link.Dispatcher.SendCommand(new ControlAction(CompositeID.BtnCalculateTime, 1, string.Empty, CMDModifiers.None));
                Assert.Equal(1, link.NextValue(PMID.BtnCalculateTimeID, v => v == 1));

                // MainWindowViewModel.ShowUpdateMessageBox, updating server and client: the server is shut down for the updater
                link.Dispatcher.SendCommand(new ControlAction(new CompositeID(ActionType.UpdateBoth), 1, ""));
                Assert.Equal(1, link.NextValue(PMID.BtnShutdownServerID, v => v == 1));
            }
        }

        [Fact]
        public void PasswordChangeNeedsTheOldPasswordOnceOneIsSetAndMatchingRepeats()
        {
            if (!SimpleIoc.Default.IsRegistered<PmControls>())
                SimpleIoc.Default.Register<PmControls>();
            var controls = SimpleIoc.Default.GetInstance<PmControls>();
            try
            {
                controls.ApplyAccess(new PMAccess((int)PMAccess.AccessMode.PasswordSet));
                var vm = new AccessControlViewModel { NewPwd = "new", NewPwdRepeat = "new" };
                Assert.False(vm.BtnChangePwdIsEnabled);
                vm.OldPwd = "old";
                Assert.True(vm.BtnChangePwdIsEnabled);
                vm.NewPwdRepeat = "other";
                Assert.False(vm.BtnChangePwdIsEnabled);

                controls.ApplyAccess(new PMAccess((int)PMAccess.AccessMode.None));
                Assert.True(new AccessControlViewModel { NewPwd = "first", NewPwdRepeat = "first" }.BtnChangePwdIsEnabled);
            }
            finally
            {
                controls.ApplyAccess(new PMAccess((int)PMAccess.AccessMode.None));
            }
        }

        [Fact]
        public void TheSavedDefaultModuleIsSelectedAtStart()
        {
            // App.Main -> ModuleFactory: the module selection with the client settings' default module (UniqueID#Version)
            if (!SimpleIoc.Default.IsRegistered<PmControls>())
                SimpleIoc.Default.Register<PmControls>();
            if (!SimpleIoc.Default.IsRegistered<ThemeManager>())
                SimpleIoc.Default.Register<ThemeManager>(() => (ThemeManager)FormatterServices.GetUninitializedObject(typeof(ThemeManager)), null);
            var controls = SimpleIoc.Default.GetInstance<PmControls>();
            var saved = controls.ClientSettings;
            try
            {
                // ClientConfig's visual settings hold WPF colours, which Mono can't load: only its system settings here
                controls.ClientSettings = (ClientConfig)FormatterServices.GetUninitializedObject(typeof(ClientConfig));
                controls.ClientSettings.System = new SystemSettings { DefaultModuleName = "mill#1" };
                var mill = new ModuleContext { UniqueID = "mill", Version = "1" };

                var vm = new ModuleSelectionViewModel(new List<ModuleContext> { new ModuleContext { UniqueID = "oxy" }, mill });

                Assert.Same(mill, vm.SelectedModule);
                Assert.Equal("mill#1", controls.ClientSettings.System.DefaultModuleName);
            }
            finally
            {
                controls.ClientSettings = saved;
            }
        }

        [Fact]
        public void CopiedServerLogLineCarriesDateTimeAndMessage()
        {
            var line = new ServerLogItem("2024-05-01", "12:30:05", "Limit switch X triggered").ToString();

            Assert.Contains("2024-05-01", line);
            Assert.Contains("12:30:05", line);
            Assert.Contains("Limit switch X triggered", line);
        }
    }
}

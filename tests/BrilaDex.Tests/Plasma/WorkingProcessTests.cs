using System.Reflection;
using System.Runtime.Serialization;
using BrilaDex.GUI;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Plasma.ViewModels;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Stubs.ControllerServer;
using BrilaDex.Tests.Core;
using BrilaDex.Tests.Oxyfuel;
using GalaSoft.MvvmLight.Ioc;
using Xunit;

namespace BrilaDex.Tests.Plasma
{
    /// <summary>
    /// The plasma work screen's cutting feed (mWorkingProcessView's box) through WorkingProcessViewModel to the controller,
    /// as MainCore passes its actions on. Its constructor registers the commands with the host's KeyboardManager, and its
    /// buttons ask PmControls.IsEnabled, which reads ClientVisualState: neither loads under Mono, so the view model is made
    /// without its constructor, with the PmControls it reads, and its buttons have no test here.
    /// </summary>
    [Collection("ControllerServer")]
    public class WorkingProcessTests
    {
        [Fact]
        public void TheCuttingFeedReachesTheController()
        {
            using (var server = new ControllerServer(0))
            {
                server.Start();
                var link = new ServerLink(server.Port);
                link.WaitFor(ConnectionStatus.Connected);
                var pmControls = SimpleIoc.Default.GetInstance<PmControls>();
                var workingProcess = (WorkingProcessViewModel)FormatterServices.GetUninitializedObject(typeof(WorkingProcessViewModel));
                typeof(WorkingProcessViewModel).GetField("_pmControls", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(workingProcess, pmControls);
                // MainCore.NewControlActionHandler for a value: into the controls store, then to the controller
                workingProcess.ControlActionDone += (s, e) =>
                {
                    pmControls.SetValue(e.Data.ControlID, e.Data.NumericValue);
                    link.Dispatcher.SendValue(e.Data);
                };

                workingProcess.CuttingFeed = 2345;

                Assert.Equal(2345, OxyfuelModuleTests.WaitForValue(server, PMID.PlasmaCuttingFeedID, 2345));
                Assert.Equal(2345, workingProcess.CuttingFeed);
                // a feed the controls store already holds is not sent again
                int sent = 0;
                workingProcess.ControlActionDone += (s, e) => sent++;
                workingProcess.CuttingFeed = 2345;
                Assert.Equal(0, sent);
            }
        }
    }
}

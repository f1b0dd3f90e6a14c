using System;
using System.Runtime.Serialization;
using BrilaDex.GUI;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Plasma.ViewModels.Features;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using BrilaDex.Stubs.ControllerServer;
using BrilaDex.Tests.Core;
using FLEIODLEDMMBOKDNCLIFNFFAHIIAPDLLOHCB;
using GalaSoft.MvvmLight.Ioc;
using Xunit;

namespace BrilaDex.Tests.Plasma
{
    /// <summary>
    /// The plasma licence: the level the controller reports, raised by the host's LicenseEditionInfoViewModel, is
    /// handled by the module's licence status (Main.Execute subscribes it); only PAID opens the full version's
    /// parameters (FeaturesViewModel.ProFeaturesEnabled). LicenseEditionInfoViewModel's constructor needs WPF: an
    /// instance made without it stands as the sender.
    /// </summary>
    [Collection("ControllerServer")]
    public class PlasmaLicenseTests : IDisposable
    {
        readonly ControllerServer _server = new ControllerServer(0);
        readonly ServerLink _link;
        readonly object _hostLicence = FormatterServices.GetUninitializedObject(typeof(LicenseEditionInfoViewModel));

        public PlasmaLicenseTests()
        {
            _server.Start();
            _link = new ServerLink(_server.Port);
            _link.WaitFor(ConnectionStatus.Connected);
            if (!SimpleIoc.Default.IsRegistered<FeaturesViewModel>())
                SimpleIoc.Default.Register<FeaturesViewModel>();
            _link.Subscribe(PMID.LicenseTypeID);
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        // LicenseEditionInfoViewModel.OnLicenseTypeChanged: the level the controller sent, as a licence type.
        bool ProFeaturesAt(double level, object sender)
        {
            _server.LicenseLevel = level;
            var reported = (LicenseType)(int)_link.NextValue(PMID.LicenseTypeID, v => v == level);
            LicenseStatus.GetInstance().GetLicenseTypeChangedHandler()(sender, new EventArgs<LicenseType>(reported));
            return SimpleIoc.Default.GetInstance<FeaturesViewModel>().ProFeaturesEnabled;
        }

        [Fact]
        public void OnlyThePaidLevelOpensTheFullVersion()
        {
            Assert.False(ProFeaturesAt(0, _hostLicence));
            Assert.True(ProFeaturesAt(2, _hostLicence));
            Assert.False(ProFeaturesAt(1, _hostLicence));
            Assert.True(ProFeaturesAt(2, _hostLicence));
            Assert.True(ProFeaturesAt(-1, _hostLicence));
        }

        [Fact]
        public void LevelFromAnotherSenderIsIgnored()
        {
            Assert.False(ProFeaturesAt(0, _hostLicence));

            Assert.False(ProFeaturesAt(2, this));
        }
    }
}

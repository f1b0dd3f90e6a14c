using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.IO;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Plasma.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Plasma.Helpers;
using Microsoft.Win32;
using BrilaDex.GUI.Plasma.Views;
using BrilaDex.GUI.Plasma.Views.ChildWindow.PresetsLibrary;
using BrilaDex.GUI.External;

namespace BrilaDex.GUI.Plasma.ViewModels
{    
    public partial class PresetViewModel : ViewModelBase
    {
        /// <summary>
        /// Open preset file using dialog window
        /// </summary>
        private void FOHPKFPKFLNCDKKPEGLKEJDCMGPKMCGPACDL()
        {
            string psPath = AppHelper.ProductionPath,
            folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // Use the production folder when it exists
            if (string.IsNullOrEmpty(psPath))
                PMExceptionHandler.Log("[ResPresets:log.warnPathNotFound]" + psPath, PMExceptionHandler.Level.Warning);
            else if (!Directory.Exists(psPath))
                PMExceptionHandler.Log("[ResPresets:log.warnPathNotFound]" + psPath, PMExceptionHandler.Level.Warning);
            else
                folderPath = psPath;

            // Open Windows dialog for file name
            OpenFileDialog openDialog = new OpenFileDialog()
            {
                Filter = "XML Documents (*.xml)|*.xml",
                InitialDirectory = (string)JNLBIDOCOBEDAAFLGECMMOBHPMJBPOJBFHJH[AppConstants.SharedStrUserDocumentsPath],
                FileName = folderPath,
                Title = "[ResPresets:dlgSaveFile.Title]"
            };
            bool? result = openDialog.ShowDialog();
            if (result.HasValue && result.Value && openDialog.FileName != string.Empty)
                AOKBEKEMBBIDEANBILEKJGIMIIPKLDPKAOGD(openDialog.FileName);
        }
        /// <summary>
        /// Save preset as using dialog window
        /// </summary>
        private void EALKHMGIMIEBIKDNPBAADDELEPHBAKPKJIHL()
        {
            PMExceptionHandler.Log("[ResPresets:log.infoCanceledBySave]", PMExceptionHandler.Level.Info);

            var dialog = new SaveFileDialog
            {
                Title = "[ResPresetsLibrary:dlgSaveFile.Title]",
                Filter = "XML Documents (*.xml)|*.xml",
                InitialDirectory = (string)JNLBIDOCOBEDAAFLGECMMOBHPMJBPOJBFHJH[AppConstants.SharedStrUserDocumentsPath]
            };
            bool? nodl = dialog.ShowDialog();

            // If user cancels operation drop further execution
            if (!nodl.HasValue || !nodl.Value) return;

            Application.Current.Dispatcher.Invoke(new Action(() => Save(dialog.FileName)), null);
        }
                
        private void MPBDDBCJOFBHGAMEEIMOKONCACKHCCBJJKNJ()
        {
            if (!LAMKKGGGHNHBJEOKFDCMIAFOHHDMHNIIGMMP.DeletePreset(LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD))
            {
                PMExceptionHandler.Log("[ResPresets:log.errDeletePreset]" + LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.MetaData.Name, PMExceptionHandler.Level.Error);
                return;
            }

            Preset removedPreset = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD;
            int index = LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP.IndexOf(removedPreset);
            if (LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP.Count <= 0)
            {
                SelectedPreset = null;
            }
            else if (index > 0)
            {
                SelectedPreset = LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP[index - 1];
            }
            else if (index == 0)
            {
                SelectedPreset = (LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP.Count > 1) ? LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP[index + 1] : null;
            }
            else
            {
                SelectedPreset = null;
            }

            LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP.Remove(removedPreset);
        }
                
        private void AAEIFLIBMFJIADHGCPPOLDEADJCOKEDGOCED(string name = null)
        {
            // Use the given name, then the entered one, otherwise a default name with the date
            string presetName = name ?? (string.IsNullOrEmpty(DPIHLDFAHJJHHCKLNJPAMKBHJDLHKGFKIKDO)
                ? (AAHBGAFHMAPHAILDJNCLMKIKPELFFAIPGBEC["PresetName"] as string) + " " + DateTime.Now.ToString("yyyyMMMM")
                : DPIHLDFAHJJHHCKLNJPAMKBHJDLHKGFKIKDO);

            // Create a new preset 
            Preset newPreset = new Preset(new PresetMetadata(PresetType.FavoritePreset, presetName) { Units = DistanceUnits.mm });

            // Make the name unique if a preset with this name already exists
            Preset existingPreset = LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP.FirstOrDefault(preset => string.Equals(preset.MetaData.Name, newPreset.MetaData.Name, StringComparison.OrdinalIgnoreCase));
            if (existingPreset != null)
                newPreset.MetaData.Name = HelperMethods.GenerateUniqueName(existingPreset.MetaData.Name, PresetNames, StringComparison.OrdinalIgnoreCase);

            PresetsList.Add(newPreset);
            SelectedPreset = newPreset;

            LAMKKGGGHNHBJEOKFDCMIAFOHHDMHNIIGMMP.MBBCNEADFHDFKLKJBHDFNDIFDCADNHFNBNBP(newPreset, null, null, null);

            PresetNewName = string.Empty;
        }

        private void EDEBDOKCEIEPLAPACNPOMGBGPMGBAMDBPLHE()
        {
                if (SelectedPreset != null)
                {
                    LAMKKGGGHNHBJEOKFDCMIAFOHHDMHNIIGMMP.MBBCNEADFHDFKLKJBHDFNDIFDCADNHFNBNBP(SelectedPreset, null, null, null);
                }
        }

        private void INBEJFMLKPILNIKDMOLMPHCGKDPJOEPIBNJK()
        {
            // If selected preset is null silently drop fuction execution
            if (SelectedPreset == null) return;

            Preset clonePreset = (Preset)SelectedPreset.Clone();
            clonePreset.MetaData.Name = HelperMethods.GenerateUniqueName(clonePreset.MetaData.Name, PresetNames, StringComparison.OrdinalIgnoreCase);

            // Add clone preset to the list
            PresetsList.Add(clonePreset);

            SelectedPreset = clonePreset;

            RaisePropertyChanged("PresetNames");
        }

        private void OGAGDNCLFMPLGIECHKFJPJFICNNMMPJCOCPP(object parameter)
        {
            if (ENGAEPAIGBBPHMGKFGECCLMFHGHJHGOKPNOA == null)
                ENGAEPAIGBBPHMGKFGECCLMFHGHJHGOKPNOA = SimpleIoc.Default.GetInstance<PresetApplyForEachViewModel>();

            ENGAEPAIGBBPHMGKFGECCLMFHGHJHGOKPNOA.IsApplied = false;

            chPresetApplyForEachWindow applyWindow = new chPresetApplyForEachWindow();

            Window owner = Application.Current.Windows.OfType<PresetsLibraryView>().FirstOrDefault();
            applyWindow.Owner = owner;

            //Update the content
            applyWindow.DataContext = ENGAEPAIGBBPHMGKFGECCLMFHGHJHGOKPNOA;

            // Calculate the window size
            OsInterop.WindowInfo ownerInfo = OsInterop.GetWindowInfo(owner);
            double scaleX = KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.DpiScaleX;
            double scaleY = KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.DpiScaleY;
            double height = ownerInfo.rcWindow.Height * ApplyForEachHeightRatio * scaleY;
            double width = ownerInfo.rcWindow.Width * ApplyForEachWidthRatio * scaleX;

            if (height > ApplyForEachMaxHeight * scaleY)
            {
                applyWindow.Height = ApplyForEachMaxHeight * scaleY;
                applyWindow.MaxHeight = ApplyForEachMaxHeight * scaleY;
            }
            else
            {
                applyWindow.Height = height;
                applyWindow.MaxHeight = height;
            }

            if (width > ApplyForEachMaxWidth * scaleX)
            {
                applyWindow.Width = ApplyForEachMaxWidth * scaleX;
                applyWindow.MaxWidth = ApplyForEachMaxWidth * scaleX;
            }
            else
            {
                applyWindow.Width = width;
                applyWindow.MaxWidth = width;
            }

            applyWindow.Left = ownerInfo.rcWindow.Left + (ownerInfo.rcWindow.Width * scaleX - applyWindow.ActualWidth) / 2;
            applyWindow.Top = ownerInfo.rcWindow.Top + (ownerInfo.rcWindow.Height * scaleY - applyWindow.ActualHeight) / 1.4;

            ENGAEPAIGBBPHMGKFGECCLMFHGHJHGOKPNOA.OnReplaceParameters += ReplaceParametersHandler;
            
            applyWindow.ShowDialog();
            
            ENGAEPAIGBBPHMGKFGECCLMFHGHJHGOKPNOA.OnReplaceParameters -= ReplaceParametersHandler;

            applyWindow.DataContext = null;
            applyWindow.Owner = null;

            BtnApplyForEachState = false;
        }
                            
        #region ConfigPanel handlers
        
        private static void IELCCGJBFIFPPBMDDNFKCBGPPBHNMKPFKHAN(object parameter)
        {
            if (parameter != null)
                ((Selector)parameter).SelectedIndex = (((Selector)parameter).Items.Count > 0) ? 0 : -1;
        }
        private static void BBOOAAOADPAKNEFOFHNLGACFDKHLCJKCDOGB(object parameter)
        {
            if (parameter != null)
                ((Selector)parameter).SelectedIndex = ((Selector)parameter).SelectedIndex > 0 ? ((Selector)parameter).SelectedIndex - 1 : ((Selector)parameter).SelectedIndex;
        }
        private static void CBMOKPBIIBFOPACOKEPBLCJGCMFENKAHFPGP(object parameter)
        {
            if (parameter != null)
                ((Selector)parameter).SelectedIndex = ((Selector)parameter).SelectedIndex != ((Selector)parameter).Items.Count - 1 ? ((Selector)parameter).SelectedIndex + 1 : ((Selector)parameter).SelectedIndex;
        }
        private static void IGMGAFDBIFHGKLNGODOOJKMHJFDJPPKJNJLL(object parameter)
        {
            if (parameter != null)
                ((Selector)parameter).SelectedIndex = ((Selector)parameter).Items.Count > 0 ? ((Selector)parameter).Items.Count - 1 : 0;
        }

        #endregion

        private void PDMJPGJADOENCJDKFJBCBHCBOPGKCKAGJAJF(CuttingParameterType parameterType)
        {
            SetParameter(parameterType, false);
        }

        private void KOLFMJHLABPOHKJEBCNPNGGHHDPJPLMIABJD(CuttingParameterType parameterType)
        {
            SetParameter(parameterType, true);
        }

        private void LEHPFFJIJIOPEAGGKFHIDMNIOKFBCOEBNGNL(RoutedEventArgs args)
        {
            if (args.OriginalSource is TextBox)
                FDJOCLMNEDAOCOJNECJEHBFOLDDMAEBKMLGJ = ((TextBox)args.OriginalSource).Text;
        }

        private void OCMMBPKOEGAEBFBHJHCIBFHMODLFMCBJCFFM(RoutedEventArgs args)
        {
            var refTbx = args.OriginalSource as TextBox;
            if (refTbx == null) return;

            if (AppHelper.IsValidFileName(refTbx))
            {
                LAMKKGGGHNHBJEOKFDCMIAFOHHDMHNIIGMMP.MBBCNEADFHDFKLKJBHDFNDIFDCADNHFNBNBP(LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD, true, FDJOCLMNEDAOCOJNECJEHBFOLDDMAEBKMLGJ, refTbx.Text);

                SelectedPreset.MetaData.Name = refTbx.Text;

                CIEDNGCNJJMIOFHFCPEONLMHBMFPAPBPKECE.Focus();
            }
            else
            {
                var tbp = refTbx.GetBindingExpression(TextBox.TextProperty);
                if (tbp != null)
                    tbp.UpdateTarget();
            }

            RaisePropertyChanged("PresetNames");
        }
    }
}

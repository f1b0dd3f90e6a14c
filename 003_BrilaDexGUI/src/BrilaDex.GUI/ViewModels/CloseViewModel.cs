/*
 * Holds a list of close options, each with an ID, name and description, and exposes the
 * description of the option picked by index; setting SelectedVariant raises a change notification
 * for CurrentDescription so a bound view refreshes it.
 */
using System.Windows;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace BrilaDex.GUI.ViewModels
{
    public class CloseVariant
    {
        public int VariantID { get; }
        public string Name { get; }
        public string Description { get; }

        public CloseVariant(int variantID, string name, string description)
        {
            VariantID = variantID;            
            Name = name;
            Description = description;
        }
    }
    public partial class CloseViewModel : ViewModelBase
    {
        private List<CloseVariant> _closeVariants;
        private int _selectedVariant = 0;
        public List<CloseVariant> CloseVariants
        {
            get { return _closeVariants; }
        }
        public int SelectedVariant
        {
            get { return _selectedVariant; }
            set
            {
                _selectedVariant = value;
                // Only CurrentDescription is notified here; no change event is raised for
                // SelectedVariant itself.
                RaisePropertyChanged("CurrentDescription");
            }
        }
        /// <summary>
        /// SelectedVariant is used as a list position, not matched against VariantID: a value of 1
        /// returns the second entry's description, so it must stay below the list's count.
        /// </summary>
        public string CurrentDescription => CloseVariants[SelectedVariant].Description;
    }

}

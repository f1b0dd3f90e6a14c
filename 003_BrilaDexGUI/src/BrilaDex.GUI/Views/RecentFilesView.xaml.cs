/*
 * Keeps the selected recent-file entry visible and focused: a selection that adds an item scrolls
 * it into view, and when the list finishes generating item containers, the selected item's
 * container takes keyboard focus.
 */
namespace BrilaDex.GUI.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for RecentFilesView.xaml
    /// </summary>
    public partial class RecentFilesView : Window
    {
        public RecentFilesView()
        {
            InitializeComponent();
            this.lbRecentFileList.ItemContainerGenerator.StatusChanged += new EventHandler((s, e) =>
            {
                // Containers exist only after generation, so focusing waits for this status; the
                // lookup yields null when nothing is selected or no container exists.
                if (this.lbRecentFileList.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                {
                    ListBoxItem item = this.lbRecentFileList.ItemContainerGenerator.ContainerFromItem(
                        this.lbRecentFileList.SelectedItem) as ListBoxItem;
                    if (item != null)
                    {
                        item.Focus();
                    }
                }
            });
        }

        private void lbRecentFileList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips pure deselections, where no item was added.
            if (e.AddedItems.Count > 0)
            {
                (sender as ListBox).ScrollIntoView((sender as ListBox).SelectedItem);
            }
        }
    }
}

/*
 * Routes the view's list selection and key presses to the MainViewModel in DataContext. Picking a
 * filter re-filters the to-dos. In the new-item box, Enter adds a task and Escape clears the
 * fields, each given the selected filter's type. In the search box, Enter searches the text and
 * Escape empties it.
 */
using Avalonia.Controls;
using Avalonia.Input;
using TodoAvaloniaApp.Models;
using TodoAvaloniaApp.ViewModels;

namespace TodoAvaloniaApp.Views
{
    public partial class MainView : UserControl
    {
        public MainView()
        {
            InitializeComponent();

            filtersList.SelectionChanged += (sender, e) =>
            {
                // The type pattern skips the command when nothing is selected or the item is not a
                // FilterItem.
                if (filtersList.SelectedItem is FilterItem filter)
                {
                    (DataContext as MainViewModel).FilterToDosCommand.Execute(filter.FilterType);
                }
            };

            newToDoTitle.KeyUp += (sender, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    var filter = filtersList.SelectedItem as FilterItem;
                    (DataContext as MainViewModel).AddNewTaskCommand.Execute(filter.FilterType);
                    // Returning here keeps the Escape check from running after Enter.
                    return;
                }

                if (e.Key == Key.Escape)
                {
                    var filter = filtersList.SelectedItem as FilterItem;
                    (DataContext as MainViewModel).ClearNewToDoFields(filter.FilterType);
                }
            };

            search.KeyUp += (sender, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    (DataContext as MainViewModel).SearchCommand.Execute(search.Text);
                    return;
                }

                if (e.Key == Key.Escape)
                {
                    // Escape only empties the text here and runs no search command.
                    search.Text = string.Empty;
                }
            };
        }
    }
}

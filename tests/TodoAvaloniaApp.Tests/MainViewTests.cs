/*
 * Drives the main view headlessly through its named controls, the way a user would: typing,
 * pressing keys, ticking boxes and picking filters, then reading back the shown titles and filter
 * counts. Each test gets a fresh view and view model, because xUnit builds a new class instance
 * per test. The class also serves as the headless test application through its static builder.
 */
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Media;
using Avalonia.VisualTree;
using TodoAvaloniaApp.Models;
using TodoAvaloniaApp.ViewModels;
using TodoAvaloniaApp.Views;
using TodoAvaloniaApp.Views.Converters;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(TodoAvaloniaApp.Tests.MainViewTests))]

namespace TodoAvaloniaApp.Tests
{
    public class MainViewTests
    {
        private readonly MainView view = new() { DataContext = new MainViewModel() };

        /// <summary>
        /// Shows the view in a window so it is part of a live visual tree before a test acts on it.
        /// </summary>
        public MainViewTests() => new Window { Content = view }.Show();

        public static AppBuilder BuildAvaloniaApp() =>
            AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

        private T Find<T>(string name) where T : Control => view.FindControl<T>(name);

        /// <summary>
        /// Titles of the tasks the list currently displays, in order.
        /// </summary>
        private string[] Shown => Find<ListBox>("tasks").Items.Cast<ToDo>().Select(toDo => toDo.Title).ToArray();

        /// <summary>
        /// Counts for All, Pending and Completed in that order; for example, one undone and one
        /// done task give 2, 1, 1.
        /// </summary>
        private int[] Counts => Find<ListBox>("filtersList").Items.Cast<FilterItem>().Select(filter => filter.Count).ToArray();

        /// <summary>
        /// Raises a key-up event on the named text box to stand for pressing Enter or Escape.
        /// </summary>
        private void Press(string box, Key key) =>
            Find<TextBox>(box).RaiseEvent(new KeyEventArgs { RoutedEvent = InputElement.KeyUpEvent, Key = key });

        private void Add(string title, bool isDone = false)
        {
            // Sets the done box before the title, so the entry is complete when Enter submits it.
            Find<CheckBox>("newToDoIsDone").IsChecked = isDone;
            Find<TextBox>("newToDoTitle").Text = title;
            Press("newToDoTitle", Key.Enter);
        }

        [AvaloniaFact]
        public void StartsOnAllWithNoTasks()
        {
            var filters = Find<ListBox>("filtersList");
            Assert.Equal(new[] { "All", "Pending", "Completed" }, filters.Items.Cast<FilterItem>().Select(f => f.FilterType.ToString()));
            Assert.Equal(FilterType.All, (filters.SelectedItem as FilterItem).FilterType);
            Assert.Empty(Shown);
        }

        [AvaloniaFact]
        public void EnterAddsTaskCountsItAndResetsFields()
        {
            // The whitespace-only title is dropped, so only the two real tasks appear and are
            // counted: All 2, Pending 1, Completed 1.
            Add("   ");
            Add("Buy milk");
            Add("Pay bills", true);

            Assert.Equal(new[] { "Buy milk", "Pay bills" }, Shown);
            Assert.Equal(new[] { 2, 1, 1 }, Counts);
            Assert.Empty(Find<TextBox>("newToDoTitle").Text);
            // The done box resets to unticked because the selected filter is still All.
            Assert.False(Find<CheckBox>("newToDoIsDone").IsChecked);
        }

        [AvaloniaFact]
        public void EscapeClearsNewTaskAndTicksItUnderCompleted()
        {
            // Index 2 selects Completed, so clearing leaves the done box ticked; Escape clears the
            // fields without adding a task.
            Find<ListBox>("filtersList").SelectedIndex = 2;
            Find<TextBox>("newToDoTitle").Text = "Draft";
            Press("newToDoTitle", Key.Escape);

            Assert.Empty(Find<TextBox>("newToDoTitle").Text);
            Assert.True(Find<CheckBox>("newToDoIsDone").IsChecked);
            Assert.Empty(Shown);
        }

        [AvaloniaFact]
        public void EachFilterShowsItsTasks()
        {
            Add("Buy milk");
            Add("Pay bills", true);
            var filters = Find<ListBox>("filtersList");

            filters.SelectedIndex = 1;
            Assert.Equal(new[] { "Buy milk" }, Shown);
            filters.SelectedIndex = 2;
            Assert.Equal(new[] { "Pay bills" }, Shown);
            filters.SelectedIndex = 0;
            Assert.Equal(new[] { "Buy milk", "Pay bills" }, Shown);
        }

        [AvaloniaFact]
        public void TickingTaskStrikesItAndMovesItToCompleted()
        {
            Add("Buy milk");
            // A layout pass is needed before the list has a container for its first row.
            view.UpdateLayout();
            var row = (Control)Find<ListBox>("tasks").ContainerFromIndex(0);

            row.GetVisualDescendants().OfType<CheckBox>().Single().IsChecked = true;

            // Ticking moves the task from Pending to Completed, while All stays at 1.
            Assert.Equal(new[] { 1, 0, 1 }, Counts);
            Assert.Same(TextDecorations.Strikethrough, row.GetVisualDescendants().OfType<TextBlock>().First().TextDecorations);
            Find<ListBox>("filtersList").SelectedIndex = 2;
            Assert.Equal(new[] { "Buy milk" }, Shown);
        }

        [AvaloniaFact]
        public void SearchFindsTitlesAcrossFiltersIgnoringCase()
        {
            Add("Buy milk");
            Add("Walk dog", true);
            // Pending is selected, yet the search still finds the done task, because it matches
            // over all tasks and ignores case.
            Find<ListBox>("filtersList").SelectedIndex = 1;
            var search = Find<TextBox>("search");

            search.Text = "DOG";
            Press("search", Key.Enter);
            Assert.Equal(new[] { "Walk dog" }, Shown);

            // After Escape, Enter lists both tasks again, which is what a search with empty text
            // returns.
            Press("search", Key.Escape);
            Press("search", Key.Enter);
            Assert.Equal(new[] { "Buy milk", "Walk dog" }, Shown);
        }

        [AvaloniaFact]
        public void ConvertersGiveEachFilterItsOwnLook()
        {
            var types = new[] { FilterType.All, FilterType.Pending, FilterType.Completed };

            Assert.Null(new IsDoneConverter().Convert(false, typeof(TextDecorationCollection), null, null));
            // Running the icon bounds and brushes through Distinct checks that all three filter
            // types give different results.
            Assert.Equal(3, types.Select(t => new FilterTypeToIconConverter().Convert(t, typeof(Geometry), null, null) is Geometry g ? g.Bounds : default).Distinct().Count());
            Assert.Equal(3, types.Select(t => new FilterTypeToIconColorConverter().Convert(t, typeof(IBrush), null, null)).Distinct().Count());
        }
    }
}

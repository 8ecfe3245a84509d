/*
 * Keeps every task in a private master list and publishes a filtered copy to the view as a new
 * list each time, so the property change fires. Adding a task appends it, refreshes the per-filter
 * counts, refilters by the filter passed in and resets the input fields. Each task's change events
 * also refresh the counts. Search ignores the filters and matches titles across all tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using TodoAvaloniaApp.Models;

namespace TodoAvaloniaApp.ViewModels
{
    public partial class MainViewModel : ObservableObject
    {
        private readonly List<ToDo> allToDos = new();

        /// <summary>
        /// One entry per enum value in declared order, so index 0 is All, 1 is Pending and 2 is
        /// Completed.
        /// </summary>
        public FilterItem[] Filters { get; } = Enum.GetValues<FilterType>()
            .Select(filterType => new FilterItem { FilterType = filterType })
            .ToArray();

        [ObservableProperty]
        private List<ToDo> toDos = new();

        [ObservableProperty]
        private string newToDoTitle;

        [ObservableProperty]
        private bool newToDoIsDone;

        [RelayCommand]
        private void FilterToDos(FilterType filterType) =>
            ToDos = allToDos.Where(toDo => Holds(filterType, toDo)).ToList();

        [RelayCommand]
        private void AddNewTask(FilterType filterType)
        {
            if (string.IsNullOrWhiteSpace(NewToDoTitle))
            {
                return;
            }

            var toDo = new ToDo { Title = NewToDoTitle, IsDone = NewToDoIsDone, StartedAt = DateTime.Now };
            // Ticking a task later refreshes the counts through this handler.
            toDo.PropertyChanged += (sender, e) => UpdateCounts();
            allToDos.Add(toDo);
            UpdateCounts();
            FilterToDos(filterType);
            ClearNewToDoFields(filterType);
        }

        [RelayCommand]
        private void Search(string text) =>
            ToDos = allToDos.Where(toDo => toDo.Title.Contains(text ?? string.Empty, StringComparison.OrdinalIgnoreCase)).ToList();

        public void ClearNewToDoFields(FilterType filterType)
        {
            NewToDoTitle = string.Empty;
            NewToDoIsDone = filterType == FilterType.Completed;
        }

        private void UpdateCounts()
        {
            foreach (var filter in Filters)
            {
                filter.Count = allToDos.Count(toDo => Holds(filter.FilterType, toDo));
            }
        }

        /// <summary>
        /// All matches every task; otherwise a task matches when its done flag equals whether the
        /// filter is Completed, so Pending takes the undone tasks.
        /// </summary>
        private static bool Holds(FilterType filterType, ToDo toDo) =>
            filterType == FilterType.All || toDo.IsDone == (filterType == FilterType.Completed);
    }
}

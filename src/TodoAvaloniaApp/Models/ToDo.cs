/*
 * A task whose title and start time are fixed; only its done flag raises change notifications.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;

namespace TodoAvaloniaApp.Models
{
    public partial class ToDo : ObservableObject
    {
        public string Title { get; init; }

        public DateTime StartedAt { get; init; }

        [ObservableProperty]
        private bool isDone;
    }
}

/*
 * One filter entry: its type is fixed, and its count raises change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace TodoAvaloniaApp.Models
{
    public partial class FilterItem : ObservableObject
    {
        public FilterType FilterType { get; init; }

        [ObservableProperty]
        private int count;
    }
}

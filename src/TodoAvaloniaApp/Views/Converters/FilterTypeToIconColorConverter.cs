/*
 * Gives each filter type a fixed icon brush; any value other than All or Pending gets the
 * Completed colour.
 */
using Avalonia.Data.Converters;
using Avalonia.Media;
using TodoAvaloniaApp.Models;

namespace TodoAvaloniaApp.Views.Converters
{
    public class FilterTypeToIconColorConverter : FuncValueConverter<FilterType, IBrush>
    {
        public FilterTypeToIconColorConverter() : base(filterType => filterType switch
        {
            FilterType.All => Brushes.DodgerBlue,
            FilterType.Pending => Brushes.Orange,
            _ => Brushes.LimeGreen
        })
        {
        }
    }
}

/*
 * Turns a filter type into icon geometry by parsing one of three path strings, building a new
 * Geometry on every conversion; any type other than All or Pending falls through to the last
 * string.
 */
using Avalonia.Data.Converters;
using Avalonia.Media;
using TodoAvaloniaApp.Models;

namespace TodoAvaloniaApp.Views.Converters
{
    public class FilterTypeToIconConverter : FuncValueConverter<FilterType, Geometry>
    {
        public FilterTypeToIconConverter() : base(filterType => Geometry.Parse(filterType switch
        {
            FilterType.All => "M3,5H21V7H3Z M3,11H21V13H3Z M3,17H21V19H3Z",
            FilterType.Pending => "M12,2A10,10 0 1 1 12,22A10,10 0 1 1 12,2Z M12,4A8,8 0 1 0 12,20A8,8 0 1 0 12,4Z",
            _ => "M9,16.2L4.8,12L3.4,13.4L9,19L21,7L19.6,5.6Z"
        }))
        {
        }
    }
}

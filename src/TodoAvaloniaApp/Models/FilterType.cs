/*
 * The three task filters, declared in the order the filter list shows them.
 */
namespace TodoAvaloniaApp.Models
{
    public enum FilterType
    {
        All,
        Pending,
        Completed
    }
}

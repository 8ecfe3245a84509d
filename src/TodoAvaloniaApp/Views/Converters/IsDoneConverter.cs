/*
 * Strikes through the text of done tasks; undone tasks get null, meaning no decoration.
 */
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace TodoAvaloniaApp.Views.Converters
{
    public class IsDoneConverter : FuncValueConverter<bool, TextDecorationCollection>
    {
        public IsDoneConverter() : base(isDone => isDone ? TextDecorations.Strikethrough : null)
        {
        }
    }
}

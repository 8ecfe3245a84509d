/*
 * Entry point that builds the app on the detected platform and runs it with a classic desktop
 * lifetime.
 */
using Avalonia;

namespace TodoAvaloniaApp
{
    internal class Program
    {
        public static void Main(string[] args) => AppBuilder.Configure<App>()
            .UsePlatformDetect()
            .StartWithClassicDesktopLifetime(args);
    }
}

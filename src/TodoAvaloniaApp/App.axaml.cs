/*
 * Starts the UI once the framework is ready: it loads the XAML markup and, only under a classic
 * desktop lifetime, opens one window that hosts the main view bound to a new view model.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using TodoAvaloniaApp.ViewModels;
using TodoAvaloniaApp.Views;

namespace TodoAvaloniaApp
{
    public partial class App : Application
    {
        public override void Initialize() => AvaloniaXamlLoader.Load(this);

        public override void OnFrameworkInitializationCompleted()
        {
            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                desktop.MainWindow = new Window
                {
                    Title = "TodoAvaloniaApp",
                    Content = new MainView { DataContext = new MainViewModel() }
                };
            }

            base.OnFrameworkInitializationCompleted();
        }
    }
}

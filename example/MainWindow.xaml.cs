/*
 * Example window whose menu item switches the whole application between dark and light colour
 * modes.
 */
using System.Windows;
using System.Windows.Controls;
using TeltaLix.Extensions;

namespace TeltaLix.Example;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();

        Loaded += (sender, e) => this.MoveToVisible();
    }

    private void DarkMode_Click(object sender, RoutedEventArgs e)
    {
        // The item's checked state picks the mode: checked gives Dark, unchecked gives Light.
        Application.Current.SetColorMode(((MenuItem)sender).IsChecked ? ColorMode.Dark : ColorMode.Light);
    }
}

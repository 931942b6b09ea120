using System.Windows;

// Controls take their default styles from Themes/Generic.xaml in this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

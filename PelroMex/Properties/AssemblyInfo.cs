using System.Windows;

// The generic theme dictionary (themes/generic.xaml) holds the MetroStyledWindow style.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

using System.Windows;


namespace ext_docBird_wdl
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
    }
}

/*
 * Hooks the embedded assembly resolver in the static constructor, so it runs before any App
 * instance is created.
 */
using System.Windows;
using System.Resources;
using ext_docBirdExtractor_wda.Properties;
using ext_docBird_wdl.view;

namespace ext_docBirdExtractor_wda {
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application {
        static App() {
            EmbeddedAssemblyLoader.Initialize();
        }

        public App() {
        }
    }
}

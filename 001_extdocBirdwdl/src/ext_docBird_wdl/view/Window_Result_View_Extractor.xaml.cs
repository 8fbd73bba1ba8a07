/*
 * Shows the outcome of a logged task in a window owned by the main window. The constructor loads a
 * task log if its file exists. Refresh then builds a tree with one branch each for messages,
 * errors and exceptions. Each leaf is a Label whose Tag holds its TaskResult, and that Tag is how
 * a selection finds its data: RefreshPanel reads it to fill the input, output and result text
 * boxes. Escape hides the window instead of closing it.
 */
using draretra.system.tracking;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Shapes;
using System.IO;

namespace ext_docBird_wdl.view {
    /// <summary>
    /// Interaktionslogik für Window_Result_View_Extractor.xaml
    /// </summary>
    public partial class Window_Result_View_Extractor : Window {
        Window_Main windowMain;
        /// <summary>
        /// Stays null when the log file is missing; the tree then stays empty and RefreshPanel only
        /// clears the boxes.
        /// </summary>
        TaskLog taskLog = null;

        static Window_Result_View_Extractor() {
            EmbeddedAssemblyLoader.Initialize();
        }

        public Window_Result_View_Extractor(Window_Main aWindow_Main, string aLogFilePath) {
            InitializeComponent();
            windowMain = aWindow_Main;
            Owner = windowMain;

            if (File.Exists(aLogFilePath)) {
                TaskLog target = new TaskLog();
                // The log is read only here; Refresh reuses this object, so later changes to the
                // file are not shown.
                taskLog = TaskLog.Load(aLogFilePath, false, target);
            }

            KeyDown += OnKeyDown;
            Initialize();
        }

        public void Initialize() { Refresh(); }

        public void Refresh() {

            if (taskLog != null) {
                TreeViewItem messagesItem;
                messagesItem = new TreeViewItem();
                messagesItem.Header = "Nachrichten = " + taskLog.TaskMessages.Count + " ";
                // Clearing before adding lets a repeated Refresh rebuild the three branches
                // instead of duplicating them.
                TreeView_Results.Items.Clear();
                foreach (TaskResult result in taskLog.TaskMessages) {
                    Label label = new Label();
                    // Entries without Detail still get a Label and a Tag, so they can be selected
                    // even though their label is empty.
                    if (result.Detail != null) {
                        string fileName = result.Detail.GetAttributeValue("hl.wdb.file.name");
                        // The tree shows only the file name; the full path appears in the input
                        // box when the entry is selected.
                        fileName = System.IO.Path.GetFileName(fileName);
                        label.Content = fileName;
                    
                    }
                    messagesItem.Items.Add(label);
                    label.Tag = result;
                }
                TreeView_Results.Items.Add(messagesItem);

                TreeViewItem errorsItem;
                errorsItem = new TreeViewItem();
                errorsItem.Header = "Fehler (Error) = " + taskLog.TaskErrors.Count + " ";
                foreach (TaskResult result in taskLog.TaskErrors) {
                    Label label = new Label();
                    if (result.Detail != null) {
                        string fileName = result.Detail.GetAttributeValue("hl.wdb.file.name");
                        fileName = System.IO.Path.GetFileName(fileName);
                        label.Content = fileName;
                    }
                    label.Tag = result;
                    errorsItem.Items.Add(label);
                }
                TreeView_Results.Items.Add(errorsItem);

                TreeViewItem exceptionsItem;
                exceptionsItem = new TreeViewItem();
                exceptionsItem.Header = "Ausnahmen (Exception) = " + taskLog.TaskExceptions.Count + " ";
                foreach (TaskResult result in taskLog.TaskExceptions) {
                    Label label = new Label();
                    if (result.Detail != null) {
                        string fileName = result.Detail.GetAttributeValue("hl.wdb.file.name");
                        // Only the exception branch shows a placeholder for a missing name; in the
                        // other branches such a label stays empty.
                        if (String.IsNullOrEmpty(fileName)) fileName = "(unbekannt)";
                        else fileName = System.IO.Path.GetFileName(fileName);
                        label.Content = fileName;
                    }
                    label.Tag = result;
                    exceptionsItem.Items.Add(label);
                }
                TreeView_Results.Items.Add(exceptionsItem);
            }

        }

        public void RefreshPanel() {
            TextBox_InputFile.Text = "";
            TextBox_OutputFile.Text = "";
            TextBox_Result.Text = "";

            if (taskLog != null) {
                // Branch headers are TreeViewItems rather than Labels, so selecting a header
                // leaves all three boxes empty.
                if (TreeView_Results.SelectedItem == null) return;
                if (!(TreeView_Results.SelectedItem is Label)) return;
                Label label = (Label)TreeView_Results.SelectedItem;
                // The cast depends on Refresh having set every Label's Tag to a TaskResult.
                TaskResult result = (TaskResult)label.Tag;
                if (result.Detail != null) {

                    string fileName = result.Detail.GetAttributeValue("hl.wdb.file.name");
                    TextBox_InputFile.Text = fileName;

                    string targetFileName = result.Detail.GetAttributeValue("hl.wdb.target.file.name");
                    TextBox_OutputFile.Text = targetFileName;

                }

                // The title is shown even when Detail is null, so the result box is filled
                // whenever a leaf is selected.
                TextBox_Result.Text = result.Title.GetLabel();
            }
        }

        void OnKeyDown(object aSender, KeyEventArgs aArguments) {
            if (!(aArguments.Key == Key.Escape)) return;
            // Hide keeps this instance and its loaded log, so the window can be shown again
            // without rereading the file.
            Hide();
        }

        void TreeView_Results_SelectedItemChanged(object aSender, RoutedPropertyChangedEventArgs<object> aArguments) {
            // Also fires when the selection moves to a branch header, which clears the panel.
            RefreshPanel();
        }
    }
}

/*
 * A WPF panel that lets the user choose, add or delete an option profile of the selected project,
 * check it and start a run on its own thread. Refresh rebuilds the title link, the execution
 * controls, the profile combo box and the visibility of the editing controls, in that order. The
 * chosen profile is kept both in CurrentOptionProfile and as the project's CurrentOptionProfileId,
 * and it is loaded into the embedded edit view box. ExecuteNow starts the executor thread only
 * when CheckValues returns a log without errors or exceptions, then polls that thread with a timer
 * until it ends. The isRefreshingComboBoxes flag keeps combo box rebuilds from changing the
 * selected profile.
 */
using ecm_standard_blb.classes.settings;
using ext_docBird_wdl.model;
using ext_docBird_wdl.model.navigation;
using draretra.data.information;
using draretra.data.repository;
using draretra.data.settings;
using draretra.system.tracking;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Threading;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// Interaction logic for CustomPanel_ExtractFiles.xaml
    /// </summary>
    public partial class CustomPanel_ExtractFiles : UserControl
    {
        /// <summary>
        /// Polls the execution thread every 5 seconds. Being a Windows Forms timer, its Tick is
        /// raised on the thread that created it, so the handler can update controls directly.
        /// </summary>
        private System.Windows.Forms.Timer TimerRefreshProject;
        /// <summary>
        /// Owner window, giving access to MainView (selected project, shared ExecutionThread) and
        /// to the ProjectExecutor that does the run.
        /// </summary>
        private Window_Main MainWindow;
        /// <summary>
        /// Profile currently loaded into the edit box; null means no profile is chosen, which
        /// CheckValues reports as an error.
        /// </summary>
        private DocBirdProjectOptionProfile CurrentOptionProfile = null;
        /// <summary>
        /// Starts true, so selection changes are not turned into profile selections until the first
        /// RefreshOptionProfileCombobox has finished filling the list.
        /// </summary>
        private bool isRefreshingComboBoxes = true;

        #region Constructor

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// </summary>
        static CustomPanel_ExtractFiles()
        {
            a.ib();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="aWindow_Main">The main window.</param>
        public CustomPanel_ExtractFiles(Window_Main aWindow_Main)
        {
            Name = d.ij(8253); //DevSkim: ignore DS137138

            MainWindow = aWindow_Main;
            InitializeComponent();
            // The embedded edit box gets the main window before Initialize(null) below calls its
            // own Initialize.
            OptionProfile_Extract_EditViewBox1.MainWindow = MainWindow;

            TimerRefreshProject = new System.Windows.Forms.Timer();
            // Milliseconds, so the first progress check comes 5 seconds after a run starts.
            TimerRefreshProject.Interval = 5000;
            TimerRefreshProject.Tick += TimerRefreshProject_Tick;
            // Created stopped. The tick handler restarts it only while the execution thread is
            // alive.
            TimerRefreshProject.Stop();

            // Starts with no profile loaded.
            Initialize(null);
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="aOptionProfile">The current option profile.</param>
        public void Initialize(DocBirdProjectOptionProfile aOptionProfile)
        {
            // Stores the profile without touching the project's CurrentOptionProfileId; Refresh
            // and SelectOptionProfile keep that id in step.
            CurrentOptionProfile = aOptionProfile;

            OptionProfile_Extract_EditViewBox1.Initialize(aOptionProfile);
        }

        /// <summary>
        /// Refresh the view.
        /// </summary>
        public void Refresh()
        {
            DocBirdProject selectedProject = MainWindow.MainView.SelectedProject;
            // Clears the project's current profile id, then sets it back below when a profile is
            // loaded. With CurrentOptionProfile null, the id stays "".
            selectedProject.CurrentOptionProfileId = "";

            if (CurrentOptionProfile != null)
            {
                MainWindow.MainView.SelectedProject.CurrentOptionProfileId = CurrentOptionProfile.Id;
            }
            
            // Title link built from the selected project's name, passed through
            // MainView.GetShortString with 20, or from an empty string when no project is
            // selected.
            MainWindow.MainView.ShowTitleLinks(
                new NavigationPanel(d.ij(10540), //DevSkim: ignore DS137138
                    ((MainWindow.GetSelectedProject() == null ? "" : MainView.GetShortString(MainWindow.GetSelectedProject().Name, 20)) + d.ij(10526)), //DevSkim: ignore DS137138
                    true, 
                    new object[]
                    {
                        MainWindow.GetSelectedProject()
                    }), 
                null, 
                null, 
                null, 
                null
                );

            // Execution controls come first, so editing is disabled during a run before the
            // profile list is rebuilt.
            RefreshCurrentExecutionButtons();

            // The rebuild may change the selection and load a different profile, so visibility is
            // computed only afterwards, from the final SelectedIndex.
            RefreshOptionProfileCombobox();

            RefreshModeVisibility();
            OptionProfile_Extract_EditViewBox1.Refresh();
        }

        #endregion

        #region View refresh

        /// <summary>
        /// A live execution thread shows the progress grid and locks the edit box. Otherwise the
        /// idle grid shows and editing is allowed again.
        /// </summary>
        private void RefreshCurrentExecutionButtons()
        {
            Thread projectExecutorThread = MainWindow.MainView.ExecutionThread;

            // A run is active while its thread is alive, whether running or waiting; a finished
            // or unstarted thread shows the idle controls.
            if (projectExecutorThread != null && MainWindow.MainView.ExecutionThread.IsAlive)
            {
                Grid_CurrentExecution_Pending.Visibility = Visibility.Visible;
                Grid_CurrentExecution_None.Visibility = Visibility.Collapsed;

                if (MainWindow.ProjectExecutor != null)
                {
                    // Status and progress are only read when an executor exists; otherwise the
                    // label and bar keep their last values.
                    Label_CurrentExecutionStatus.Content = MainWindow.ProjectExecutor.GetTaskStatus();
                    ProgressBar_CurrentExecution.Value = MainWindow.ProjectExecutor.GetTaskProgressionValue();
                }

                // Keeps the profile from being changed while the run that uses it is in progress.
                OptionProfile_Extract_EditViewBox1.Enable(false);
            }
            else
            {
                Grid_CurrentExecution_Pending.Visibility = Visibility.Collapsed;
                Grid_CurrentExecution_None.Visibility = Visibility.Visible;

                OptionProfile_Extract_EditViewBox1.Enable(true);
            }
        }

        /// <summary>
        /// Refresh all combobox items.
        /// </summary>
        public void RefreshOptionProfileCombobox()
        {
            // Items added below with IsSelected set raise SelectionChanged; the flag makes the
            // handler skip SelectOptionProfile during the fill.
            isRefreshingComboBoxes = true;

            //Clear items
            ComboBox_OptionProfiles.Items.Clear();
            // Index 0 is a placeholder whose Tag is null; choosing it means "no profile", and
            // RefreshModeVisibility treats index 0 as that mode.
            ComboBox_OptionProfiles.Items.Add(new ComboBoxItem() { Content = d.ij(14413), Tag = null }); //DevSkim: ignore DS137138

            // The project's profiles follow from index 1. The item whose profile is the same
            // object as CurrentOptionProfile is preselected.
            foreach (DocBirdProjectOptionProfile lOptionProfile in MainWindow.MainView.SelectedProject.OptionProfiles)
            {
                ComboBox_OptionProfiles.Items.Add(new ComboBoxItem()
                {
                    Content = lOptionProfile.Name,
                    Tag = lOptionProfile,
                    IsSelected = (lOptionProfile == CurrentOptionProfile)
                });
            }

            // Cleared before the fallback selections below, so those selections go through the
            // SelectionChanged handler and load their profile. Example: CurrentOptionProfile null
            // and two profiles, so nothing is preselected; SelectedIndex = 1 makes the handler
            // load the first profile.
            isRefreshingComboBoxes = false;

            //Select an option profile
            if (ComboBox_OptionProfiles.SelectedItem != null)
            {
                // The current profile was found in the list and stays selected.
                return;
            }
            else if (ComboBox_OptionProfiles.Items.Count > 1)
            {
                // Index 1 is the first real profile.
                ComboBox_OptionProfiles.SelectedIndex = 1;
                return;
            }
            else
            {
                // Only the placeholder exists; selecting it makes the handler load a null profile.
                ComboBox_OptionProfiles.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Refresh the view.
        /// </summary>
        private void RefreshModeVisibility()
        {
            // Any selection other than the placeholder shows the editor and allows execution.
            if (ComboBox_OptionProfiles.SelectedIndex != 0)
            {
                OptionProfile_Extract_EditViewBox1.Visibility = Visibility.Visible;

                // Deleting is allowed only for a loaded profile whose Id differs from one fixed
                // id. The image is switched between two fixed URIs to match.
                if (CurrentOptionProfile != null && CurrentOptionProfile.Id != d.ij(14567)) //DevSkim: ignore DS137138
                {
                    Hyperlink_DeleteOptionProfile.IsEnabled = true;
                    Image_DeleteOptionProfile.Source = new BitmapImage(new Uri(d.ij(14544))); //DevSkim: ignore DS137138
                }
                else
                {
                    Hyperlink_DeleteOptionProfile.IsEnabled = false;
                    Image_DeleteOptionProfile.Source = new BitmapImage(new Uri(d.ij(14505))); //DevSkim: ignore DS137138
                }

                ComboBox_OptionProfiles.Visibility = Visibility.Visible;

                // The foreground is set to black after the if/else, which this branch reaches.
                button_ExecuteNow.IsEnabled = true;
            }
            else
            {
                Hyperlink_DeleteOptionProfile.IsEnabled = false;
                Image_DeleteOptionProfile.Source = new BitmapImage(new Uri(d.ij(14505))); //DevSkim: ignore DS137138

                OptionProfile_Extract_EditViewBox1.Visibility = Visibility.Hidden;

                button_ExecuteNow.IsEnabled = false;
                // Gray foreground on the disabled execute button; the return below skips the black
                // foreground set at the end.
                button_ExecuteNow.Foreground = new SolidColorBrush(Colors.Gray);

                //Exit : don't refresh all button background elements
                return;
            }

            button_ExecuteNow.Foreground = new SolidColorBrush(Colors.Black);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Accepts null, which stores "" as the project's current profile id and empties the
        /// editor.
        /// </summary>
        private void SelectOptionProfile(DocBirdProjectOptionProfile aOptionProfile)
        {
            //Set as current profile
            MainWindow.MainView.SelectedProject.CurrentOptionProfileId = (aOptionProfile == null ? "" : aOptionProfile.Id);

            //Load option profile in edit box
            CurrentOptionProfile = aOptionProfile;
            // Initialize must come before Refresh so the edit box shows the new profile's values.
            OptionProfile_Extract_EditViewBox1.Initialize(aOptionProfile);
            OptionProfile_Extract_EditViewBox1.Refresh();

            //Refresh modes visibility
            RefreshModeVisibility();
        }

        #endregion

        #region Execution

        /// <summary>
        /// Checks the current option profile and shows the errors; a valid profile is run by the
        /// project executor on a foreground thread, whose progression the timer polls.
        /// </summary>
        public void ExecuteNow()
        {
            // Validation runs on the UI thread before any thread is created; a failing profile
            // never reaches the executor.
            TaskLog lTaskLog = CheckValues(CurrentOptionProfile);
            if (lTaskLog.HasTaskErrorsOrExceptions())
            {
                MainWindow.MainView.ShowMessageBox(lTaskLog);
                return;
            }

            // A foreground thread keeps the process alive until ProjectExecutor.Start returns. It
            // is stored on MainView so this panel and its timer check the same thread.
            MainWindow.MainView.ExecutionThread = new Thread(MainWindow.ProjectExecutor.Start) { IsBackground = false };
            MainWindow.MainView.ExecutionThread.Start();

            // Polling begins; the first tick comes after the 5-second interval.
            TimerRefreshProject.Start();
            // Switches to the progress grid at once instead of waiting for the first tick.
            RefreshCurrentExecutionButtons();
        }
        #endregion

        #region Events

        private void Hyperlink_Navigate_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MainWindow.MainView.ShowPanel(d.ij(8210), true, false, new object[] { }); //DevSkim: ignore DS137138
        }

        private void TextBlock_ViewResults_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The log path comes from the executor.
            string lTaskLogFilePath = MainWindow.ProjectExecutor.GetTaskLogFilePath();
            MainWindow.ShowTaskLog(lTaskLogFilePath);
        }

        private void button_ExecuteNow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ExecuteNow();
        }

        private void TimerRefreshProject_Tick(object sender, EventArgs e)
        {
            // Stopped first because the modal message box below keeps processing messages; a
            // running timer would tick again and open more boxes.
            TimerRefreshProject.Stop();
            RefreshCurrentExecutionButtons();

            Thread projectExecutorThread = MainWindow.MainView.ExecutionThread;
            // Still running: restart for another 5 seconds.
            if (projectExecutorThread != null && MainWindow.MainView.ExecutionThread.IsAlive)
            {
                RefreshCurrentExecutionButtons();
                TimerRefreshProject.Start();

                return;
            }
            else
            {
                // The run has ended: show the idle controls, leave the timer stopped so polling
                // ends, and ask whether to open the task log.
                RefreshCurrentExecutionButtons();

                if (MessageBox.Show(d.ij(14832), d.ij(14896), MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes) //DevSkim: ignore DS137138
                {
                    //Open task log
                    String lTaskLogFilePath = MainWindow.ProjectExecutor.GetTaskLogFilePath();

                    MainWindow.ShowTaskLog(lTaskLogFilePath);
                }
            }
        }

        private void Image_AddOptionProfile_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The new profile is selected and the project is marked as updated. The combo box is
            // then rebuilt, so the new item appears preselected because it is the same object as
            // CurrentOptionProfile.
            DocBirdProjectOptionProfile lOptionProfile = MainWindow.MainView.SelectedProject.AddOptionProfile();

            SelectOptionProfile(lOptionProfile);
            MainWindow.MainView.SelectedProject.DeclareUpdate();
            RefreshOptionProfileCombobox();
            RefreshModeVisibility();
        }

        private void Image_EditOptionProfile_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RefreshModeVisibility();
        }

        private void Hyperlink_EditOptionProfile_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Nothing selected: nothing to load.
            if (ComboBox_OptionProfiles.SelectedItem == null)
                return;

            ComboBoxItem lOptionProfileComboboxItem = (ComboBoxItem)ComboBox_OptionProfiles.SelectedItem;
            // The placeholder's Tag is null, so choosing it loads no profile.
            DocBirdProjectOptionProfile lOptionProfile = (DocBirdProjectOptionProfile)lOptionProfileComboboxItem.Tag;
            SelectOptionProfile(lOptionProfile);

            RefreshModeVisibility();
        }

        private void Hyperlink_DeleteOptionProfile_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Every item in the list is a ComboBoxItem added by RefreshOptionProfileCombobox, so
            // the cast holds.
            ComboBoxItem lOptionProfileComboboxItem = (ComboBoxItem)ComboBox_OptionProfiles.SelectedItem;
            if (lOptionProfileComboboxItem != null)
            {
                // Deletion happens only after the user confirms.
                if (MessageBox.Show(d.ij(14901), d.ij(11401), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes) //DevSkim: ignore DS137138
                {
                    DocBirdProjectOptionProfile lOptionProfile = (DocBirdProjectOptionProfile)lOptionProfileComboboxItem.Tag;

                    //Delete option profile
                    MainWindow.MainView.SelectedProject.OptionProfiles.Remove(lOptionProfile);
                    // Marks the project as changed after the profile list lost an entry.
                    MainWindow.MainView.SelectedProject.DeclareUpdate();

                    // After this, the Refresh below rebuilds the list. With profiles left, index 1
                    // is selected and the first one loads; with none left, the placeholder is
                    // selected.
                    SelectOptionProfile(null); //Force to show config choice
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // Reached only after a confirmed deletion; both other paths return before it.
            Refresh();
        }

        private void ComboBox_OptionProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped while the list is being rebuilt, so the fill does not replace the current
            // profile.
            if (!isRefreshingComboBoxes)
            {
                ComboBoxItem lOptionProfileComboboxItem = (ComboBoxItem)ComboBox_OptionProfiles.SelectedItem;
                if (lOptionProfileComboboxItem != null)
                {
                    DocBirdProjectOptionProfile lOptionProfile = (DocBirdProjectOptionProfile)lOptionProfileComboboxItem.Tag;
                    SelectOptionProfile(lOptionProfile);
                }
            }
            // Visibility is recomputed on every selection change, including those during a
            // rebuild.
            RefreshModeVisibility();
        }

        private void SwitchToAdvancedMode()
        {
            // Only recomputes visibility from the current selection.
            RefreshModeVisibility();
        }

        #endregion

        /// <summary>
        /// Check the current option profile.
        /// </summary>
        /// <param name="aOptionProfile">The option profile to check.</param>
        /// <returns>The task log.</returns>
        public TaskLog CheckValues(DocBirdProjectOptionProfile aOptionProfile)
        {
            // Every check adds to this one log rather than stopping at the first problem, so all
            // problems are shown together. Each error has Stop criticality.
            TaskLog lResultTaskLog = new TaskLog(TaskLog.LogMode.All);

            // A null profile gets one error and returns early at the else branch below, which also
            // keeps the MappingId check from reading null.
            if (aOptionProfile != null)
            {
                //Check input
                if (aOptionProfile.Input == null)
                    lResultTaskLog.AddTaskError(d.ij(14965), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                else
                {
                    // An input without an information carrier cannot be read.
                    if (aOptionProfile.Input.InformationCarrier == InformationCarrier.Nothing)
                        lResultTaskLog.AddTaskError(d.ij(14948), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138

                    if (aOptionProfile.Input.Configuration == null)
                        lResultTaskLog.AddTaskError(d.ij(14936), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                    else
                    {
                        // The configuration must reference a template object by id.
                        if (aOptionProfile.Input.Configuration.TemplateDefinitionReference.ObjectId == null)
                            lResultTaskLog.AddTaskError(d.ij(15029), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138

                        // The format id picks which settings checks run below; empty or null is an
                        // error.
                        if (String.IsNullOrEmpty(aOptionProfile.Input.Configuration.InformationFormatId))
                            lResultTaskLog.AddTaskError(d.ij(15021), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138

                        if (aOptionProfile.Input.Configuration.SettingsDefinitionObject == null)
                            lResultTaskLog.AddTaskError(d.ij(14979), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                        else
                        {
                            //Check if there is a configuration for the csv parser

                            if (aOptionProfile.Input.Configuration.InformationFormatId?.ToLower() == d.ij(10638).ToLower()) //DevSkim: ignore DS137138
                            {
                                if (((SettingsDefinition_File_PlainTextDelimited)aOptionProfile.Input.Configuration.SettingsDefinitionObject).CheckValidity().HasTaskErrorsOrExceptions())
                                    lResultTaskLog.AddTaskError(d.ij(15074), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                            }

                            // Same check for a second fixed format id, with the settings cast to
                            // SettingsDefinition_File_Excel.
                            if (aOptionProfile.Input.Configuration.InformationFormatId?.ToLower() == d.ij(10726).ToLower()) //DevSkim: ignore DS137138
                            {
                                if (((SettingsDefinition_File_Excel)aOptionProfile.Input.Configuration.SettingsDefinitionObject).CheckValidity().HasTaskErrorsOrExceptions())
                                    lResultTaskLog.AddTaskError(d.ij(15074), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                            }
                        }
                    }

                    RepositoryFile lInputRepositoryFile = null;
                    // Read from the input whether or not the configuration checks passed. The
                    // value is parsed as repository file XML, and a parse that returns null or a
                    // file without Path is an error.
                    String lInputRepositoryFileXml = aOptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.TransformationScript, null, null);
                    lInputRepositoryFile = RepositoryFile.LoadFromXmlString(lInputRepositoryFileXml);
                    if (lInputRepositoryFile == null)
                        lResultTaskLog.AddTaskError(d.ij(15046), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138

                    else if (String.IsNullOrEmpty(lInputRepositoryFile.Path))
                        lResultTaskLog.AddTaskError(d.ij(15162), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138

                }

                //Check output
                if (aOptionProfile.Output == null)
                    lResultTaskLog.AddTaskError(d.ij(15123), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                else
                {
                    // Output checks mirror the input checks, with their own messages.
                    if (aOptionProfile.Output.InformationCarrier == InformationCarrier.Nothing)
                        lResultTaskLog.AddTaskError(d.ij(15107), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138

                    if (aOptionProfile.Output.Configuration == null)
                        lResultTaskLog.AddTaskError(d.ij(15224), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                    else
                    {
                        if (aOptionProfile.Output.Configuration.TemplateDefinitionReference.ObjectId == null)
                            lResultTaskLog.AddTaskError(d.ij(15190), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138

                        if (String.IsNullOrEmpty(aOptionProfile.Output.Configuration.InformationFormatId))
                            lResultTaskLog.AddTaskError(d.ij(15183), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138

                        if (aOptionProfile.Output.Configuration.SettingsDefinitionObject == null)
                            lResultTaskLog.AddTaskError(d.ij(15270), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                        else
                        {
                            //Check if there is a configuration for the csv parser
                            if (aOptionProfile.Output.Configuration.InformationFormatId?.ToLower() == d.ij(10638).ToLower()) //DevSkim: ignore DS137138
                            {
                                if (((SettingsDefinition_File_PlainTextDelimited)aOptionProfile.Output.Configuration.SettingsDefinitionObject).CheckValidity().HasTaskErrorsOrExceptions())
                                    lResultTaskLog.AddTaskError(d.ij(15238), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                            }

                            // Second fixed format id for the output, with the settings cast to
                            // SettingsDefinition_File_Excel.
                            if (aOptionProfile.Output.Configuration.InformationFormatId?.ToLower() == d.ij(10726).ToLower()) //DevSkim: ignore DS137138
                            {
                                if (((SettingsDefinition_File_Excel)aOptionProfile.Output.Configuration.SettingsDefinitionObject).CheckValidity().HasTaskErrorsOrExceptions())
                                    lResultTaskLog.AddTaskError(d.ij(15238), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                            }
                        }

                    }

                    RepositoryFile lOutputRepositoryFile = null;
                    // The output repository file is checked like the input's: a null result or an
                    // empty Path is an error.
                    String lOutputRepositoryFileXml = aOptionProfile.Output.GetStringValue(draretra.system.script.DataExpressionKind.TransformationScript, null, null);
                    lOutputRepositoryFile = RepositoryFile.LoadFromXmlString(lOutputRepositoryFileXml);
                    if (lOutputRepositoryFile == null)
                        lResultTaskLog.AddTaskError(d.ij(15339), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138

                    else if (String.IsNullOrEmpty(lOutputRepositoryFile.Path))
                        lResultTaskLog.AddTaskError(d.ij(15296), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                }
            }
            else
            {
                lResultTaskLog.AddTaskError(d.ij(14855), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138
                return lResultTaskLog;
            }

            // A mapping id is required for any non-null profile.
            if (String.IsNullOrEmpty(aOptionProfile.MappingId))
                lResultTaskLog.AddTaskError(d.ij(9341), TaskResult.TaskResultCriticality.Stop, d.ij(10427), ""); //DevSkim: ignore DS137138

            // Callers test HasTaskErrorsOrExceptions; ExecuteNow shows the whole log in a message
            // box when it fails.
            return lResultTaskLog;
        }
    }
}

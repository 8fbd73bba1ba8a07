/*
 * Edits a file-name filter in a dialog that stores one form of the pattern but shows another. The
 * stored form uses "*", "|", "@@@YEAR@@@" and "@@@DAY@@@". The text box shows these as the tokens
 * "{+}", "{_}", "{@Y}" and "{@D}". Refresh converts the stored filter into tokens for display, and
 * the four token buttons insert tokens at the caret. Update converts the text back into the stored
 * form and hides the window. Escape and Cancel hide it and leave the stored filter as it was.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using draretra.data.objects;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// Interaction logic for Window_FileNameFilter.xaml
    /// </summary>
    public partial class Window_FileNameFilter : Window
    {
        Window_Main myMainWindow;
        /// <summary>
        /// Always holds the stored form ("*", "|", the @@@ markers), never the brace tokens shown
        /// in the text box.
        /// </summary>
        string myFilter;

        public Window_FileNameFilter(Window_Main aWindow_Main, string aFilter)
        {
            InitializeComponent();
            myMainWindow = aWindow_Main;
            this.Owner = myMainWindow;

            // A null filter becomes empty so Refresh can call Replace without a null check.
            myFilter = aFilter == null ? "" : aFilter;

            this.KeyDown += new KeyEventHandler(Window_KeyDown);

            Initialize();
        }

        public string Filter
        {
            get { return myFilter; }
            set { myFilter = value; }
        }

        public void Initialize()
        {
            Refresh();
        }

        public void Refresh()
        {
            this.TextBox_Filter.Text = myFilter;
            // Each stored marker is swapped for its display token, so "*.pdf" shows as "{+}.pdf".
            this.TextBox_Filter.Text = this.TextBox_Filter.Text.Replace("*", "{+}");
            this.TextBox_Filter.Text = this.TextBox_Filter.Text.Replace("|", "{_}");
            this.TextBox_Filter.Text = this.TextBox_Filter.Text.Replace("@@@YEAR@@@", "{@Y}");
            this.TextBox_Filter.Text = this.TextBox_Filter.Text.Replace("@@@DAY@@@", "{@D}");
            // Focus returns to the box so the user can type at once.
            this.TextBox_Filter.Focus();
        }

        //
        // Handling Keyboard events
        //

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Hide rather than Close keeps the instance usable, so the window can be shown
                // again and Filter still read.
                this.Hide();
                return;
            }
        }

        // Inserts the given value at the caret position of the TextBox
        private void Insert(string aContent)
        {
            string tText = this.TextBox_Filter.Text;

            int tCaretIndex = TextBox_Filter.CaretIndex;

            string tNewText = "";
            // Splits the text at the caret and puts the token between the halves: text "ab", caret
            // 1 and "{+}" give "a{+}b".
            if (tCaretIndex > 0) tNewText = tText.Substring(0, tCaretIndex);
            tNewText = tNewText + aContent;
            if (tCaretIndex < tText.Length) tNewText = tNewText + tText.Substring(tCaretIndex);
            TextBox_Filter.Text = tNewText;
            // The caret moves past the inserted token: with caret 1 and "{+}" it ends at 4.
            TextBox_Filter.CaretIndex = tCaretIndex + aContent.Length;

            this.TextBox_Filter.Focus();
        }

        //
        // Handling Button events
        //

        private void ButtonName_Click(object sender, RoutedEventArgs e)
        {
            Insert("{+}");
        }

        private void ButtonExtension_Click(object sender, RoutedEventArgs e)
        {
            Insert("{_}");
        }

        private void button_Index_Click(object sender, RoutedEventArgs e)
        {
            Insert("{@Y}");
        }

        private void ButtonTimeStamp_Click(object sender, RoutedEventArgs e)
        {
            Insert("{@D}");
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel leaves myFilter untouched, so Filter still returns the value from before this
            // edit.
            this.Hide();
        }

        private void ButtonUpdate_Click(object sender, RoutedEventArgs e)
        {
            // Reverses Refresh: "{+}.pdf" is stored as "*.pdf". Any literal "{+}" the user types
            // is converted as well.
            myFilter = this.TextBox_Filter.Text;
            myFilter = myFilter.Replace("{+}", "*");
            myFilter = myFilter.Replace("{_}", "|");
            myFilter = myFilter.Replace("{@Y}", "@@@YEAR@@@");
            myFilter = myFilter.Replace("{@D}", "@@@DAY@@@");

            this.Hide();
        }
    }
}

namespace alrorio.application
{
    /// <summary>
    /// Names of the pages every module of the application offers.
    /// </summary>
    public class ApplicationInformation
    {
        /// <summary>
        /// Page on which a visitor connects to the application.
        /// </summary>
        public string ApplicationConnectionPage
        {
            get { return "Connection.aspx"; }
        }

        /// <summary>
        /// Sign-in page of a module.
        /// </summary>
        public string ApplicationLoginPage
        {
            get { return "SignIn.aspx"; }
        }

        /// <summary>
        /// Home page of a module.
        /// </summary>
        public string ApplicationMainPage
        {
            get { return "Default.aspx"; }
        }
    }
}

/*
 * Holds connection, proxy, folder and last-used settings in private fields with defaults. Only the
 * user name, the password field and the domain are exposed, through the read-only properties ayu,
 * ayv and azb.
 */
namespace App.Models
{
    /// <summary>
    /// Main 的摘要说明。
    /// </summary>
    public class AppSettings
    {
        #region 私有变量

        private string serverAddress = "";
        private string databaseName = "";
        private string userName = "";
        private string userPassword = "";
        private string domainName = "";
        private string hostName = "";
        /// <summary>
        /// Starts at 0, and no shown member changes it.
        /// </summary>
        private int portNumber = 0;
        private string proxyAddress = "";
        private string proxyUser = "";
        private string proxyPassword = "";
        private string workFolder = "";
        private string tempFolder = "";
        private string logFolder = "";
        /// <summary>
        /// This default and serviceVersion are built from encoded text through HexXorDecoder each
        /// time an instance is created.
        /// </summary>
        private string servicePath = HexXorDecoder.DecodeHexXor("6057557E5B51575C41571C565346");
        private string serviceVersion = HexXorDecoder.DecodeHexXor("00020206616261");
        /// <summary>
        /// Defaults to true.
        /// </summary>
        private bool isEnabled = true;
        private string lastFile = "";
        private string lastFolder = "";
        private string lastProject = "";

        #endregion
        public AppSettings()
		{
		}

        /// <summary>
        /// The licensee's name.
        /// </summary>
        public string ayu
        {
            get { return this.userName; }
        }

        /// <summary>
        /// The licence key text.
        /// </summary>
        public string ayv
        {
            get { return this.userPassword; }
        }

        /// <summary>
        /// The licensee's domain.
        /// </summary>
        public string azb
        {
            get { return this.domainName; }
        }
	}
}

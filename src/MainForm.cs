using System;
using System.Windows.Forms;

namespace UScanWebSpider
{
    /// <summary>
    /// The main window: the crawl's settings, Start and Stop, the pages found and the status line.
    /// </summary>
    public partial class MainForm : Form
    {
        private UrlManagerSettings m_ManagerSettings;
        private URLOperationsManager m_objUrlManager;

        /// <summary>
        /// Constructor; fills the fields from the saved settings.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            m_ManagerSettings = UrlManagerSettings.URLManagerLink_Load();
            foreach (string strUrl in m_ManagerSettings.URLList)
            {
                comboBoxUrl.Items.Add(strUrl);
            }
            // The last address used is kept at the end of the list.
            if (m_ManagerSettings.URLList.Count > 0)
            {
                comboBoxUrl.Text = m_ManagerSettings.URLList[m_ManagerSettings.URLList.Count - 1];
            }
            // Under Mono a new NumericUpDown ignores the first change typed into it until its value
            // has been changed once in code; this change serves that.
            numericUpDownDepth.Value = numericUpDownThreads.Value = 1;
            numericUpDownDepth.Value = m_ManagerSettings.DefaultSearchDepth;
            numericUpDownThreads.Value = m_ManagerSettings.NoOfThreads;
            textBoxExclude.Text = m_ManagerSettings.ExcludeURL;
        }

        /// <summary>
        /// Saves the entered values and starts a new crawl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            string strUrl = comboBoxUrl.Text.Trim();
            if (!m_ManagerSettings.URLList.Contains(strUrl))
            {
                comboBoxUrl.Items.Add(strUrl);
            }
            m_ManagerSettings.URLList.Remove(strUrl);
            m_ManagerSettings.URLList.Add(strUrl);
            m_ManagerSettings.DefaultSearchDepth = (int)numericUpDownDepth.Value;
            m_ManagerSettings.NoOfThreads = (int)numericUpDownThreads.Value;
            m_ManagerSettings.ExcludeURL = textBoxExclude.Text;
            m_ManagerSettings.SaveUrlDetais(m_ManagerSettings);

            listViewUrls.Items.Clear();
            // A new manager starts from an empty list and reads the saved thread count.
            m_objUrlManager = new URLOperationsManager();
            m_objUrlManager.OnAddUrlEvent += UrlManager_OnAddUrlEvent;
            m_objUrlManager.OnFetchStatusInformation += UrlManager_OnFetchStatusInformation;
            m_objUrlManager.OnAfterFetchButtonStatusInformation += UrlManager_OnAfterFetchButtonStatusInformation;
            m_objUrlManager.StartFetch(strUrl, m_ManagerSettings.DefaultSearchDepth, m_ManagerSettings.ExcludeURL);
            buttonStart.Enabled = false;
            buttonStop.Enabled = true;
        }

        /// <summary>
        /// Halts the running crawl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            try
            {
                m_objUrlManager.StopUrlFetching();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            buttonStart.Enabled = true;
            buttonStop.Enabled = false;
        }

        // The manager raises its events on worker threads; they are handed to the window's thread.

        private void UrlManager_OnAddUrlEvent(URLInfo Info)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                listViewUrls.Items.Add(new ListViewItem(new string[] { Info.strSelectedURL, Info.strUrlTitle, Info.strUrlMetaTags, Info.strMetaDescription, Info.strLoadingTime, Info.strConnectStatus }));
            }));
        }

        private void UrlManager_OnFetchStatusInformation(string UrlFetchStatus, string strurl, string strActualUrl)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                toolStripStatusLabel.Text = UrlFetchStatus;
            }));
        }

        private void UrlManager_OnAfterFetchButtonStatusInformation()
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                buttonStart.Enabled = true;
                buttonStop.Enabled = false;
            }));
        }
    }
}

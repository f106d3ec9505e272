using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
namespace UScanWebSpider
{
    public class URLOperationsManager
    {
        private List<URLInfo> objUrlinfo;
        public int m_iUrlSearchDepth  ;
        public int m_iNumberofThreads;
        public int m_iNumberofUrlperThread;
        public int m_numberofRetry;
        public int m_numberofTrails;
        public bool m_bFailedFetching;
        
        bool m_bStopThread;
        string m_strExcludeUrl;
        string m_strUrlName;
        public Thread OnUpLoadThread;
        public List<Thread> m_fetchSuburlThread;
        public event OnAddUrl OnAddUrlEvent;
        public delegate void OnAddUrl(URLInfo Info);

        public event OnUrlFetchStatusChangedinformation OnFetchStatusInformation;
        public delegate void OnUrlFetchStatusChangedinformation(string UrlFetchStatus, string strurl, string strActualUrl);

        public event AfterFetchButtonStatusInformation OnAfterFetchButtonStatusInformation;
        public delegate void AfterFetchButtonStatusInformation();
       public UrlManagerSettings  m_ManagerSettings;
        
       /// <summary>
       /// Constructor
       /// </summary>
       public URLOperationsManager()
       {
            objUrlinfo = new List<URLInfo>();
            
            m_iUrlSearchDepth = 0;//default
            m_iNumberofThreads = 0;
            m_iNumberofUrlperThread = 0;

            m_bStopThread = false;
           
            m_strExcludeUrl = string.Empty;
            m_strUrlName = string.Empty;
            m_numberofRetry = 4;
            m_numberofTrails = 0;
            m_bFailedFetching = false;
            m_ManagerSettings = UrlManagerSettings.URLManagerLink_Load();
              
               
       }
       /// <summary>
       /// Adds the URL with its SEO information to the list, if it is not already present.
       /// </summary>
       /// <param name="strLinkname"></param>
       /// <param name="strOrginallink"></param>
       /// <param name="iSearchDepth"></param>
       /// <returns></returns>
       public string AddTotheList(string strLinkname,string strOrginallink, int iSearchDepth)
       {

                URLInfo newUrlInfo=new URLInfo();
                newUrlInfo.strSelectedURL= strLinkname;
                
                // The checks and the add are one step under the lock, so two threads that meet
                // the same link do not both record it.
                lock (this)
                {
                    if (CheckURLPresentInList(strLinkname))
                    {
                        // An empty return tells the recursive crawler not to descend into an already
                        // recorded URL.
                        return ""; 
                    }

                    // Relative links are joined to the starting address with a slash, so the second
                    // duplicate check has to run on the joined form.
                    if (!strLinkname.Contains("http"))
                    {
                        newUrlInfo.strSelectedURL = strOrginallink + "/" + strLinkname;
                    }
                    if (CheckURLPresentInList(newUrlInfo.strSelectedURL))
                    {
                        return ""; 
                    }

                    objUrlinfo.Add(newUrlInfo);
                }
                
                newUrlInfo = GetOtherSEOInfomations(newUrlInfo);
                
                // Raised after the URL is stored, so handlers see it already in the list; the
                // event must have a subscriber or this line throws.
                OnAddUrlEvent(newUrlInfo);
            
            return newUrlInfo.strSelectedURL;
            
       }
       /// <summary>
       /// checks if the URL is already present in the list.
       /// </summary>
       /// <param name="CurrentURL"></param>
       /// <returns></returns>
       public bool CheckURLPresentInList(string CurrentURL)
       {
           // Locks on the manager itself while scanning; AddTotheList holds the same lock
           // around this check and its add.
           lock (this)
           {
               foreach (URLInfo objUrlInfo in objUrlinfo)
               {
                   if (objUrlInfo.strSelectedURL == CurrentURL)
                   {
                       return true;
                   }
               }
               return false;
           }
       }
       /// <summary>
       /// get the SEO related informations in given URL.
       /// </summary>
       /// <param name="Info"></param>
       /// <returns></returns>
       public URLInfo GetOtherSEOInfomations(URLInfo Info)
       {
            try
            {
                OnFetchStatusInformation("Getting SEO Information of Web Page =>" + Info.strSelectedURL, "", "");
                DateTime timeBefore = System.DateTime.Now;
                // Load time covers both the download and the title and meta parsing, not the
                // network alone.
                string strResult = RetrieveWebSiteData(Info.strSelectedURL);

                Info = GetotherUrlInformations(Info, strResult);
                TimeSpan loadingTime = System.DateTime.Now - timeBefore;
                Info.strLoadingTime = loadingTime.TotalSeconds.ToString() + " Sec";
            }
            catch (Exception e)
            {
                // Any error during download or parsing is kept on the record instead of stopping
                // the crawl.
                Info.strConnectStatus = "Failed"+ e.Message;
            }
          

            return Info;
       }
       /// <summary>
       /// The Url fetching process starts from here.
       /// </summary>
       /// <param name="strSelectedlinkname"></param>
       /// <param name="SearchDepth"></param>
       /// <param name="strExcludeURL"></param>
        public void StartFetch(string strSelectedlinkname, int SearchDepth, string strExcludeURL)
        {
          
                m_bFailedFetching = false;
                // Crawling runs off the calling thread so the UI stays responsive; results come
                // back only through the events.
                OnUpLoadThread = new Thread(() => StartFetchingUrls(strSelectedlinkname, SearchDepth, strExcludeURL));
                OnUpLoadThread.SetApartmentState(ApartmentState.MTA);
                OnUpLoadThread.IsBackground = true;
                OnUpLoadThread.Start();
                m_bStopThread = false;
        }
/// <summary>
/// this operation get web page from internet .
/// </summary>
/// <param name="strWebUrl"></param>
/// <returns></returns>
        public string RetrieveWebSiteData(string strWebUrl)
        {
            WebClient webObj=new WebClient();
            webObj.Headers.Add("user-agent","Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
            Stream strmObj = webObj.OpenRead(strWebUrl);

           StreamReader sr = new StreamReader(strmObj);
           string strResult = sr.ReadToEnd();
           sr.Close();
           webObj.Dispose();
           return strResult;

        }
/// <summary>
/// Get the main web URL.
/// </summary>
/// <param name="strSelectedlinkname"></param>
/// <returns></returns>
        public string GetMainDomainName(string strSelectedlinkname)
        {
            string strMainlink = strSelectedlinkname;
                   strMainlink = strMainlink.Replace("https://", "");
                   strMainlink= strMainlink.Replace("http://","");
                   strMainlink = strMainlink.Replace("www.", "");
            strMainlink = strMainlink.Split('/')[0];
            return strMainlink;
        }
/// <summary>
/// This operation starts the url fetching process and updates the status to the UI
/// </summary>
/// <param name="strSelectedlinkname"></param>
/// <param name="SearchDepth"></param>
/// <param name="strExcludeURL"></param>
        public void StartFetchingUrls(string strSelectedlinkname, int SearchDepth, string strExcludeURL)
        {
            try
            {
                m_strUrlName = strSelectedlinkname;
                m_iUrlSearchDepth = SearchDepth;
                m_strExcludeUrl = strExcludeURL;
               
                OnFetchStatusInformation("Connecting to Web site =>" + strSelectedlinkname, "", "");
                 
                string strResult = RetrieveWebSiteData(strSelectedlinkname);

                var pattern = @"(http|ftp|https):\/\/[\w\-_]+(\.[\w\-_]+)+([\w\-\.,@?^=%&amp;:/~\+#]*[\w\-\@?^=%&amp;/~\+#])?";
                MatchCollection matchlist = Regex.Matches(strResult, pattern, RegexOptions.IgnoreCase);

                string strMainlink = GetMainDomainName(strSelectedlinkname);
                    foreach (Match match in matchlist)
                    {

                        if (!match.Value.Contains(".png") && !match.Value.Contains(".js") && !match.Value.Contains(".gif") && !match.Value.Contains(".jpg") && !match.Value.Contains(".x-png") && !match.Value.Contains(".jpg") && !match.Value.Contains(".ppt") && !match.Value.Contains(".pptx") && !match.Value.Contains(".css") && !match.Value.Contains(".pdf") && !match.Value.Contains(".doc") && !match.Value.Contains(".docx") && !match.Value.Contains(".xls"))  
                        {
                            bool bMatch = false;
                            string strNewMatch = match.Value;

                            // The exclusion setting is a comma separated list; empty entries are
                            // ignored, otherwise every URL would contain them and be excluded.
                            string[] strList = m_strExcludeUrl.Split(',');
                            foreach (string strExclude in strList)
                            {
                                if (strExclude != "" && strNewMatch.Contains(strExclude))
                                {
                                    bMatch = true;
                                }
                            }
                            if (strNewMatch.Length > (strMainlink.Length +12))
                            {
                                // With domain "example.com" (11 characters) a match is cut to 23
                                // characters, room for "https://www." (12), before checking it
                                // contains the domain.
                                strNewMatch = strNewMatch.Remove(strMainlink.Length + 12);
                            }
                            if (strNewMatch.Contains(strMainlink) && bMatch == false)
                            {
                                AddTotheList(match.Value, strSelectedlinkname, m_iUrlSearchDepth);
                            }
                        }
                    }
                URLInfo[] objUrlCopy=objUrlinfo.ToArray();
                    int iNumberofDefaultThread = GetNoOfDefaultThreads();

                // With no link to follow no batch thread would start to report the end.
                if (iNumberofDefaultThread <= 0 || objUrlCopy.Length == 0)
                {
                    for (int iStart = 0; iStart < objUrlCopy.Length; iStart++)
                    {
                        StartFetchSubURLs(strSelectedlinkname, objUrlCopy[iStart].strSelectedURL, m_iUrlSearchDepth);
                    }
                    OnFetchStatusInformation("Finished url Name fetching", "", "");
                    OnAfterFetchButtonStatusInformation();
                }
                else
                {
                    // Splits the collected URLs into batches of this size, one thread per batch;
                    // with 12 URLs and 5 threads each batch holds 2, and 7 threads start (see below).
                    int iCutno = objUrlCopy.Length / iNumberofDefaultThread;
                    // Fewer URLs than threads gives a batch size of zero, which would divide by
                    // zero in the modulo below, so each URL gets its own thread instead.
                    if (iCutno == 0)
                    {
                        iCutno = 1;
                        iNumberofDefaultThread = objUrlCopy.Length;
                    }
                    m_iNumberofUrlperThread = iCutno;
                    List<string> strUrlList = new List<string>();

                    // One batch at each multiple of the batch size, and one more for a last
                    // index that is not a multiple; counted before the first batch starts.
                    m_iNumberofThreads = (objUrlCopy.Length + iCutno - 1) / iCutno + ((objUrlCopy.Length - 1) % iCutno == 0 ? 0 : 1);
                    m_fetchSuburlThread = new List<Thread>();
                    for (int iStart = 0; iStart < objUrlCopy.Length; iStart++)
                    {
                        // A batch is started whenever the index is a multiple of the batch size,
                        // after adding that one URL; with size 3, index 0 starts alone and indexes
                        // 1 to 3 start together once index 3 is reached.
                        if (iStart % iCutno == 0)
                        {
                            strUrlList.Add(objUrlCopy[iStart].strSelectedURL);
                            StartURLThreadList(strSelectedlinkname, strUrlList, m_iUrlSearchDepth);
                            strUrlList.Clear();
                        }
                        else
                        {
                            strUrlList.Add(objUrlCopy[iStart].strSelectedURL);
                            // The final partial batch has no later multiple to trigger it, so the
                            // last index starts whatever remains.
                            if (iStart == objUrlCopy.Length - 1)
                            {
                                StartURLThreadList(strSelectedlinkname, strUrlList, m_iUrlSearchDepth);
                                strUrlList.Clear();
                            }
                        }
                    }
                }
        }
            catch (Exception ex)
            {
                // A failed start is retried by launching a new fetch thread until the trial count
                // reaches the retry limit of 4, after which the error is shown and the failure
                // flag blocks stopping until the next fetch.
                if (m_numberofRetry == m_numberofTrails)
                {
                    m_bFailedFetching = true;
                    MessageBox.Show(ex.Message);
                    return;
                }
                else
                {
                    // The count is raised before the new thread is started, so the retry thread
                    // always sees it.
                    m_numberofTrails++;
                    StartFetch(m_strUrlName, m_iUrlSearchDepth, m_strExcludeUrl);
                }
            }
      }
        /// <summary>
        /// To start the thread 
        /// </summary>
        /// <param name="strMainURL"></param>
        /// <param name="URLList"></param>
        /// <param name="iDepth"></param>
        public void StartURLThreadList(string strMainURL, List<string> URLList,int iDepth)
        {
            List<string> strNewlist = new List<string>();
            foreach (string strUrl in URLList)
            {
                strNewlist.Add(strUrl);
            }
            
                Thread objThread = new Thread(() => StartFetchThreadSubURLs(strMainURL, strNewlist,iDepth));
                objThread.SetApartmentState(ApartmentState.MTA);
                objThread.IsBackground = true;
                objThread.Start();
                m_fetchSuburlThread.Add(objThread);
            
        }
        /// <summary>
        /// this operation starts the url fetching from the thread.
        /// </summary>
        /// <param name="strMainURL"></param>
        /// <param name="strNewlist"></param>
        /// <param name="iDepth"></param>
        public void StartFetchThreadSubURLs(string strMainURL, List<string> strNewlist, int iDepth)
        {
            try
            {
                foreach (string strUrl in strNewlist)
                {
                    StartFetchSubURLs(strMainURL, strUrl, iDepth);
                }
                // The last batch thread to finish, whether it succeeded or threw, reports
                // completion to the UI.
                if (Interlocked.Decrement(ref m_iNumberofThreads) <= 0)
                {
                    OnFetchStatusInformation("Finished url Name fetching", "", "");
                    OnAfterFetchButtonStatusInformation();                
                }
			}
			catch (Exception  )
			{
                if (Interlocked.Decrement(ref m_iNumberofThreads) <= 0)
                {
                    OnFetchStatusInformation("Finished url Name fetching", "", "");
                    OnAfterFetchButtonStatusInformation();
                }
			}
        
          
        }
        /// <summary>
        /// Get the next online URL from the given URL and add it to the URL list .
        /// </summary>
        /// <param name="strMainURL"></param>
        /// <param name="strLinkURL"></param>
        /// <param name="iDepth"></param>
      public void StartFetchSubURLs(string strMainURL, string strLinkURL, int iDepth)
        {
            // Depth counts down with each level of links; a page reached at zero is neither
            // downloaded nor scanned.
            if (iDepth <= 0)
            {
                 return;
            }
            
            iDepth = iDepth - 1;
           
            OnFetchStatusInformation("Connecting to Web Page =>" + strLinkURL+ " Search Depth=>" + iDepth.ToString(), "", "");
           

            string strResult;
            try
            {
                strResult= RetrieveWebSiteData(strLinkURL);
            }
            catch (Exception)
            {
                // Its failure is already on its record; a page that can't be read has no links
                // to follow, and the crawl goes on with the next one.
                return;
            }

              string pattern = @"(http|ftp|https):\/\/[\w\-_]+(\.[\w\-_]+)+([\w\-\.,@?^=%&amp;:/~\+#]*[\w\-\@?^=%&amp;/~\+#])?";
            MatchCollection matchlist = Regex.Matches(strResult, pattern, RegexOptions.IgnoreCase);


            string strMainlink=  GetMainDomainName(strMainURL);

            foreach (Match match in matchlist)
            {
                if (!match.Value.Contains(".png") && !match.Value.Contains(".js") && !match.Value.Contains(".gif") && !match.Value.Contains(".jpg") && !match.Value.Contains(".x-png") && !match.Value.Contains(".jpg") && !match.Value.Contains(".ppt") && !match.Value.Contains(".pptx") && !match.Value.Contains(".css") && !match.Value.Contains(".pdf") && !match.Value.Contains(".doc") && !match.Value.Contains(".docx") && !match.Value.Contains(".xls"))
                {
                    bool bMatch = false;
                    string strNewMatch = match.Value;
                    
                    string[] strList = m_strExcludeUrl.Split(',');
                    foreach (string strExclude in strList)
                    {
                        if(strExclude !="" && strNewMatch.Contains(strExclude))
                        {
                              bMatch = true;
                        }
                    }
                    if(strNewMatch.Length > (strMainlink.Length+12))
                    {
                        strNewMatch= strNewMatch.Remove(strMainlink.Length+12);
                    }
                    if (strNewMatch.Contains(strMainlink) && bMatch==false)
                    {
                       string  strSelectedURL =  AddTotheList(match.Value, strMainURL,iDepth);
                       // Only a newly added URL is followed, which keeps already seen pages from
                       // being fetched again and stops link cycles.
                       if (strSelectedURL != "")
                       {
                           // Recurses with the raw matched link rather than the joined form
                           // returned by AddTotheList.
                           StartFetchSubURLs(strMainURL, match.Value, iDepth);
                       }
                       
                    }
                    
                }
            }
      }
      public URLInfo GetotherUrlInformations(URLInfo Info, string strhtml)
      {

          try
          {
              // Lazy match, so with several title tags the first one is taken.
              var pattern = "(?<=<title.*>)([\\s\\S]*?)(?=</title>)";
              var regex = new Regex(pattern, RegexOptions.IgnoreCase);
              Info.strUrlTitle = regex.Match(strhtml).Value.Trim();

              HtmlTag tag;
              HtmlParser parser = new HtmlParser(strhtml);
              string strContent;
              string strName;
              // Only a meta tag named "description" sets the description; with several the last
              // one wins.
              while (parser.ParseNext("Meta", out tag))
              {
                  if (tag.Attributes.TryGetValue("name", out strName) && strName.Equals("description", StringComparison.OrdinalIgnoreCase) && tag.Attributes.TryGetValue("content", out strContent))
                  {
                      Info.strMetaDescription = strContent;
                  }
              }

              // Matches only this exact attribute order and spacing, in any case, with or without
              // " /" before the end; with several matches the last one is kept.
              var matches = new Regex("<meta name=\"keywords\" content=\"(.+?)\"( /)?>", RegexOptions.IgnoreCase).Matches(strhtml);
              
              foreach (Match m in matches)
              {
                  Info.strUrlMetaTags = m.Groups[1].Value;
              }
          }
          catch (System.Exception ex)
          {
              throw ex;
          }
          return Info;
      }
/// <summary>
/// Stop the Thread while user does the stop operaterion in the UI.
/// </summary>
      public void StopUrlFetching()
      {
          try
          {
              // Before any fetch, or after retries are exhausted, no threads are suspended.
              if (m_bFailedFetching || OnUpLoadThread == null)
              {
                  return;
              }
             
                  m_bStopThread = true;

                  // With no batch threads yet, the main fetch thread is suspended; otherwise the
                  // batch threads in the list are.
                  if (m_iNumberofThreads <= 0 && m_bStopThread)
                  {
                      OnUpLoadThread.Suspend();
                  }
                  else if (m_iNumberofThreads > 0 && m_bStopThread)
                  {
                      foreach (Thread thread in m_fetchSuburlThread)
                      {
                          thread.Suspend();
                      }
                  }
              

          }
          catch (System.Exception ex)
          {
              throw ex;
          }
      }

      /// <summary>
      /// Get the default No of threads from the settings.
      /// </summary>
      /// <returns></returns>
      public int GetNoOfDefaultThreads()
      {
          // A stored count of zero is treated as unset and replaced with 5, which is written back
          // into the settings object.
          if (m_ManagerSettings.NoOfThreads == 0)
          {
              m_ManagerSettings.NoOfThreads = 5;
          }

          return m_ManagerSettings.NoOfThreads;
      }
     
    }
}

/*
 * Runs crawls against a local test site and checks what URLOperationsManager reports through its
 * three events: which pages are recorded and what they hold, that the finish event comes once and
 * last, that failed pages do not end the crawl, and that Stop halts further pages. The Crawl
 * helper attaches its handlers and then calls StartFetch. The handlers fill lists and set wait
 * handles that the test thread reads, so the two threads share that state. Each test begins with
 * TestFolder.UseNewDataFolder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace UScanWebSpider.Tests
{
    public class CrawlTests
    {
        /// <summary>
        /// A crawl joined as the window joins it: handlers on the three events, then StartFetch.
        /// </summary>
        class Crawl
        {
            public URLOperationsManager Manager = new URLOperationsManager();
            public List<URLInfo> Pages = new List<URLInfo>();
            public List<string> Events = new List<string>();
            public ManualResetEvent Finished = new ManualResetEvent(false);
            public ManualResetEvent FollowingLinks = new ManualResetEvent(false);

            /// <summary>
            /// The handlers are attached before StartFetch so that events raised as soon as the
            /// crawl starts are not missed.
            /// </summary>
            public Crawl(string strUrl, int iDepth, string strExclude)
            {
                Manager.OnAddUrlEvent += delegate (URLInfo Info)
                {
                    // Handlers run on the crawl's threads while the test thread reads the lists.
                    // Pages and Events are both guarded by the lock on Events.
                    lock (Events)
                    {
                        Pages.Add(Info);
                        Events.Add("page");
                    }
                };
                Manager.OnFetchStatusInformation += delegate (string strStatus, string strUrlName, string strActualUrl)
                {
                    // A ManualResetEvent stays set, so later statuses with this prefix change
                    // nothing. The Stop test waits on it to know that pages are being fetched.
                    if (strStatus.StartsWith("Connecting to Web Page"))
                    {
                        FollowingLinks.Set();
                    }
                };
                Manager.OnAfterFetchButtonStatusInformation += delegate
                {
                    lock (Events)
                    {
                        Events.Add("finish");
                    }
                    Finished.Set();
                };
                Manager.StartFetch(strUrl, iDepth, strExclude);
            }

            public List<string> Urls()
            {
                lock (Events)
                {
                    // ToList copies the URLs inside the lock, so the caller gets a list that later
                    // pages cannot change.
                    return Pages.Select(objInfo => objInfo.strSelectedURL).ToList();
                }
            }
        }

        [Fact]
        public void CrawlRecordsEachPageOfTheSiteOnceAndFinishesOnce()
        {
            TestFolder.UseNewDataFolder();
            using (TestSite objSite = new TestSite())
            {
                string R = objSite.Root;
                // The same site under a secure scheme and a www prefix, from the start page and
                // from a page found on it; the pages link back to the root, not the start page.
                string strWww = R.Replace("http://", "https://www.") + "/w.html";
                // b to e each link to all six shared pages and to the root. Every page is offered
                // many times, and the sorted comparison below fails if any URL is recorded twice.
                string[] strShared = { R + "/a.html", R + "/b.html", R + "/c.html", R + "/d.html", R + "/e.html", R + "/deep.html" };
                objSite.Pages["/index.html"] = TestSite.Page("Home", R + "/a.html", R + "/b.html", R + "/c.html", R + "/d.html", R + "/e.html",
                    R + "/style.css", "http://other-host.org/x.html", R + "/secret.html", R + "/missing.html", strWww);
                // The links on page A are plain text in the body, not anchor tags, yet both www
                // URLs are still expected in the results.
                objSite.Pages["/a.html"] = "<html><head><title>Page A</title><meta name=\"description\" content=\"About A\">"
                    + "<meta name=\"keywords\" content=\"alpha, beta\"></head><body>" + string.Join(" ", strShared) + " " + strWww + "2</body></html>";
                foreach (string strName in new[] { "b", "c", "d", "e" })
                {
                    objSite.Pages["/" + strName + ".html"] = TestSite.Page(strName, strShared.Concat(new[] { R + "/" }).ToArray());
                }
                objSite.Pages["/deep.html"] = TestSite.Page("Deep");
                objSite.Pages["/secret.html"] = TestSite.Page("Secret");
                objSite.Pages["/"] = TestSite.Page("Root");

                // Depth 2 reaches deep.html only through the pages linked from the start page. The
                // exclude text keeps secret.html out.
                Crawl objCrawl = new Crawl(R + "/index.html", 2, "secret");
                Assert.True(objCrawl.Finished.WaitOne(30000), "the crawl did not finish");
                // The sleep lets any page event that arrives after the finish show up, so the
                // check below can catch it.
                Thread.Sleep(1000);

                List<string> strUrls = objCrawl.Urls();
                // The start page, the style sheet and the other host's page are absent from the
                // expected list. missing.html is present, and its status is checked below.
                Assert.Equal(new[] { R + "/", R + "/a.html", R + "/b.html", R + "/c.html", R + "/d.html", R + "/deep.html", R + "/e.html", R + "/missing.html", strWww, strWww + "2" },
                    strUrls.OrderBy(strUrl => strUrl, StringComparer.Ordinal));
                // Events holds one "page" entry per recorded URL. After skipping that many
                // entries, exactly one "finish" must remain, so it came last and only once.
                Assert.Equal(new[] { "finish" }, objCrawl.Events.Skip(strUrls.Count));

                URLInfo objPageA = objCrawl.Pages.Single(objInfo => objInfo.strSelectedURL == R + "/a.html");
                Assert.Equal("Page A", objPageA.strUrlTitle);
                Assert.Equal("About A", objPageA.strMetaDescription);
                Assert.Equal("alpha, beta", objPageA.strUrlMetaTags);
                Assert.Equal("Success", objPageA.strConnectStatus);
                Assert.EndsWith(" Sec", objPageA.strLoadingTime);
                Assert.Equal("Deep", objCrawl.Pages.Single(objInfo => objInfo.strSelectedURL == R + "/deep.html").strUrlTitle);
                Assert.StartsWith("Failed", objCrawl.Pages.Single(objInfo => objInfo.strSelectedURL == R + "/missing.html").strConnectStatus);
            }
        }

        [Fact]
        public void PageThatCannotBeReadDoesNotEndTheCrawl()
        {
            // One thread: the start page's first link is a batch alone, the others one batch.
            TestFolder.UseNewDataFolder();
            // The settings are saved before the Crawl is made, because a new manager reads the
            // saved thread count.
            UrlManagerSettings objSettings = new UrlManagerSettings();
            objSettings.NoOfThreads = 1;
            objSettings.SaveUrlDetais(objSettings);
            using (TestSite objSite = new TestSite())
            {
                string R = objSite.Root;
                objSite.Pages["/"] = TestSite.Page("Home", R + "/p0.html", R + "/missing.html", R + "/p1.html");
                // A broken link before a good one on the same page.
                objSite.Pages["/p0.html"] = TestSite.Page("p0", R + "/broken.html", R + "/p2.html");
                objSite.Pages["/p1.html"] = TestSite.Page("p1", R + "/p3.html");
                objSite.Pages["/p2.html"] = TestSite.Page("p2");
                objSite.Pages["/p3.html"] = TestSite.Page("p3");

                // p2 and p3 are at depth 2 and follow broken or missing links. Finding them shows
                // the failed pages did not stop the crawl.
                Crawl objCrawl = new Crawl(R + "/", 2, "");
                Assert.True(objCrawl.Finished.WaitOne(30000), "the crawl did not finish");

                Assert.Contains(R + "/p2.html", objCrawl.Urls());
                Assert.Contains(R + "/p3.html", objCrawl.Urls());
            }
        }

        [Fact]
        public void StopHaltsEveryCrawlThread()
        {
            TestFolder.UseNewDataFolder();
            using (TestSite objSite = new TestSite())
            {
                string R = objSite.Root;
                // Each response is delayed. 12 pages with 6 links each give 72 second-level pages,
                // so the crawl is still running when Stop is called.
                objSite.DelayMilliseconds = 100;
                List<string> strLinks = new List<string>();
                for (int iPage = 0; iPage < 12; iPage++)
                {
                    strLinks.Add(R + "/p" + iPage + ".html");
                    objSite.Pages["/p" + iPage + ".html"] = TestSite.Page("p" + iPage,
                        Enumerable.Range(0, 6).Select(iSub => R + "/q" + iPage + "_" + iSub + ".html").ToArray());
                }
                objSite.Pages["/"] = TestSite.Page("Home", strLinks.ToArray());

                Crawl objCrawl = new Crawl(R + "/", 2, "");
                Assert.True(objCrawl.FollowingLinks.WaitOne(30000), "the crawl did not follow the links");
                // The extra wait lets fetching get under way before Stop is called.
                Thread.Sleep(300);
                objCrawl.Manager.StopUrlFetching();
                try
                {
                    int iPagesAtStop = objCrawl.Urls().Count;
                    Thread.Sleep(1500);

                    // The count 1.5 seconds after the stop must equal the count at the stop: no
                    // page event may come after StopUrlFetching returns.
                    Assert.Equal(iPagesAtStop, objCrawl.Urls().Count);
                }
                finally
                {
                    // Under Mono a thread left suspended in a wait keeps the test runner from
                    // exiting; resumed, it ends on the closed site.
#pragma warning disable 618
                    objCrawl.Manager.m_fetchSuburlThread.ForEach(objThread => objThread.Resume());
#pragma warning restore 618
                }
            }
        }

        [Fact]
        public void StartPageWithNoLinkOfTheSiteFinishes()
        {
            TestFolder.UseNewDataFolder();
            using (TestSite objSite = new TestSite())
            {
                // The only links are to another host and to a style sheet. Neither is recorded,
                // and the crawl must still raise its finish event.
                objSite.Pages["/"] = TestSite.Page("Alone", "http://other-host.org/", objSite.Root + "/style.css");

                Crawl objCrawl = new Crawl(objSite.Root + "/", 2, "");

                Assert.True(objCrawl.Finished.WaitOne(10000), "the crawl did not finish");
                Assert.Empty(objCrawl.Urls());
            }
        }

        [Fact]
        public void PageFieldsComeFromTheFirstTitleAndTheNamedMetaTags()
        {
            TestFolder.UseNewDataFolder();
            // The text mixes tag and attribute case, single and double quotes, a "/>" ending and
            // an unrelated viewport meta. It also has a second title inside svg.
            string strHtml = "<html><head><TITLE>First</TITLE>\n"
                + "<META Name='Description' CONTENT='About the page'>\n"
                + "<meta name=\"viewport\" content=\"width=device-width\">\n"
                + "<Meta Name=\"Keywords\" Content=\"spider, crawl\" />\n"
                + "</head><body><svg><title>Icon</title></svg></body></html>";

            // GetotherUrlInformations is called directly on the text, without a site or a crawl.
            URLInfo objInfo = new URLOperationsManager().GetotherUrlInformations(new URLInfo(), strHtml);

            // "First" shows that the first title wins over the later one inside svg.
            Assert.Equal("First", objInfo.strUrlTitle);
            Assert.Equal("About the page", objInfo.strMetaDescription);
            Assert.Equal("spider, crawl", objInfo.strUrlMetaTags);
        }
    }
}

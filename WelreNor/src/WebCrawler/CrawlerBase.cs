/*
 * Provides the crawl loop that concrete crawlers build on: a pool of two hidden browser forms
 * works off a stack of URLs, and each loaded page goes to the subclass through DealWithPage. Start
 * pushes the URL from GenFirstUrl and calls NavigateNextUrls, which pairs every idle form with a
 * pending URL. When a form reports a completed document, it goes back into the pool, the page
 * source is cleaned and processed, and the next URLs are navigated. _loading counts navigations
 * still in flight; once the stack is empty and nothing is loading, the crawl stops itself and
 * raises OnStopped. The remaining helpers cut sections, links and e-mail addresses out of page
 * text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Remoting;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using csExWB;
using WelreNor.Misc;

namespace WelreNor.WebCrawler
{
    public abstract class CrawlerBase
    {
        /// <summary>
        /// Number of 1 ms sleeps, each followed by DoEvents, after every page; a value of 50 adds
        /// at least 50 ms between pages.
        /// </summary>
        public int SleepTimeToSlowDown = 1;

        /// <summary>
        /// Pending URLs are taken last-in first-out, so links pushed from the latest page are
        /// crawled before older ones.
        /// </summary>
        protected Stack<string> _urls = new Stack<string>();
        protected string _keyword = "";

        private bool _running;
        /// <summary>
        /// Navigations started but not yet completed; NavigateNextUrls raises the count and
        /// BeforeDealWithPage lowers it.
        /// </summary>
        private int _loading;
        /// <summary>
        /// Holds idle forms only: a form is popped while it loads a page and pushed back when its
        /// document completes.
        /// </summary>
        private Stack<CrawlerForm> _seForms;
        public delegate void StopEventHandler(string stopReason);
        public event StopEventHandler OnStopped;

        public bool Running
        {
            get { return _running; }
        }

        protected abstract string GenFirstUrl();

        protected virtual bool IsValidPage(string url)
        {
            return url != "about:blank";
        }

        protected abstract void DealWithPage(string url, string docSource);

        protected abstract Encoding WebEncoding { get; }

        private Stack<CrawlerForm> SEForms
        {
            get
            {
                // Forms are created on first access only. Once the stack has been cleared it stays
                // empty rather than being rebuilt, because the field is no longer null.
                if (_seForms == null)
                {
                    _seForms = new Stack<CrawlerForm>();
                    int n = 2;
                    for (int i = 0; i < n; ++i)
                    {
                        CrawlerForm seform = new CrawlerForm();
                        seform.OnDocCompleteEx += seform_OnDocCompleteEx;
                        seform.OnDocComplete += seform_OnDocComplete;
                        // Each form sits far off-screen with zero size; it is shown once under the
                        // open form named FormMain and then hidden.
                        seform.Bounds = new Rectangle(20000, 20000, 0, 0);
                        seform.Show(Application.OpenForms["FormMain"]);
                        seform.Hide();
                        _seForms.Push(seform);
                    }
                }
                return _seForms;
            }
        }

        protected bool PushUrlToStack(string url)
        {
            // Duplicates are checked only against URLs still waiting, so a URL already popped can
            // be pushed again. The return value tells whether the URL was added.
            if (!_urls.Contains(url))
            {
                _urls.Push(url);
                return true;
            }

            return false;
        }

        protected void PushUrlToStack(IEnumerable<string> urls)
        {
            foreach(var url in urls)
            {
                PushUrlToStack(url);
            }
        }

        private void FlushMemory()
        {
            // Runs a full collection, then the finalizers; on NT, SetProcessWorkingSetSize with
            // -1, -1 then asks Windows to trim the process working set.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Win32APIs.SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        private void seform_OnDocComplete(CrawlerForm sender, WebBrowser wb, WebBrowserDocumentCompletedEventArgs e)
        {
            var url = wb.Url.AbsoluteUri;

            BeforeDealWithPage(sender, url);

            // Invalid pages such as about:blank skip processing but still move the crawl on.
            if (!IsValidPage(url))
            {
                AfterDealWithPage(url);
                return;
            }

            string docSource;
            // The document stream is decoded with the subclass's WebEncoding. &nbsp; and <em> tags
            // are removed, so DealWithPage receives the source without them.
            using (StreamReader sr = new StreamReader(wb.DocumentStream, WebEncoding))
            {
                docSource = sr.ReadToEnd().Replace("&nbsp;", "");
            }

            docSource = docSource.Replace("<em>", "");
            docSource = docSource.Replace("</em>", "");

            DealWithPage(url, docSource);

            AfterDealWithPage(url);
        }

        private void BeforeDealWithPage(CrawlerForm sender, string url)
        {
            // Each completion ends one navigation; DoEvents lets pending window messages run
            // before the form is reused.
            --_loading;
            Application.DoEvents();

            // A disposed form is not returned to the pool, so the pool shrinks by one.
            if (sender.IsDisposed)
            {
                return;
            }

            SEForms.Push(sender);

            // This return only leaves this method; the callers check the page again and skip it.
            if (!IsValidPage(url))
            {
                return;
            }
        }

        private void AfterDealWithPage(string url)
        {
            // Runs after every page, valid or not, so the crawl keeps moving.
            FlushMemory();
            for (int i = 0; i < SleepTimeToSlowDown; ++i)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
            NavigateNextUrls();
        }

        private void seform_OnDocCompleteEx(CrawlerForm sender, DocumentCompleteExEventArgs e)
        {
            BeforeDealWithPage(sender, e.url);

            if (!IsValidPage(e.url))
            {
                AfterDealWithPage(e.url);
                return;
            }

            // This path gets the source as a string from the event and removes only <em> tags, not
            // &nbsp;.
            var docSource = e.docsource.Replace("<em>", "");
            docSource = docSource.Replace("</em>", "");
            DealWithPage(e.url, docSource);

            AfterDealWithPage(e.url);
        }

        protected void CloseWebBrowsersIfNoUrls()
        {
            // Only idle forms are in the pool; forms still loading a page are not closed here.
            if (_urls.Count == 0)
            {
                foreach (var webBrowser in SEForms)
                {
                    webBrowser.Close();
                    webBrowser.Dispose();
                }
                SEForms.Clear();
            }
        }

        public virtual void Dispose()
        {
            // Closes the idle forms, lets their close messages run and drops the pending URLs;
            // _running is left unchanged.
            foreach (var webBrowser in SEForms)
            {
                webBrowser.Close();
                webBrowser.Dispose();
            }
            SEForms.Clear();
            Application.DoEvents();
            _urls.Clear();
        }

        public void Start(string originalKeyword)
        {
            _running = true;
            // _keyword is set before GenFirstUrl so the subclass can build the first URL from it.
            // An empty result is not pushed, and NavigateNextUrls then stops the crawl when
            // nothing is loading.
            _keyword = originalKeyword;

            var firstUrl = GenFirstUrl();
            if (!string.IsNullOrEmpty(firstUrl))
                _urls.Push(firstUrl);
            NavigateNextUrls();
        }

        public void Pause()
        {
            // Only clears the flag. Pages already loading still complete and are processed, but
            // NavigateNextUrls starts nothing new until Resume.
            _running = false;
        }

        public void Resume()
        {
            _running = true;
            NavigateNextUrls();
        }

        public void Stop()
        {
            // Pending URLs are kept; unlike Pause, this raises OnStopped.
            _running = false;
            RaiseEvent_OnStop("强制停止");
        }

        void RaiseEvent_OnStop(string stopReason)
        {
            if (OnStopped != null)
            {
                // Handlers run one by one through DynamicInvoke, which wraps a handler's exception
                // in a TargetInvocationException; the handlers after it are skipped.
                foreach (var @delegate in OnStopped.GetInvocationList())
                    @delegate.DynamicInvoke(stopReason);
            }
        }

        public void NavigateNextUrls()
        {
            // Memory is flushed even when the crawl is paused or stopped.
            FlushMemory();
            if (!Running)
                return;

            if (_urls.Count == 0 && _loading <= 0)
            {
                _running = false;
                RaiseEvent_OnStop("URL栈为空，自动停止");
                return;
            }

            // Pairs idle forms with URLs until either runs out. With two idle forms and five URLs,
            // the two most recently pushed URLs start loading and _loading rises by two.
            while (SEForms.Count > 0 && _urls.Count > 0)
            {
                var se = SEForms.Pop();
                var url = _urls.Pop();
                ++_loading;
                se.Navigate(url);
                Application.DoEvents();
            }
        }

        protected string RemoveBlankAndReturn(string str)
        {
            // Removes every tab, space, carriage return and line feed; for example, a, space, b,
            // CR, LF becomes ab.
            for (var s = new String('\t', 1); str.Contains(s); str = str.Replace(s, ""))
            { }
            for (; str.Contains(" "); str = str.Replace(" ", ""))
            { }
            for (; str.Contains("\r"); str = str.Replace("\r", ""))
            { }
            for (; str.Contains("\n"); str = str.Replace("\n", ""))
            { }
            return str;
        }

        protected string RemoveHtmlFlag(string str)
        {
            // The non-greedy match removes each tag on its own, so "<b>x</b>" gives "x". The dot
            // does not match a newline, so a tag that spans lines stays.
            return System.Text.RegularExpressions.Regex.Replace(str, "<.+?>", "");
        }

        protected string GetSection(string source, string leftFlag, string rightFlag)
        {
            // Returns the text between the first leftFlag and the next rightFlag after it; for
            // example, "a[bc]d" with [ and ] gives "bc". A missing flag gives "", the same as an
            // empty section.
            int leftIndex = source.IndexOf(leftFlag);
            if (leftIndex == -1)
            {
                return "";
            }

            int rightIndex = source.IndexOf(rightFlag, leftIndex + leftFlag.Length);
            if (rightIndex == -1)
            {
                return "";
            }
            string returnStr = source.Substring(leftIndex + leftFlag.Length, rightIndex - leftIndex - leftFlag.Length);
            return returnStr;
        }

        protected string GetSectionReverse(string source, string leftFlag, string rightFlag)
        {
            // Works from the end: it finds the last rightFlag, then the last leftFlag before it,
            // so "[a][b]" gives "b".
            int rightIndex = source.LastIndexOf(rightFlag);
            if (rightIndex == -1)
            {
                return "";
            }
            // Cutting source at rightIndex keeps the left search before the right flag. The
            // substring bounds still hold because rightIndex equals the shortened length.
            source = source.Substring(0, rightIndex);

            int leftIndex = source.LastIndexOf(leftFlag);
            if (leftIndex == -1)
            {
                return "";
            }
            string returnStr = source.Substring(leftIndex + leftFlag.Length, rightIndex - leftIndex - leftFlag.Length);
            return returnStr;
        }

        protected string GetSection(string source, string leftFlag, int leftFlagIndex, string rightFlag)
        {
            string returnStr = "";
            int leftIndex = 0;
            // leftFlagIndex counts occurrences from one. Each pass moves past the next
            // case-insensitive match, so 2 starts after the second leftFlag, and 0 keeps the start
            // of source.
            for (int i = 0; i < leftFlagIndex; i++)
            {
                leftIndex = source.IndexOf(leftFlag, leftIndex, StringComparison.CurrentCultureIgnoreCase) + leftFlag.Length;
            }
            int rightIndex = source.IndexOf(rightFlag, leftIndex, StringComparison.CurrentCultureIgnoreCase);
            // A failed IndexOf on the last pass leaves leftIndex at leftFlag.Length - 1, which
            // this check treats as not found. For example, x href="a" href="b" with leftFlag
            // href=", count 2 and rightFlag " gives b.
            if (leftIndex != -1 + leftFlag.Length && rightIndex != -1)
            {
                returnStr = source.Substring(leftIndex, rightIndex - leftIndex);
            }
            return returnStr;
        }

        protected string GetSection(string source, string leftFlag, int leftFlagIndex, int sectionLength)
        {
            string returnStr = "";
            int leftIndex = 0;
            // Here the count is zero-based because of <=, so 0 starts after the first leftFlag.
            for (int i = 0; i <= leftFlagIndex; i++)
            {
                leftIndex = source.IndexOf(leftFlag, leftIndex, StringComparison.CurrentCultureIgnoreCase) + leftFlag.Length;
            }
            if (leftIndex != -1 + leftFlag.Length && sectionLength > 0)
            {
                // Takes at most sectionLength characters, clipped at the end of source; "ab:12345"
                // with ":", 0 and 3 gives "123".
                returnStr = source.Substring(leftIndex, Math.Min(sectionLength, source.Length - leftIndex));
            }
            return returnStr;
        }

        protected string GetEmail(string source, int startIndex)
        {
            int tempInt = 0;
            return GetEmail(source, startIndex, out tempInt);
        }

        protected string GetEmail(string source, int startIndex, out int indexRightNew)
        {
            var email = "";
            // The search runs on a lowercased copy, so the returned address is lowercase.
            source = source.ToLower();
            var indexAt = source.IndexOf("@", startIndex);
            if (indexAt == -1)
            {
                indexRightNew = -1;
                return email;
            }

            //向后查找
            var indexRight = indexAt;
            // indexRight ends on the last domain character after the @.
            for (; indexRight + 1 < source.Length; ++indexRight)
            {
                var c = source[indexRight + 1];
                // The domain part may hold only letters, digits, dots and hyphens.
                if ((c < 'a' || c > 'z') && (c < '0' || c > '9') && c != '.' && c != '-')
                    break;
            }

            //向前查找
            var indexLeft = indexAt;
            // The local part also allows underscores; indexLeft ends on its first character.
            for (; indexLeft - 1 >= 0; --indexLeft)
            {
                var c = source[indexLeft - 1];
                if ((c < 'a' || c > 'z') && (c < '0' || c > '9') && c != '_' && c != '.' && c != '-')
                    break;
            }

            if(indexLeft >= 0 && indexRight < source.Length)
                email = source.Substring(indexLeft, indexRight -indexLeft + 1);

            email = email.TrimEnd('.');

            if (string.IsNullOrEmpty(email))
            {
                indexRightNew = -1;
                return email;
            }

            // A candidate that fails StringCheck.IsEmail is skipped by searching again from just
            // past it, recursing once per rejected candidate.
            if (!StringCheck.IsEmail(email))
            {
                return GetEmail(source, indexRight + 1, out indexRightNew);
            }
            indexRightNew = indexRight;
            return email;
        }

        protected List<string> GetEmails(string source)
        {
            var emails = new List<string>();
            int indexRight = 0;
            while (true)
            {
                // Each call resumes one character past where the previous address ended. The loop
                // ends at the first empty result, which comes with -1 when no @ remains.
                var email = GetEmail(source, indexRight, out indexRight);

                if (string.IsNullOrEmpty(email))
                    break;

                if (StringCheck.IsEmail(email))
                    emails.Add(email);

                ++indexRight;
            }

            return emails;
        }

        protected List<string> GetHrefs(string source)
        {
            var urls = new List<string>();
            int index = 0;
            while (true)
            {
                // index is the occurrence count passed to GetSection. Pass n takes the text
                // between the n-th href=" and the next quote, and pass 0 takes the text from the
                // start of source to the first quote. The first empty result ends the loop, and
                // only values that pass StringCheck.IsUrl are kept.
                var url = GetSection(source, "href=\"", index, "\"");

                if (string.IsNullOrEmpty(url))
                    break;

                if (StringCheck.IsUrl(url))
                    urls.Add(url);

                ++index;
            }

            return urls;
        }

        protected string GetHref(string source, int hrefIndex)
        {
            var hrefs = GetHrefs(source);
            // hrefIndex is zero-based over the filtered list; out of range gives "".
            if (hrefIndex < hrefs.Count)
            {
                return hrefs[hrefIndex];
            }
            return "";
        }

        protected string RemoveSection(string str, string left, string right)
        {
            while (true)
            {
                // Removes every copy of the first left…right block found, then searches again; for
                // example, "a<!--x-->b" with "<!--" and "-->" gives "ab". A missing flag, or
                // nothing between the flags, ends the loop.
                var temp = GetSection(str, left, right);
                if (string.IsNullOrEmpty(temp))
                    break;

                str = str.Replace(left + temp + right, "");
            }
            
            return str;
        }

    }
}

// Stand-in for the DocCapture document renderer the whiteboard (VGIDoc, VGIDocFromLocal) uses to show
// a document's pages. PDF files are handed on to Debian's poppler-utils (pdfinfo for the page count,
// pdftoppm for a page image); other document types have no renderer here and show no pages.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

public static class DocCapture
{
    public delegate void OpenDocCompleteEventHandler();

    /// <summary>
    /// Number of pages of the document; 0 when it is missing or not a PDF.
    /// </summary>
    public static int GetPageCount(string fileName)
    {
        if (!IsPdf(fileName))
        {
            return 0;
        }
        string output = Run("pdfinfo", Quote(fileName));
        Match m = Regex.Match(output ?? "", @"^Pages:\s*(\d+)", RegexOptions.Multiline);
        return m.Success ? int.Parse(m.Groups[1].Value) : 0;
    }

    /// <summary>
    /// Image of the page (0-based), or null when it cannot be rendered.
    /// </summary>
    public static Image CapturePage(string fileName, int pageIndex)
    {
        if (!IsPdf(fileName) || pageIndex < 0)
        {
            return null;
        }
        string dir = Path.Combine(Path.GetTempPath(), "DocCapture_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            string prefix = Path.Combine(dir, "page");
            int page = pageIndex + 1;
            Run("pdftoppm", "-png -r 96 -singlefile -f " + page + " -l " + page + " " + Quote(fileName) + " " + Quote(prefix));
            string png = prefix + ".png";
            if (!File.Exists(png))
            {
                return null;
            }
            using (Image image = Image.FromFile(png))
            {
                return new Bitmap(image);
            }
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// Nothing to convert ahead here (the pages are rendered on demand), but the handler is called as a
    /// converter's completion would be: on a worker thread, after this call has returned. The callers marshal it.
    /// </summary>
    public static void OpenFile(string fileName, OpenDocCompleteEventHandler handler)
    {
        if (handler != null)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(delegate { handler(); });
        }
    }

    private static bool IsPdf(string fileName)
    {
        return !string.IsNullOrEmpty(fileName) && File.Exists(fileName)
            && string.Equals(Path.GetExtension(fileName), ".pdf", StringComparison.OrdinalIgnoreCase);
    }

    private static string Quote(string s)
    {
        // the callers build paths with backslashes (MONO_IOMAP maps them for .NET, not for the tools)
        if (Path.DirectorySeparatorChar == '/')
        {
            s = s.Replace('\\', '/');
        }
        return "\"" + s.Replace("\"", "\\\"") + "\"";
    }

    private static string Run(string tool, string args)
    {
        try
        {
            ProcessStartInfo psi = new ProcessStartInfo(tool, args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.CreateNoWindow = true;
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
        catch (Exception)
        {
            return null;
        }
    }
}

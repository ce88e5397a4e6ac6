/*
 * Drives Microsoft Word through COM interop to open a document, find where a piece of text sits on
 * its page, and place a picture at that spot with an offset. The constructor opens the document,
 * attaching to a running Word instance when one is found or starting a new one otherwise.
 * InsertImage relies on GetTextPosition for the page and coordinates. CloseDoc closes the document
 * and quits Word once no documents remain open; Dispose does this and saves changes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using WelreNor.Misc;
using System.Runtime.InteropServices;
using System.Reflection;

namespace WelreNor.Office
{
    public class WordHelper : IDisposable
    {
        private Microsoft.Office.Interop.Word.Application _app;
        private Document _doc;

        /// <summary>
        /// Missing.Value is passed for each optional COM argument so Word uses its default.
        /// </summary>
        object nothing = Missing.Value;
        object myFalse = false;
        object myTrue = true;
        object myEndOfDoc = "\\endofdoc";

        public WordHelper(string docFilePath)
        {
            OpenDoc(docFilePath);
        }

        public bool OpenDoc(string docFilePath)
        {
            try
            {
                var procs = Process.GetProcessesByName("WINWORD.exe");
                if (procs.Length > 0)
                {
                    _app = (Microsoft.Office.Interop.Word.Application)Marshal.GetActiveObject("Word.Application");
                }
                else
                {
                    _app = new ApplicationClass();
                }
            }
            catch
            {
                // A failure creating or attaching to Word shows an error box and leaves _app null,
                // so OpenDoc returns false without opening anything.
                MessageBox.Show("您的电脑还没有安装Word2003或Word2007，请先安装Word2003再使用本功能！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (_app != null)
            {
                object path = docFilePath;
                _doc = _app.Documents.Open(ref path, ref nothing, ref nothing, ref nothing, ref nothing,
                    ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing,
                    ref nothing, ref nothing, ref nothing, ref nothing, ref nothing);
                return _doc != null;
            }
            return false;
        }

        public void CloseDoc(bool saveChanges)
        {
            if (_doc != null)
            {
                if (saveChanges)
                {
                    _doc.Close(ref myTrue, ref nothing, ref nothing);
                }
                else
                {
                    _doc.Close(ref myFalse, ref nothing, ref nothing);
                }
                _doc = null;
            }

            // Word is quit only when no documents remain open, so an attached instance that still
            // holds other documents keeps running.
            if (_app != null && _app.Documents.Count == 0)
            {
                _app.Quit(ref nothing, ref nothing, ref nothing);
                _app = null;
            }
        }

        public bool GetTextPosition(string text, ref int pageNumber, ref object x, ref object y)
        {
            object oRngUnit = text;
            // The range starts as the whole document. A successful Find moves it onto the first
            // match, case-insensitive and not whole-word, and the position queries below read that
            // range.
            var r = _doc.Range(ref nothing, ref nothing);
            var found = r.Find.Execute(ref oRngUnit, ref myFalse, ref myFalse, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing);
            if (found)
            {
                // The positions come back as boxed values, in points from the top-left corner of
                // the page.
                x = r.get_Information(WdInformation.wdHorizontalPositionRelativeToPage);
                y = r.get_Information(WdInformation.wdVerticalPositionRelativeToPage);
                // The page reported is the one holding the end of the match.
                pageNumber = int.Parse(r.get_Information(WdInformation.wdActiveEndPageNumber).ToString());
                return true;
            }
            else
            {
                return false;
            }
        }

        public void InsertImage(string txtForPos, string imgFilePath, Size imgSize, Size imgOffset)
        {
            Object txt = 0;
            Object rightValue = 0;
            object width = imgSize.Width;
            object height = imgSize.Height;
            int i = 0;

            // i receives the page number; txt and rightValue receive the horizontal and vertical
            // position of the text.
            if (!GetTextPosition(txtForPos, ref i, ref txt, ref rightValue))
            {
                var s = string.Format("找不到“{0}”，请在WORD文档里适当的位置添加！", txtForPos);
                MessageBox.Show(s, "出现错误");
                return;
            }

            // For example, text at (100, 200) with an offset of (10, -5) places the picture at
            // (110, 195).
            txt = float.Parse(txt.ToString()) + imgOffset.Width;
            rightValue = float.Parse(rightValue.ToString()) + imgOffset.Height;

            Shape shape;
            object what = WdGoToItem.wdGoToPage;
            object which = WdGoToDirection.wdGoToAbsolute;
            object count = i;
            // The anchor is the start of the page that holds the text, so the picture is attached
            // to that page.
            object anchor = _doc.GoTo(ref what, ref which, ref count, ref nothing);
            shape = _doc.Shapes.AddPicture(imgFilePath, ref nothing, ref myTrue,
                    ref txt, ref rightValue, ref width, ref height, ref anchor);
            // Positioning is switched to page-relative before Left and Top are set again, so the
            // coordinates mean the same as those returned by GetTextPosition.
            shape.RelativeHorizontalPosition = WdRelativeHorizontalPosition.wdRelativeHorizontalPositionPage;
            shape.RelativeVerticalPosition = WdRelativeVerticalPosition.wdRelativeVerticalPositionPage;
            shape.Left = (float)txt;
            shape.Top = (float)rightValue;

            // White is made the transparent colour of the picture.
            shape.PictureFormat.TransparentBackground = MsoTriState.msoTrue;
            shape.PictureFormat.TransparencyColor = (int)Win32APIs.RGB(255, 255, 255);
        }

        public void Dispose()
        {
            CloseDoc(true);
        }
    }
}

using System;
using System.Timers;
using System.Windows.Forms;

using Microsoft.Win32.SafeHandles;

using NPOI.SS.Formula.Functions;

using System.Data.SqlClient;
using System.Data.Common;
using NPOI.POIFS.Crypt;
using WelreNor.UI.Controls;

namespace WelreNor.UI
{
    /// <summary>
    /// Form_BrowseSelect 的摘要说明。
    /// </summary>
    public partial class Form_BrowseSelect : Form_Base
    {
        public String FileName
        {
            get
            {
                if (_browser.Url != null)
                {
                    return _browser.Url.AbsoluteUri;
                }
                else
                {
                    return "";
                }
            }
        }

        public Form_BrowseSelect()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        private void _bnRadioButton_Click(object sender, EventArgs e)
        {
            String directoryName = "";

            _tbPath.Visible = _bnOpenURL.Visible = _lblURL.Visible = false;

            if (sender == _bnLatestVisitedFiles)
            {
                directoryName = Environment.GetFolderPath(Environment.SpecialFolder.Recent);
            }
            else if (sender == _bnDesktop)
            {
                directoryName = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            else if (sender == _bnMyDocument)
            {
                directoryName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else if (sender == _bnMyComputer)
            {
            }
            else if (sender == _bnNetNeightber)
            {
            }
            else if (sender == _bnURL)
            {
                _lblURL.Visible = _tbPath.Visible = _bnOpenURL.Visible = true;
            }
            else
            {
                throw new Exception();
            }

            if (!string.IsNullOrEmpty(directoryName))
            {
                _browser.Navigate(directoryName, false);
            }
            else
            {
                _browser.Navigate(@"c:\\..\", false);
            }
        }

        private void _bnOpenURL_Click(object sender, EventArgs e)
        {
            _browser.Navigate(_tbPath.Text.Trim());
        }
    }
}

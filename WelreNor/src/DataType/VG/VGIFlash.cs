/*
 * A rectangular VG item that plays a movie file in an ActiveX player control hosted on the
 * editor's paint panel. Beyond the base data, the file path is its only serialized field. Setting
 * the path, or attaching the item to an editor, goes through InvokeSetFilePath, which moves onto
 * the editor's UI thread, creates the control on first use and starts playback. Bounds changes are
 * mirrored onto the control, and Dispose releases the control on its own thread.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace WelreNor.DataType.VG
{
    public class VGIFlash : VGIRectBase
    {
        private string _filePath;
        public string FilePath
        {
            get { return _filePath; }
            set { InvokeSetFilePath(value); }
        }
        private AxShockwaveFlashObjects.AxShockwaveFlash _flash;

        public override Rectangle Bounds
        {
            get
            {
                return base.Bounds;
            }

            set
            {
                base.Bounds = value;
                if (_flash != null)
                {
                    Rectangle r = value;
                    // Keeps the control 5 pixels inside the item on each side, e.g. item bounds
                    // (0,0,200,100) give control bounds (5,5,190,90).
                    r.Inflate(-5, -5);
                    _flash.Bounds = r;
                }
            }
        }

        public override IVGEditor VGEditor
        {
            get
            {
                return base.VGEditor;
            }

            set
            {
                base.VGEditor = value;
                if (VGEditor != null)
                {
                    // Re-applies the stored path once an editor is attached, because the control
                    // can only be created on an editor's paint panel.
                    InvokeSetFilePath(_filePath);
                }
            }
        }

        public VGIFlash(IVGEditor paintPanel, short id)
            : base(paintPanel, id, 0f)
        {
        }

        #region delegate

        private delegate void SetFilePath(string filePath);
        #endregion

        #region public funcs
        public override VGIBase CopyPaste()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public override void Dispose()
        {
            base.Dispose();
            if (_flash != null)
            {
                if (_flash.InvokeRequired)
                {
                    // Posts Dispose to the control's thread and returns; the control is released
                    // by that posted call.
                    _flash.BeginInvoke(new MethodInvoker(Dispose));
                    return;
                }
                _flash.Dispose();
                _flash = null;
            }
        }
        #endregion


        #region INetworkPackageSupport 成员

        public override void ReadFromNetworkPackage(Data package)
        {
            base.ReadFromNetworkPackage(package);
            // Assigning through the FilePath setter means that reading a package also creates the
            // control and starts playback.
            this.FilePath = package.ReadString();
        }
        public override void WriteToNetworkPackage(Data package)
        {
            base.WriteToNetworkPackage(package);
            package.WriteString(this.FilePath);
        }
        #endregion

        private void InvokeSetFilePath(string path)
        {
            // Posts this call to the editor's thread and returns; the steps below run only in the
            // posted call.
            if (VGEditor.InvokeRequired)
            {
                VGEditor.BeginInvoke(new SetFilePath(InvokeSetFilePath), path);
                return;
            }
            // A null or empty path leaves the existing control and stored path unchanged.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            if (_flash == null)
            {
                _flash = new AxShockwaveFlashObjects.AxShockwaveFlash();
                VGEditor.VGPaintPanel.Controls.Add(_flash);
                // This is the initial placement; the Bounds setter moves the control the next time
                // the item's bounds are set.
                _flash.Bounds = new Rectangle(10, 10, 600, 400);
            }
            _flash.Movie = path;
            _flash.Play();
            _flash.Focus();
            // _filePath is stored only after a non-empty path has been loaded into the control, so
            // WriteToNetworkPackage sends the last path actually loaded.
            _filePath = path;
        }

        public override VGIType VGItemType
        {
            get { return VGIType.Flash; }
        }
    }
}

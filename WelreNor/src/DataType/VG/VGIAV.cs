/*
 * Plays an audio or video file in a Windows Media Player control placed on the editor's paint
 * panel, inside the item's bounds. The file path is applied on the UI thread, and the control is
 * created the first time a path is set. The stored path is applied again whenever the item is
 * given an editor, so an item moved to another editor gets a player there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxWMPLib;

namespace WelreNor.DataType.VG;

public class VGIAV : VGIRectBase
{
    private delegate void SetFilePath(string filePath);

    private string _filePath;

    private AxWindowsMediaPlayer _wmPlayer;

    public string FilePath
    {
        get
        {
            return _filePath;
        }
        set
        {
            InvokeSetFilePath(value);
        }
    }

    /// <summary>
    /// The player sits 5 pixels inside the item on each side: bounds (0,0,100,80) give the player
    /// (5,5,90,70).
    /// </summary>
    public override Rectangle Bounds
    {
        get
        {
            return base.Bounds;
        }
        set
        {
            base.Bounds = value;
            if (_wmPlayer != null)
            {
                value.Inflate(-5, -5);
                _wmPlayer.Bounds = value;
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
            // Applying the stored path again creates or updates the player for the newly assigned
            // editor.
            if (VGEditor != null)
            {
                InvokeSetFilePath(_filePath);
            }
        }
    }

    public override VGIType VGItemType => VGIType.AV;

    public VGIAV(IVGEditor paintPanel, short id)
        : base(paintPanel, id, 0f)
    {
    }

    public override VGIBase CopyPaste()
    {
        throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// When called off the control's thread, the whole Dispose is posted back to that thread, so
    /// the player control is disposed only on the thread that owns it.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        if (_wmPlayer != null && _wmPlayer.InvokeRequired)
        {
            _wmPlayer.BeginInvoke(new MethodInvoker(Dispose));
            return;
        }
        if (_wmPlayer != null)
        {
            _wmPlayer.Dispose();
            _wmPlayer = null;
        }
    }

    public override void ReadFromNetworkPackage(Data package)
    {
        base.ReadFromNetworkPackage(package);
        FilePath = package.ReadString();
    }

    public override void WriteToNetworkPackage(Data package)
    {
        // Must stay in the same order as ReadFromNetworkPackage: the base fields first, then the
        // path.
        base.WriteToNetworkPackage(package);
        package.WriteString(FilePath);
    }

    /// <summary>
    /// Moves itself onto the editor's UI thread before touching the control. A null or empty path
    /// is ignored, leaving any current player and path as they are. A new player starts at a fixed
    /// 600 by 400 size until Bounds is set again.
    /// </summary>
    private void InvokeSetFilePath(string path)
    {
        if (VGEditor.InvokeRequired)
        {
            VGEditor.BeginInvoke(new SetFilePath(InvokeSetFilePath), path);
            return;
        }
        if (!string.IsNullOrEmpty(path))
        {
            if (_wmPlayer == null)
            {
                _wmPlayer = new AxWindowsMediaPlayer();
                VGEditor.VGPaintPanel.Controls.Add(_wmPlayer);
                _wmPlayer.Bounds = new Rectangle(10, 10, 600, 400);
            }
            _wmPlayer.URL = path;
            _wmPlayer.stretchToFit = true;
            _filePath = path;
        }
    }
}

/*
 * Keeps the program-wide drawing tool settings in static fields and builds new items from them.
 * The current type, colour, font and line width fill in the shorter CreateVGItem overloads, which
 * all end in the full overload that maps a VGIType to its item class. VGEditor must be set before
 * items are created or IDs are generated, because every item receives it and ID generation
 * searches that editor's data set.
 */
using System;
using System.Drawing;

namespace WelreNor.DataType.VG;

public class VGFactory
{
    private static VGIType _currentType = VGIType.OwnerDraw;

    public static Color CurrentColor = Color.Black;

    public static Font CurrentFont = SystemFonts.DefaultFont;

    public static VGIType PrevType = VGIType.OwnerDraw;

    public static int CurrentLineWidth = 2;

    private static IVGEditor _VGEditor;

    public static IVGEditor VGEditor
    {
        get
        {
            return _VGEditor;
        }
        set
        {
            _VGEditor = value;
        }
    }

    public static VGIType CurrentType
    {
        get
        {
            return _currentType;
        }
        set
        {
            // The old value moves into PrevType only on a real change, so setting the same tool
            // twice keeps the earlier previous tool.
            if (value != _currentType)
            {
                PrevType = _currentType;
                _currentType = value;
            }
        }
    }

    public static VGIBase CreateVGItem()
    {
        return CreateVGItem(CurrentType);
    }

    public static VGIBase CreateVGItem(VGIType type)
    {
        return CreateVGItem(type, CurrentColor, CurrentFont, CurrentLineWidth);
    }

    /// <summary>
    /// Takes a fresh unused ID from GenerateVGItemID.
    /// </summary>
    public static VGIBase CreateVGItem(VGIType type, Color color, Font font, int lineWidth)
    {
        return CreateVGItem(type, GenerateVGItemID(), color, font, lineWidth);
    }

    public static VGIBase CreateVGItem(VGIType type, short id)
    {
        return CreateVGItem(type, id, CurrentColor, CurrentFont, CurrentLineWidth);
    }

    /// <summary>
    /// A type with no case here yields null.
    /// </summary>
    public static VGIBase CreateVGItem(VGIType type, short id, Color color, Font font, int lineWidth)
    {
        VGIBase result = null;
        switch (type)
        {
            case VGIType.Lines:
                result = new VGILines(VGEditor, id, color, lineWidth);
                break;
            case VGIType.Text:
                result = new VGIText(VGEditor, id, color, font);
                break;
            case VGIType.Square:
                result = new VGISquare(VGEditor, id, color, lineWidth);
                break;
            case VGIType.Rectangle:
                result = new VGIRect(VGEditor, id, color, lineWidth);
                break;
            case VGIType.Circle:
                result = new VGICircle(VGEditor, id, color, lineWidth);
                break;
            case VGIType.Ellipse:
                result = new VGIEllipse(VGEditor, id, color, lineWidth);
                break;
            case VGIType.Picture:
                result = new VGIPic(VGEditor, id);
                break;
            case VGIType.Doc:
                result = new VGIDoc(VGEditor, id);
                break;
            case VGIType.OwnerDraw:
                result = new VGIOwnerDraw(VGEditor, id, color, lineWidth);
                break;
            case VGIType.Flash:
                result = new VGIFlash(VGEditor, id);
                break;
            case VGIType.AV:
                result = new VGIAV(VGEditor, id);
                break;
            case VGIType.Web:
                result = new VGIWeb(VGEditor, id);
                break;
            case VGIType.DocFromLocal:
                result = new VGIDocFromLocal(VGEditor, id);
                break;
        }
        return result;
    }

    /// <summary>
    /// Tries 0 first, then draws candidates from 0 to 32766 until one is unused. Seeding with 0
    /// gives the same candidate sequence on every call, so once 0 is taken the first free value in
    /// that fixed sequence is returned. The search runs under the Items lock.
    /// </summary>
    public static short GenerateVGItemID()
    {
        Random random = new Random(0);
        short num = 0;
        lock (_VGEditor.VGDataSet.Items)
        {
            while (_VGEditor.VGDataSet.ContainsVGItemID(num))
            {
                num = (short)random.Next(0, 32767);
            }
        }
        return num;
    }
}

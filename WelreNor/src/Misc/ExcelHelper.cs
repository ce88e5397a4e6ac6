/*
 * Wraps one NPOI workbook opened from a template file. The constructor picks the .xlsx or .xls
 * reader by extension and binds the first sheet; every other method reads or edits that sheet in
 * memory until SaveFile or SaveFileWithDialog writes the whole workbook to a path. Cell styles are
 * created through GetCellStyle and cached per workbook, so equal settings share one style object.
 * Row insertion and removal go through NPOI ShiftRows. InsertNewRow uses ShiftRowsAutoHeight,
 * which re-estimates each moved row's height with AdjustRowHeight, measuring text with GDI+ and
 * falling back to a character-count estimate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF;
using NPOI.XSSF;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using System.Windows.Forms;

using System.Drawing;
using Image = System.Drawing.Image;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;

namespace WelreNor.Misc
{
    public class ExcelHelper
    {
        string _templeteFilePath;
        string _fileExtension;
        IWorkbook _workbook;
        ISheet _sheet;
        IDataFormat _dataFormat;

        /// <summary>
        /// Style cache keyed by the four GetCellStyle arguments; it belongs to _workbook, and its
        /// styles are only valid in that workbook.
        /// </summary>
        private Dictionary<string,ICellStyle> _cellStyles = new Dictionary<string, ICellStyle>();

        public ICellStyle GetCellStyle(bool wrapText, bool alignCenter, string dataFormat, BorderStyle borderStyle)
        {
            // For example, wrapText true, no centering, format "0.00" and thin borders give the
            // key "True,False,0.00,Thin". A null format formats as an empty field, so null and ""
            // share a key.
            string key = string.Format("{0},{1},{2},{3}", wrapText, alignCenter, dataFormat, borderStyle);
            if (!_cellStyles.ContainsKey(key))
            {
                ICellStyle cellStyle = _workbook.CreateCellStyle();
                cellStyle.WrapText = wrapText;
                if (alignCenter)
                {
                    cellStyle.Alignment = HorizontalAlignment.Center;
                    cellStyle.VerticalAlignment = VerticalAlignment.Center;
                }
                if (!string.IsNullOrWhiteSpace(dataFormat))
                {
                    // GetFormat returns the existing index for a known format string or registers
                    // a new one in the workbook.
                    cellStyle.DataFormat = _dataFormat.GetFormat(dataFormat);
                }

                // The same border style is applied to all four sides.
                cellStyle.BorderLeft = borderStyle;
                cellStyle.BorderTop = borderStyle;
                cellStyle.BorderRight = borderStyle;
                cellStyle.BorderBottom = borderStyle;

                _cellStyles.Add(key, cellStyle);
            }

            return _cellStyles[key];
        }


        public IWorkbook Workbook
        {
            get {
                return _workbook;
            }
        }

        public ISheet Sheet
        {
            get
            {
                return _sheet;
            }
        }

        public ExcelHelper(string templeteFilePath)
        {
            _templeteFilePath = templeteFilePath;
            // Only ".xlsx" (any case) selects XSSF; every other extension, including none, is read
            // as the binary .xls format.
            _fileExtension = Path.GetExtension(_templeteFilePath).ToLower();
            // The file is fully loaded here and the stream is closed afterwards, so the template
            // is changed only if SaveFile is later given its path.
            using (FileStream fs = new FileStream(_templeteFilePath, FileMode.Open, FileAccess.Read))
            {
                if (_fileExtension == ".xlsx")
                {
                    _workbook = new XSSFWorkbook(fs, false);
                }
                else
                {
                    _workbook = new HSSFWorkbook(fs);
                }
                _sheet = _workbook.GetSheetAt(0);
                // Every format string passed to GetCellStyle is resolved through this one
                // data-format table.
                _dataFormat = _workbook.CreateDataFormat();
            }
        }

        /// <summary>
        /// 保存一个Excel文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool SaveFile(string filePath)
        {
            // Returns false only for a null path; I/O failures surface as exceptions rather than
            // as false.
            if (filePath == null)
            {
                return false;
            }

            PathHelper.CreateFolderForFile(filePath);

            //将Excel文件保存到目标位置。
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                // The stream was opened with FileMode.Create, so an existing file at filePath is
                // replaced.
                _workbook.Write(fs, false);
            }

            return true;
        }

        /// <summary>
        /// 打开 SaveFileDialog 以保存文件
        /// </summary>
        public void SaveFileWithDialog()
        {
            // The filter follows the template's extension so the saved file keeps its format.
            // Cancelling the dialog leaves resultFile null and nothing is written, and SaveFile's
            // result is not checked.
            string resultFile = null;
            SaveFileDialog sfd = new SaveFileDialog();
            if (_fileExtension == ".xlsx")
            {
                sfd.Filter = "*.xlsx(Excel文件)|*.xlsx";
            }
            else
            {
                sfd.Filter = "*.xls(Excel文件)|*.xls";
            }

            sfd.InitialDirectory = Path.GetDirectoryName(_templeteFilePath);

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                resultFile = sfd.FileName;
            }
            if (resultFile != null)
            {
                SaveFile(resultFile);
            }
        }

        public IRow CreateRow(int rowIndex)
        {
            return _sheet.CreateRow(rowIndex);
        }

        /// <summary>
        /// 移动指定Index及以下的行的行号，然后在这个行的位置上行建一行
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public IRow InsertNewRow(int rowIndex)
        {
            // Shifts rows rowIndex..LastRowNum down by one and recomputes their heights before the
            // vacated slot gets a fresh row; the new row's own height is not adjusted.
            ShiftRowsAutoHeight(rowIndex, _sheet.LastRowNum, 1);

            //创建新行
            IRow newRow = _sheet.CreateRow(rowIndex);
            return newRow;
        }

        /// <summary>
        /// 移动行，并保留原始行高
        /// </summary>
        /// <param name="startRow">被移动的行的起始行</param>
        /// <param name="endRow">被移动的行的结束行</param>
        /// <param name="shiftCount">偏移量</param>
        public void ShiftRowsPreserveHeight(int startRow, int endRow, int shiftCount)
        {
            // 保存原始行高
            Dictionary<int, float> originalHeights = new Dictionary<int, float>();
            // Heights are captured before the shift because ShiftRows is called with copyRowHeight
            // false and resetOriginalRowHeight true; they are reapplied afterwards at index +
            // shiftCount. Each saved and restored height is also written to the console.
            for (int i = startRow; i <= endRow; i++)
            {
                IRow row = _sheet.GetRow(i);
                if (row != null)
                {
                    originalHeights[i] = row.HeightInPoints;
                    Console.WriteLine(string.Format("原始行高：{0} = {1}",i, row.HeightInPoints));
                }
            }

            // 执行行移动
            _sheet.ShiftRows(startRow, endRow, shiftCount, false, true);

            // 恢复行高
            foreach (var kvp in originalHeights)
            {
                int originalRowIndex = kvp.Key;
                float originalHeight = kvp.Value;
                // With shiftCount 2, the height saved for row 5 is applied to row 7; rows that did
                // not exist before the shift were not saved and keep whatever height they get.
                int newRowIndex = originalRowIndex + shiftCount;
                IRow newRow = _sheet.GetRow(newRowIndex);
                if (newRow != null)
                {
                    newRow.HeightInPoints = originalHeight;
                    Console.WriteLine(string.Format("新行行高：{0} = {1}", newRowIndex, originalHeight));
                }
            }
        }

        public void ShiftRowsAutoHeight(int startRow, int endRow, int shiftCount)
        {
            _sheet.ShiftRows(startRow, endRow, shiftCount, false, true);

            // Only the destination range is recalculated: shifting rows 5..10 by 1 revisits rows
            // 6..11, while vacated rows are left untouched.
            for (int i = startRow + shiftCount; i <= endRow + shiftCount; i++)
            {
                IRow row = _sheet.GetRow(i);
                if (row != null)
                {
                    // 强制行高自动适应
                    AdjustRowHeight(row);
                }
            }
        }

        /// <summary>
        /// Excel行高会上下漂移，针对上述情况，我们需要为每一行重新计算行行高。
        /// 如果重新计算行高的谅斗，行高漂移会收敛于和初始行高相同的位置。
        /// </summary>
        /// <param name="row"></param>
        public void AdjustRowHeight(IRow row)
        {
            // Starts from 14.25 and keeps the largest estimate among non-empty cells; if the GDI+
            // measurement fails for a cell, CalculateCellHeight is used for that cell only.
            double maxHeight = 14.25;

            // 遍历行中的每个单元格，计算需要的最大高度
            foreach (ICell cell in row.Cells)
            {
                if (cell != null && !string.IsNullOrEmpty(cell.ToString()))
                {
                    try
                    {
                        double cellHeight = CalculateCellHeightWithGraphics(cell);
                        maxHeight = Math.Max(maxHeight, cellHeight);
                    }
                    catch
                    {
                        // 降级方案：简单估算
                        double cellHeight = CalculateCellHeight(cell);
                        maxHeight = Math.Max(maxHeight, cellHeight);
                    }
                }
            }

            // 行高限制，用POINT为单位，最后除以3，得到建议的行高。
            double adjustmentRate = 3;

            // The estimate is clamped to 14.25..409.5 (409.5 points is Excel's row-height
            // maximum), divided by 3, then raised to at least 15. A largest estimate of 60 gives
            // 20 points, any estimate up to 45 gives 15, and the ceiling gives 136.5.
            float heightInPica = (float)Math.Max(14.25, Math.Min(409.5, maxHeight));

            // 应用调整
            heightInPica /= (float)adjustmentRate;

            if (heightInPica < 15) //15Pt是个缺省值，小于这个值的时候，Excel自己会进入无级自动缩放，但偶尔仍然需要应用调小的行高。
                heightInPica = 15;

            // 应用行高
            row.HeightInPoints = heightInPica; // 行高以磅为单位（1点=1/72英寸）
        }

        /// <summary>
        /// 根据单元格内容计算所需高度
        /// </summary>
        private double CalculateCellHeightWithGraphics(ICell cell)
        {
            // Measures the cell's text with its workbook font on a 1x1 GDI+ bitmap; the result is
            // built from Font.Height, which is in pixels, and AdjustRowHeight compares it directly
            // with point values.
            string cellValue = cell.ToString();
            if (string.IsNullOrEmpty(cellValue))
                return 14.25;

            // 获取单元格样式
            ICellStyle cellStyle = cell.CellStyle;
            IFont font = cell.Sheet.Workbook.GetFontAt(cellStyle.FontIndex);

            // 创建用于测量的GDI+图形对象
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // 转换字体样式
                FontStyle fontStyle = FontStyle.Regular;
                if (font.IsBold) fontStyle |= FontStyle.Bold;
                if (font.IsItalic) fontStyle |= FontStyle.Italic;

                // A null NPOI font name falls back to Arial; the size is the NPOI font size in
                // points.
                using (System.Drawing.Font gdiFont = new System.Drawing.Font(
                    font.FontName ?? "Arial",
                    (float)font.FontHeightInPoints,
                    fontStyle))
                {
                    // 获取列宽（转换为像素）
                    double columnWidth = cell.Sheet.GetColumnWidth(cell.ColumnIndex);
                    // Column width is in 1/256 of a character, and 7.5 pixels per character is an
                    // approximation, so 2560 units become 75 pixels.
                    double columnWidthPixels = columnWidth / 256.0 * 7.5; // 近似转换

                    // 如果不换行，计算单行高度
                    if (!cellStyle.WrapText)
                    {
                        SizeF textSize = graphics.MeasureString(cellValue, gdiFont);
                        // Without wrapping, the height depends only on the font, not on the text:
                        // 1.2 times the font's line spacing.
                        return gdiFont.Height * 1.2; // 添加一些边距
                    }
                    else
                    {
                        // 计算换行后的高度
                        SizeF textSize = graphics.MeasureString(
                            cellValue,
                            gdiFont,
                            (int)columnWidthPixels);

                        // 计算行数并估算高度
                        int lines = (int)Math.Ceiling(textSize.Height / gdiFont.Height);
                        // Lines are the measured height divided by the line spacing, rounded up;
                        // with a spacing of 16 and a measured 48, this gives 3 lines and returns
                        // 16 * 1.2 * 3 = 57.6.
                        return gdiFont.Height * 1.2 * Math.Max(1, lines);
                    }
                }
            }
        }

        /// <summary>
        /// 无图形API的简化版本（降级方案）
        /// </summary>
        private double CalculateCellHeight(ICell cell)
        {
            // Fallback estimate in points, using the NPOI font size and the text length instead of
            // a measurement.
            string cellValue = cell.ToString();
            if (string.IsNullOrEmpty(cellValue))
                return 14.25;

            ICellStyle cellStyle = cell.CellStyle;
            IFont font = cell.Sheet.Workbook.GetFontAt(cellStyle.FontIndex);

            // 估算行高：字体高度 * 行数
            double fontHeight = font.FontHeightInPoints;

            // 计算列宽（转换为字符数）
            double columnWidth = cell.Sheet.GetColumnWidth(cell.ColumnIndex);
            double columnWidthInChars = columnWidth / 256.0;

            if (!cellStyle.WrapText)
            {
                // Without wrapping, one line is assumed at 1.5 times the font size.
                return fontHeight * 1.5; // 单行高度
            }

            // 估算行数：文本长度 / 每行能容纳的字符数
            double avgCharPerLine = columnWidthInChars * 1.5; // 经验值
            // A column of 2560 units is 10 characters, assumed to hold 15 per line. A 40-character
            // value needs ceil(2.67) = 3 lines, so an 11-point font gives 11 * 1.2 * 3 = 39.6.
            int lines = (int)Math.Ceiling(cellValue.Length / avgCharPerLine);
            lines = Math.Max(1, lines);

            return fontHeight * 1.2 * lines;
        }

        /// <summary>
        /// 获取表中最大行索引
        /// </summary>
        /// <returns></returns>
        private int GetMaxRowIndex()
        {
            int maxIndex = -1;
            // Scans at least up to row 1000, even on a shorter sheet, and records the last index
            // holding a row; the result is never below LastRowNum.
            for (int i = _sheet.FirstRowNum; i <= Math.Max(_sheet.LastRowNum, 1000); i++)
            {
                IRow row = _sheet.GetRow(i);
                if (row != null)
                {
                    maxIndex = i;
                }
            }
            return Math.Max(maxIndex, _sheet.LastRowNum);
        }

        /// <summary>
        /// 移动指定行以下的行，覆盖掉指定行，相当于删除此行
        /// </summary>
        /// <param name="rowIndex">指定的行的行号</param>
        public void RemoveRowAndShiftUp(int rowIndex)
        {
            //删除指定行
            IRow rowToDelete = _sheet.GetRow(rowIndex);
            // RemoveRow empties the slot, and the rows after it are then moved up one to close the
            // gap. When no row object exists at rowIndex, nothing is removed or shifted; when
            // rowIndex is already the last row, there is nothing to move.
            if (rowToDelete != null)
            {
                _sheet.RemoveRow(rowToDelete);

                // 将指定位置的行 到 最后最行 上移动到指定位置
                if (rowIndex < _sheet.LastRowNum)
                {
                    _sheet.ShiftRows(rowIndex + 1, _sheet.LastRowNum, -1);
                }
            }
        }

        /// <summary>
        /// 批量删除多行
        /// </summary>
        /// <param name="rowIndexes"></param>
        public void RemoveMultipleRows(List<int> rowIndexes)
        {
            // 从大到小排序，避免索引变化
            var sortedIndexes = rowIndexes.OrderByDescending(x => x).ToList();

            // Descending order keeps pending indexes valid: for [2, 5], removing 5 first leaves
            // row 2 in place. A repeated index also removes the row that moved up into that
            // position, and an index with no row neither removes nor shifts anything.
            foreach (int rowIndex in sortedIndexes)
            {
                IRow row = _sheet.GetRow(rowIndex);
                if (row != null)
                {
                    _sheet.RemoveRow(row);

                    // 移动下面的行
                    if (rowIndex < _sheet.LastRowNum)
                    {
                        _sheet.ShiftRows(rowIndex + 1, _sheet.LastRowNum, -1);
                    }
                }
            }
        }

        /// <summary>
        /// 快速删除连续的多行
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        public void RemoveRowRange(int startRow, int endRow)
        {
            // 先删除行
            for (int i = startRow; i <= endRow; i++)
            {
                IRow row = _sheet.GetRow(i);
                if (row != null)
                {
                    _sheet.RemoveRow(row);
                }
            }

            // 然后统一移动下面的行
            int rowsDeleted = endRow - startRow + 1;
            // Rows after endRow move up by the full range size even if some rows inside the range
            // did not exist: removing 3..5 brings row 6 to index 3.
            if (endRow < _sheet.LastRowNum)
            {
                _sheet.ShiftRows(endRow + 1, _sheet.LastRowNum, -rowsDeleted);
            }
        }

        /// <summary>
        /// 不移动任何行，仅对指定行，清除里面的数据（非常快！）
        /// </summary>
        /// <param name="rowIndex"></param>
        public void ClearRowContent(int rowIndex)
        {
            IRow row = _sheet.GetRow(rowIndex);
            if (row != null)
            {
                // Removes the cell objects, so values and cell styles go, while the row itself and
                // its height remain and no other row moves.
                for (int i = 0; i < row.LastCellNum; i++)
                {
                    ICell cell = row.GetCell(i);
                    if (cell != null)
                    {
                        row.RemoveCell(cell);
                    }
                }
            }
        }

        public enum FindCellOption
        {
            Equal,
            Contains,
            BeginWith,
            EndWith,
        }
        public (int,int) FindCellByValue(string searchValue,FindCellOption option)
        {
            if (searchValue == null)
                return (-1,-1);

            // The search text is lowercased but not trimmed, while cell text is trimmed and
            // lowercased. Rows are scanned top to bottom and cells left to right. The first match
            // wins and is returned as zero-based (row, column); otherwise the result is (-1, -1).
            searchValue = searchValue.ToLower();

            for (int rowIndex = _sheet.FirstRowNum; rowIndex <= _sheet.LastRowNum; rowIndex++)
            {
                IRow row = _sheet.GetRow(rowIndex);
                if (row != null)
                {
                    for (int cellIndex = row.FirstCellNum; cellIndex < row.LastCellNum; cellIndex++)
                    {
                        ICell cell = row.GetCell(cellIndex);
                        if (cell != null)
                        {
                            string cellValue = cell.ToString().Trim().ToLower();

                            // An empty search value matches the first non-null cell under
                            // BeginWith, EndWith and Contains, and an empty or whitespace-only
                            // cell under Equal.
                            if (option == FindCellOption.Equal && cellValue.Equals(searchValue,StringComparison.OrdinalIgnoreCase))
                            {
                                return (rowIndex, cellIndex);
                            }
                            else if (option == FindCellOption.BeginWith && cellValue.IndexOf(searchValue) == 0)
                            {
                                return (rowIndex, cellIndex);
                            }
                            else if (option == FindCellOption.EndWith && cellValue.EndsWith(searchValue))
                            {
                                return (rowIndex, cellIndex);
                            }
                            else if (option == FindCellOption.Contains && cellValue.Contains(searchValue))
                            {
                                return (rowIndex, cellIndex);
                            }
                        }
                    }
                }
            }

            return (-1, -1);
        }

        /// <summary>
        /// 在指定的行单元格中写入字符串
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="value">值</param>
        public void SetCellValue(IRow row, int col, string value)
        {
            // CreateCell is used rather than GetCell, so a fresh cell object is put at col; null
            // is written as an empty string.
            ICell cell = row.CreateCell(col);
            cell.SetCellValue(value ?? "");
        }

        /// <summary>
        /// Creates the row and the cell when missing, so the result is never null and even a read
        /// can add empty rows or cells to the sheet.
        /// </summary>
        public ICell GetCell(int row, int col)
        {
            IRow rowOfSheet = _sheet.GetRow(row);
            if (rowOfSheet == null)
            {
                rowOfSheet = _sheet.CreateRow(row);
            }

            ICell cell = rowOfSheet.GetCell(col);
            if (cell == null)
            {
                cell = rowOfSheet.CreateCell(col);
            }

            return cell;
        }

        /// <summary>
        /// // 在指定的行单元格中写入字符串
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="value">值</param>
        public void SetCellValue(int row, int col, string value)
        {
            IRow rowOfSheet = _sheet.GetRow(row);
            if (rowOfSheet == null)
            {
                rowOfSheet = _sheet.CreateRow(row);
            }

            SetCellValue(rowOfSheet, col, value);
        }

        /// <summary>
        /// 在指定行列范围中插入一副图片。
        /// </summary>
        /// <param name="imagePath">图片路径</param>
        /// <param name="startRow"></param>
        /// <param name="startCol"></param>
        /// <param name="endRow"></param>
        /// <param name="endCol"></param>
        public void SetCellImage(string imagePath, int startRow, int startCol, int endRow = -1, int endCol = -1)
        {
            // A missing file throws before anything is added to the workbook; -1 for endRow or
            // endCol makes the anchor cover the start cell only.
            if (!File.Exists(imagePath))
            {
                throw new FileNotFoundException("图片文件不存在", imagePath);
            }

            if (endRow == -1)
            {
                endRow = startRow;
            }
            if (endCol == -1)
            {
                endCol = startCol;
            }

            // 读取图片文件
            byte[] imageBytes = File.ReadAllBytes(imagePath);

            // 将图片添加到工作簿
            int pictureIdx = _workbook.AddPicture(imageBytes, GetPictureType(imagePath));
            
            // 创建绘图对象
            IDrawing drawing = _sheet.CreateDrawingPatriarch();
            
            // 创建锚点（定义图片位置和大小）
            IClientAnchor anchor = _workbook.GetCreationHelper().CreateClientAnchor();
            // The anchor spans startRow..endRow and startCol..endCol inclusive, and each call adds
            // a new copy of the image bytes to the workbook.
            anchor.Col1 = startCol;
            anchor.Row1 = startRow;
            anchor.Col2 = endCol + 1; // 注意：Col2和Row2是排他性的，所以要+1
            anchor.Row2 = endRow + 1;
            
            // 创建图片
            IPicture picture = drawing.CreatePicture(anchor, pictureIdx);
            
            // 自动调整图片大小
            picture.Resize();
        }

        /// <summary>
        /// 设置指定列的宽度
        /// </summary>
        /// <param name="columnIndex">列的Index</param>
        /// <param name="width">宽度值</param>
        public void SetColumnWith(int columnIndex, double width)
        {
            // Width is in 1/256 of a character, the same unit AutoSizeCellForImage uses: 2560 is
            // ten characters.
            _sheet.SetColumnWidth(columnIndex, width);
        }

        /// <summary>
        /// 会指定整行除理WrapText属性，当WrapText为True时，行高自动沿伸。
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="wrapText"></param>
        public void SetRowWrapText(int rowIndex, bool wrapText = true)
        {
            // Creates the row if it is missing. WrapText is set on each cell's style object, which
            // may be shared, so every other cell using that style changes too. This includes
            // styles handed out by GetCellStyle, whose cache key then no longer matches their
            // settings.
            IRow row = _sheet.GetRow(rowIndex) ?? _sheet.CreateRow(rowIndex);
            for (int i = 0; i < row.LastCellNum; i++)
            {
                ICell cell = row.GetCell(i);
                if (cell != null)
                {
                    cell.CellStyle.WrapText = wrapText;
                }
            }
        }

        /// <summary>
        /// 如果指定行的高度所要的高度和宽度小于图片的大小，配置行高和列宽，使之适应图片大小。
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <param name="imageWidth"></param>
        /// <param name="imageHeight"></param>
        public void AutoSizeCellForImage(int rowIndex, int colIndex, int imageWidth, int imageHeight)
        {
            // Width and height are both set outright, whatever the current size. An image 150
            // pixels wide gives 20 characters (5120 units), and anything under 75 pixels gets the
            // 10-character minimum. An image 100 pixels high gives 75 points, and anything below
            // about 27 pixels gets the 20-point minimum.
            IRow row = _sheet.GetRow(rowIndex) ?? _sheet.CreateRow(rowIndex);
            
            // 设置列宽
            // Excel列宽单位是字符，1个字符宽度约等于7.5像素
            int columnWidthInChars = Math.Max(10, (int)(imageWidth / 7.5));
            _sheet.SetColumnWidth(colIndex, columnWidthInChars * 256); // 宽度单位是1/256字符
            
            // 设置行高
            // Excel行高单位是点（1像素=0.75点）
            short rowHeightInPoints = (short)Math.Max(20, imageHeight * 0.75); // 至少20点高度
            // The short cast drops fractions, so 101 pixels gives 75.75 and then 75 points.
            row.HeightInPoints = rowHeightInPoints;
        }

        private PictureType GetPictureType(string imagePath)
        {
            string ext = Path.GetExtension(imagePath).ToLower();
            // Extension matching is case-insensitive, and unlisted or missing extensions are
            // treated as JPEG.
            switch (ext)
            {
                case ".png": return PictureType.PNG;
                case ".jpg": return PictureType.JPEG;
                case ".jpeg": return PictureType.JPEG;
                case ".bmp": return PictureType.BMP;
                case ".gif": return PictureType.GIF;
                case ".emf": return PictureType.EMF;
                case ".wmf": return PictureType.WMF;
                case ".dib": return PictureType.DIB;
                case ".tiff": return PictureType.TIFF;
                case ".tif": return PictureType.TIFF;
                case ".eps": return PictureType.EPS;
                default: return PictureType.JPEG;
            }
        }
    }
}

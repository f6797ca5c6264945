// Stand-in for the DGVPrinter library (outside code, not served by any registry): only the members
// the reports of SydeLia/ZenviRex and ZenviRex.frmReportCenter call. It prints a DataGridView through a
// PrintDocument: title, subtitle, then the visible columns in display order as a table, one page
// after another, and shows it in a print preview.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// Each preview first collects the grid's visible columns in display order. BeginPrint resets
/// nextRow, and every PrintPage call advances it, so each page starts at the row where the last
/// page stopped. A row that would cross the bottom margin ends the page.
/// </summary>
public class DGVPrinter
{
    private readonly PrintDocument printDoc = new PrintDocument();
    private DataGridView dgv;
    private List<DataGridViewColumn> cols;
    private int nextRow;

    public string Title = "";
    public string SubTitle = "";
    /// <summary>Print widths by column name; other columns print at their grid width.</summary>
    public Dictionary<string, float> ColumnWidths = new Dictionary<string, float>();

    public DGVPrinter()
    {
        printDoc.BeginPrint += (s, e) => nextRow = 0;
        printDoc.PrintPage += PrintPage;
    }

    public Margins PrintMargins
    {
        get { return printDoc.DefaultPageSettings.Margins; }
    }

    public PageSettings PageSettings
    {
        get { return printDoc.DefaultPageSettings; }
    }

    private void Prepare(DataGridView grid)
    {
        dgv = grid;
        cols = new List<DataGridViewColumn>();
        foreach (DataGridViewColumn c in grid.Columns)
            if (c.Visible)
                cols.Add(c);
        cols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
        printDoc.DocumentName = Title;
    }

    public void PrintPreviewDataGridView(DataGridView grid)
    {
        Prepare(grid);
        using (PrintPreviewDialog dlg = new PrintPreviewDialog())
        {
            dlg.Document = printDoc;
            dlg.ShowDialog();
        }
    }

    private float Width(DataGridViewColumn c)
    {
        float w;
        return ColumnWidths.TryGetValue(c.Name, out w) ? w : c.Width;
    }

    private void PrintPage(object sender, PrintPageEventArgs e)
    {
        Graphics g = e.Graphics;
        RectangleF area = e.MarginBounds;
        float y = area.Top;
        Font font = dgv.Font;
        using (Font titleFont = new Font(font.FontFamily, font.Size * 1.6f, FontStyle.Bold))
        using (Font headFont = new Font(font, FontStyle.Bold))
        {
            y += DrawLine(g, Title, titleFont, area, y);
            y += DrawLine(g, SubTitle, font, area, y) + 4;

            // Columns wider than the page together are scaled down to fit it.
            float total = 0;
            foreach (DataGridViewColumn c in cols)
                total += Width(c);
            float scale = total > area.Width && total > 0 ? area.Width / total : 1f;

            string[] head = new string[cols.Count];
            for (int i = 0; i < cols.Count; i++)
                head[i] = cols[i].HeaderText;
            y += DrawRow(g, head, headFont, area.Left, y, scale);

            while (nextRow < dgv.Rows.Count)
            {
                DataGridViewRow row = dgv.Rows[nextRow];
                if (row.IsNewRow) { nextRow++; continue; }
                string[] cells = new string[cols.Count];
                for (int i = 0; i < cols.Count; i++)
                    cells[i] = Convert.ToString(row.Cells[cols[i].Index].FormattedValue);
                if (y + RowHeight(g, cells, font, scale) > area.Bottom && y > area.Top + 1)
                    break;
                y += DrawRow(g, cells, font, area.Left, y, scale);
                nextRow++;
            }
        }
        e.HasMorePages = nextRow < dgv.Rows.Count;
    }

    private static float DrawLine(Graphics g, string text, Font font, RectangleF area, float y)
    {
        if (string.IsNullOrEmpty(text))
            return 0;
        SizeF size = g.MeasureString(text, font, (int)area.Width);
        g.DrawString(text, font, Brushes.Black, new RectangleF(area.Left, y, area.Width, size.Height));
        return size.Height;
    }

    private float RowHeight(Graphics g, string[] cells, Font font, float scale)
    {
        float h = font.GetHeight(g) + 4;
        for (int i = 0; i < cells.Length; i++)
            h = Math.Max(h, g.MeasureString(cells[i], font, (int)Math.Max(1, Width(cols[i]) * scale)).Height + 4);
        return h;
    }

    private float DrawRow(Graphics g, string[] cells, Font font, float x, float y, float scale)
    {
        float h = RowHeight(g, cells, font, scale);
        for (int i = 0; i < cells.Length; i++)
        {
            float w = Width(cols[i]) * scale;
            g.DrawRectangle(Pens.Black, x, y, w, h);
            g.DrawString(cells[i], font, Brushes.Black, new RectangleF(x + 2, y + 2, w - 4, h - 4));
            x += w;
        }
        return h;
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace MultiLanguage
{
    /// <summary>
    /// A check box cell that keeps its column's TrueValue/FalseValue, as the framework's cell does:
    /// Mono's cell shows and toggles only bool values, so a cell holding "1" looks unticked and a
    /// click stores true, which the screens (comparing with "1") read as unticked. Under Mono the
    /// translated forms and user controls put it in each check box column that has a TrueValue.
    /// </summary>
    internal class CheckBoxValueCell : DataGridViewCheckBoxCell
    {
        private bool Ticked
        {
            get { return Tick(Value); }
        }

        private bool Tick(object value)
        {
            return value is bool ? (bool)value : value != null && Convert.ToString(value) == Convert.ToString(TrueValue);
        }

        // The formatted value is the tick; an edit commits it as TrueValue or FalseValue.
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter,
            System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return Tick(value);
        }

        public override object GetEditingCellFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Ticked;
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            return formattedValue is bool && (bool)formattedValue ? TrueValue : FalseValue;
        }

        // A click writes the other value; a bound row takes it at once (Mono leaves the row's edit
        // open, where a view of the table does not see it).
        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            if (ReadOnly) return;
            Value = Ticked ? FalseValue : TrueValue;
            System.ComponentModel.IEditableObject item = OwningRow.DataBoundItem as System.ComponentModel.IEditableObject;
            if (item != null) item.EndEdit();
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue,
            string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0)
                CheckBoxRenderer.DrawCheckBox(graphics, new Point(cellBounds.X + (cellBounds.Width - 13) / 2, cellBounds.Y + (cellBounds.Height - 13) / 2),
                    Ticked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
        }

        /// <summary>Under Mono, puts this cell in the check box columns with a TrueValue of ctl's grids, rows already there included.</summary>
        internal static void Use(Control ctl)
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            foreach (Control c in ctl.Controls)
            {
                if (c is DataGridView)
                    foreach (DataGridViewColumn col in ((DataGridView)c).Columns)
                    {
                        DataGridViewCheckBoxColumn cb = col as DataGridViewCheckBoxColumn;
                        if (cb == null || cb.TrueValue == null || cb.CellTemplate is CheckBoxValueCell) continue;
                        cb.CellTemplate = new CheckBoxValueCell { TrueValue = cb.TrueValue, FalseValue = cb.FalseValue };
                        foreach (DataGridViewRow row in ((DataGridView)c).Rows)
                            if (!row.IsNewRow)
                            {
                                // Mono's cell indexer inserts rather than replaces.
                                object value = row.Cells[cb.Index].Value;
                                row.Cells.RemoveAt(cb.Index);
                                row.Cells.Insert(cb.Index, new CheckBoxValueCell { TrueValue = cb.TrueValue, FalseValue = cb.FalseValue, Value = value });
                            }
                    }
                Use(c);
            }
        }
    }
}

/*
 * Finds the rows of one DataTable that have no counterpart in another. Copies of both tables are
 * put into a temporary DataSet and linked by a DataRelation, and the parent rows without child
 * rows are collected. One overload pairs all columns by position; the other pairs chosen columns
 * by name, ignoring case. Both overloads rename the caller's tables and return a "Difference"
 * table with the first table's schema.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace CommLibrary
{
    public class DataTableFunctions
    {
        /// <summary>
        /// Matches on every column by position, so both tables need the same number of columns with
        /// matching types, otherwise creating the relation throws. Rows found only in second are
        /// not reported.
        /// </summary>
        public DataTable CompareDataTables(DataTable first, DataTable second)
        {
            // These names stay on the caller's tables, and they let the two copies live in one
            // DataSet without a name clash.
            first.TableName = "FirstTable";
            second.TableName = "SecondTable";

            DataTable table = new DataTable("Difference");
            try
            {
                using (DataSet ds = new DataSet())
                {
                    //Copy the tables to the dataset
                    ds.Tables.AddRange(new DataTable[] { first.Copy(), second.Copy() });

                    DataColumn[] firstcols = new DataColumn[ds.Tables[0].Columns.Count];
                    for (int i = 0; i < firstcols.Length; i++)
                    {
                        firstcols[i] = ds.Tables[0].Columns[i];
                    }

                    DataColumn[] secondcols = new DataColumn[ds.Tables[1].Columns.Count];
                    for (int i = 0; i < secondcols.Length; i++)
                    {
                        secondcols[i] = ds.Tables[1].Columns[i];
                    }

                    DataRelation r1 = new DataRelation(string.Empty, firstcols, secondcols, false);
                    ds.Relations.Add(r1);

                    for (int i = 0; i < first.Columns.Count; i++)
                    {
                        table.Columns.Add(first.Columns[i].ColumnName, first.Columns[i].DataType);
                    }

                    //For Inserted rows
                    table.BeginLoadData();

                    foreach (DataRow parentrow in ds.Tables[0].Rows)
                    {
                        DataRow[] childrows = parentrow.GetChildRows(r1);
                        if (childrows == null || childrows.Length == 0)
                            table.LoadDataRow(parentrow.ItemArray, true);
                    }

                    table.EndLoadData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return table;
        }
        /// <summary>
        /// Only the ColumnName of each entry in compareCols is used. It is matched against both
        /// tables, ignoring case, and the first matching column is taken. A name missing from
        /// either table leaves a null slot, and creating the relation then fails. An empty
        /// compareCols falls back to all columns by position.
        /// </summary>
        public DataTable CompareDataTables(DataTable first, DataTable second,DataColumn[] compareCols)
        {
            first.TableName = "FirstTable";
            second.TableName = "SecondTable";

            DataTable table = new DataTable("Difference");
            try
            {
                using (DataSet ds = new DataSet())
                {
                    //Copy the tables to the dataset
                    ds.Tables.AddRange(new DataTable[] { first.Copy(), second.Copy() });

                    DataRelation r1 = null;
                    if (compareCols.Length != 0)
                    {
                        DataColumn[] firstcols = new DataColumn[compareCols.Length];
                        DataColumn[] secondcols = new DataColumn[compareCols.Length];
                        int i = 0;
                        // The shared counter i keeps firstcols[i] and secondcols[i] aligned with
                        // the order of compareCols. For example, the entry "id" resolves to "ID"
                        // in first and "Id" in second, and both land at index 0.
                        foreach(DataColumn comparecol in compareCols)
                        {
                            for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                            {
                                if (comparecol.ColumnName.ToUpper() == ds.Tables[0].Columns[j].ColumnName.ToUpper())
                                {
                                    firstcols[i] = ds.Tables[0].Columns[j];
                                    break;
                                }
                            }
                            for (int j = 0; j < ds.Tables[1].Columns.Count; j++)
                            {
                                if (comparecol.ColumnName.ToUpper() == ds.Tables[1].Columns[j].ColumnName.ToUpper())
                                {
                                    secondcols[i] = ds.Tables[1].Columns[j];
                                    break;
                                }
                            }
                            i++;
                            
                        }
                        // Passing false skips the unique constraint, so first may contain
                        // duplicate key values.
                        r1 = new DataRelation(string.Empty, firstcols, secondcols, false);

                    }
                    else
                    {
                        DataColumn[] firstcols = new DataColumn[ds.Tables[0].Columns.Count];
                        for (int i = 0; i < firstcols.Length; i++)
                        {
                            firstcols[i] = ds.Tables[0].Columns[i];
                        }

                        DataColumn[] secondcols = new DataColumn[ds.Tables[1].Columns.Count];
                        for (int i = 0; i < secondcols.Length; i++)
                        {
                            secondcols[i] = ds.Tables[1].Columns[i];
                        }
                        r1 = new DataRelation(string.Empty, firstcols, secondcols, false);
                    }
                    
                    ds.Relations.Add(r1);

                    for (int i = 0; i < first.Columns.Count; i++)
                    {
                        table.Columns.Add(first.Columns[i].ColumnName, first.Columns[i].DataType);
                    }

                    //For Inserted rows
                    table.BeginLoadData();

                    // A parent row with no child rows has no row in second that is equal on all
                    // related columns, so it is copied into the result.
                    foreach (DataRow parentrow in ds.Tables[0].Rows)
                    {
                        DataRow[] childrows = parentrow.GetChildRows(r1);
                        if (childrows == null || childrows.Length == 0)
                            table.LoadDataRow(parentrow.ItemArray, true);
                    }

                    table.EndLoadData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return table;
        }

    }

}

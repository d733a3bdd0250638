/*
 * Static helpers that turn comma-separated strings into table and value objects and rewrite
 * formulas that refer to columns as Table.Field tokens. GetTableAndFields and ConvertFormula share
 * one tokenizer: characters gather into a token until a comma or a non-matching character closes
 * it, and a token with exactly one dot names a table and a field. GetTableAndFields resolves those
 * names against a SimplyTables set and serves ContainField and GetSQLFromFormula. ConvertFormula
 * swaps each token for a mapped column name through GetField. GetUniqueValues collects distinct
 * values of one field from a GraphPane's curves or points.
 */
using System;
using System.Drawing;
using System.Collections;
using ZedGraph.Dialog;
using ZedGraph.Legends;
using System.Windows.Forms;

namespace ZedGraph.Algorithm
{
    /// <summary>
    /// 数据自动生成类，所有算法生成方法均加入。如增减新方法可直接修改此类,
    /// </summary>
    public class AutoValueMaker
    {

        /// <summary>
        /// Each channel uses a different modulus, so colors repeat every 132 values of i, the least
        /// common multiple of 3, 11 and 4. The products never exceed 200, 220 and 189, so the % 255
        /// never changes them; for example, i = 5 gives (200, 110, 63). i must not be negative,
        /// since negative components make Color.FromArgb throw.
        /// </summary>
        public static Color GetColor(int i)
        {
            return Color.FromArgb(i % 3 * 100 % 255, i % 11 * 22 % 255, i % 4 * 63 % 255);
        }


        /// <summary>
        /// Reads the entries as consecutive groups of five, each becoming one SimplyTable with an
        /// empty string as the fifth constructor argument and the group's fifth entry as the sixth.
        /// Empty entries are dropped before grouping, which shifts later ones. Fewer than five
        /// entries return null, and a trailing partial group is ignored: seven entries give one
        /// table and drop the last two.
        /// </summary>
        public static SimplyTables CovertLinkedTables(string linkedTables)
        {
            string[] linkedTable = linkedTables.Split(new char[] { ','}, StringSplitOptions.RemoveEmptyEntries);
            if (linkedTable != null && linkedTable.Length >= 5)
            {
                SimplyTables tables = new SimplyTables();
                for (int i = 0; i + 4 < linkedTable.Length; i += 5)
                {
                    tables.Add(new SimplyTable(linkedTable[i], linkedTable[i + 1], linkedTable[i + 2],
                        linkedTable[i + 3], string.Empty, linkedTable[i + 4]));
                }
                return tables;
            }
            return null;
        }

        /// <summary>
        /// Looks up each comma-separated field name in fvs and passes its value, or an empty string
        /// when absent, to the numbered placeholders of formatstring. Example: fields "A,B", format
        /// "{0}/{1}", A = 3 and B missing give "3/". No names give an empty string.
        /// </summary>
        public static string PhraseValue(string fields, string formatstring, FieldValues fvs)
        {
            string[] strFields = fields.Split(new char[] { ','}, StringSplitOptions.RemoveEmptyEntries);
            if (strFields != null && strFields.Length > 0)
            {
                string[] strValues = new string[strFields.Length];
                for (int i = 0; i < strFields.Length; i++)
                {
                    FieldValue fv = fvs.Find(strFields[i]);
                    if (fv != null)
                    {
                        strValues[i] = fv.Value;
                    }
                    else
                    {
                        strValues[i] = string.Empty;
                    }
                }
                return string.Format(formatstring, strValues);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns, for the first table named f[0] whose map holds f[1] in upper case, that field's
        /// _fcbzd for Layer or _zdm for Points. For any other ExplainType the loop moves on, and
        /// with no match the empty result replaces the token in ConvertFormula.
        /// </summary>
        private static string GetField(string[] f, ZedGraph.Dialog.SimplyTables tables,ExplainType type)
        {
            foreach (ZedGraph.Dialog.SimplyTable st in tables)
            {
                if (st.Name == f[0])
                {
                    if (st.Contains(f[1].ToUpper()))
                    {
                        ZedGraph.Dialog.FieldName fn = (ZedGraph.Dialog.FieldName)st[f[1].ToUpper()];
                        switch (type)
                        {
                            case ExplainType.Layer:
                                return fn._fcbzd;
                            case ExplainType.Points:
                                return fn._zdm;
                        }
                    }
                }
            }
            return string.Empty;
        }//eof method


        /// <summary>
        /// True only when every table in the formula exists in tables and every referenced field
        /// name is a key of fvs; a formula with no Table.Field tokens passes. The other overload
        /// instead needs a non-negative column index from the source.
        /// </summary>
        public static bool ContainField(FieldValues fvs, ZedGraph.Dialog.SimplyTables tables, string formula)
        {
            ArrayList uniqueTables, uniqueFields;
            if (!GetTableAndFields(formula, tables,out uniqueTables, out uniqueFields)) return false;
            foreach (String field in uniqueFields)
            {
                if (!fvs.Contains(field)) return false;
            }
            return true;
        }

        public static bool ContainField(IDataSource source, ZedGraph.Dialog.SimplyTables tables, string formula)
        {
            ArrayList uniqueTables, uniqueFields;
            if (!GetTableAndFields(formula, tables, out uniqueTables, out uniqueFields)) return false;
            foreach (String field in uniqueFields)
            {
                if (source.GetColumnIndex(field) < 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the distinct table names and field names of Table.Field tokens; fields are
        /// stored without their table, so one field name used by two tables is listed once, and
        /// tokens with no dot or several dots are skipped. If a table is missing from tables it
        /// returns false, with earlier entries already replaced by table objects and later ones
        /// still strings.
        /// </summary>
        public static bool GetTableAndFields(string formula, SimplyTables tables,out ArrayList uniqueTables, out ArrayList uniqueFields)
        {
            string tempFormula = string.Empty;
            int i = 0;
            // Starting as SYMBOL lets a NUMBER character at the very start open a token, unlike
            // ConvertFormula, which starts at -1.
            int lastCharType = (int)MathEvalCode.SYMBOL;
            char[] splitChar = new char[] { '.' };
            uniqueTables = new ArrayList();
            uniqueFields = new ArrayList();
            bool bOK = true;
            while (i < formula.Length)
            {
                int curCharType = CalculateFormula.GetCharType(formula[i]);
                // A comma always closes a token. A NUMBER character extends a token only after a
                // SYMBOL one, and lastCharType is then kept as SYMBOL, so a following run of
                // digits stays attached.
                if (formula[i] != ',' && (curCharType == (int)MathEvalCode.SYMBOL || (lastCharType == (int)MathEvalCode.SYMBOL && curCharType == (int)MathEvalCode.NUMBER)))
                {
                    tempFormula += formula[i];
                    lastCharType = (int)MathEvalCode.SYMBOL;
                }
                else
                {
                    if (tempFormula != string.Empty)
                    {
                        string[] f = tempFormula.Split(splitChar);
                        if (f.Length == 2)
                        {
                            if (!uniqueTables.Contains(f[0]))
                            {
                                uniqueTables.Add(f[0]);
                            }
                            if (!uniqueFields.Contains(f[1]))
                            {
                                uniqueFields.Add(f[1]);
                            }
                        }
                        tempFormula = "";
                    }
                    //encounter comma
                    lastCharType = curCharType;
                }

                i++;
            }

            // A token is only closed when another character follows it, so one ending the formula
            // is handled here.
            if (tempFormula != "")
            {
                string[] f = tempFormula.Split(splitChar);
                if (f.Length == 2)
                {
                    if (!uniqueTables.Contains(f[0]))
                    {
                        uniqueTables.Add(f[0]);
                    }
                    if (!uniqueFields.Contains(f[1]))
                    {
                        uniqueFields.Add(f[1]);
                    }
                }
            }
            // Names are replaced in place by their table objects, which is why callers cast the
            // entries to SimplyTable.
            for (i = 0; i < uniqueTables.Count; i++)
			{
                ZedGraph.Dialog.SimplyTable st = tables.FindTable((string)uniqueTables[i]);
			    if(st==null) return false;
                uniqueTables[i] = st;
			}
            return true;
        }//eof method

        /// <summary>
        /// The first referenced table anchors the joins and is returned as retSt; each other table
        /// is matched to it on both JhField and JsField. Example with tables T and U (JhField J,
        /// JsField S) and fields A and B: "select T.J J,T.S S,T.EXTFIELDS,U.EXTFIELDS,A,B from T,U
        /// Where 1=1 And T.J=U.J and T.S=U.S". With no tokens or an unknown table it returns an
        /// empty string and bOK stays false.
        /// </summary>
        public static string GetSQLFromFormula(string formula, ZedGraph.Dialog.SimplyTables tables, 
            ExplainType type, out ZedGraph.Dialog.SimplyTable retSt, out bool bOK)
        {
            retSt = null;
            bOK = false;
            ArrayList uniqueTables, uniqueFields;
            if (!GetTableAndFields(formula, tables, out uniqueTables, out uniqueFields)) return string.Empty;
            if (uniqueTables.Count > 0)
            {
                string extFields="";
                string fromTables="";
                string whereJoin="";
                foreach (ZedGraph.Dialog.SimplyTable st in uniqueTables)
                {
                    fromTables += "," + st.Name;
                    extFields += "," + st.Name + ".EXTFIELDS";
                }
                fromTables = fromTables.Substring(1);
                foreach (string f in uniqueFields)
                {
                    extFields += "," + f;
                }
                ZedGraph.Dialog.SimplyTable stx = (ZedGraph.Dialog.SimplyTable)uniqueTables[0];
                if (uniqueTables.Count > 1)
                {
                    for (int i = 1; i < uniqueTables.Count; i++)
                    {
                        ZedGraph.Dialog.SimplyTable sty = (ZedGraph.Dialog.SimplyTable)uniqueTables[i];
                        whereJoin = whereJoin + string.Format
                            (" And {0}.{1}={2}.{3} and {0}.{4}={2}.{5}", stx.Name, stx.JhField,
                            sty.Name, sty.JhField, stx.JsField, sty.JsField);
                    }
                }
                retSt=stx;
                bOK= true;
                // The constant 1=1 lets every join clause start with " And".
                return string.Format("select {0}.{1} {1},{0}.{2} {2}{3} from {4} Where 1=1{5}", 
                    stx.Name, stx.JhField, stx.JsField, extFields, fromTables, whereJoin);
            }
            return "";
        }

        /// <summary>
        /// Copies the formula, replacing each Table.Field token with the column GetField maps it
        /// to, so an unmatched token disappears. Tokens without exactly one dot are copied
        /// unchanged, and each closing character, comma included, follows its token.
        /// </summary>
        public static string ConvertFormula(string formula, ZedGraph.Dialog.SimplyTables tables, ExplainType type,out bool bOK)
        {
            string retFormula = "";
            string tempFormula = "";
            int i = 0;
            int lastCharType = -1;
            char[] splitChar = new char[] { '.' };
            bOK = true;
            while (i < formula.Length)
            {
                int curCharType = CalculateFormula.GetCharType(formula[i]);
                if (formula[i] != ',' && (curCharType == (int)MathEvalCode.SYMBOL || (lastCharType == (int)MathEvalCode.SYMBOL && curCharType == (int)MathEvalCode.NUMBER)))
                {
                    tempFormula += formula[i];
                    lastCharType = (int)MathEvalCode.SYMBOL;
                }
                else
                {
                    if (tempFormula != string.Empty)
                    {
                        string[] f = tempFormula.Split(splitChar);
                        if (f.Length == 2)
                        {
                            tempFormula = GetField(f, tables,type);
                        } 
                        retFormula += tempFormula;
                        tempFormula = "";
                    }
                    //encounter comma
                    retFormula += formula[i];
                    lastCharType = curCharType;
                }

                i++;
            }

            if (tempFormula != "")
            {
                string[] f = tempFormula.Split(splitChar);
                if (f.Length == 2)
                {
                    tempFormula = GetField(f, tables, type);
                }
                retFormula += tempFormula;
            }
            return retFormula;
        }

        #region 获取藏要点
        /// <summary>
        /// Keys the result by value, so the first item with a given value wins and its visibility
        /// is stored in ExtValue. For a text X axis with curves, Achieve reads achieved LineItems
        /// and Explaining the others; otherwise the pane's point list is read, plus near-well
        /// points for Explaining. Items lacking zdm are skipped.
        /// </summary>
        public static FieldValues GetUniqueValues(GraphPane pane, string zdm, ExplainedDataType dataType)
        {
            FieldValues fvs = new FieldValues();
            // A text axis with no curves falls through to the point branch.
            if (pane.XAxis.Type == AxisType.Text && pane.CurveList!=null && pane.CurveList.Count > 0)
            {//曲线或分析图
                foreach (CurveItem ci in pane.CurveList)
                {
                    if (ci is LineItem)
                    {
                        if ((dataType == ExplainedDataType.Achieve && ((LineItem)ci).IsAchieve) ||
                            (dataType == ExplainedDataType.Explaining && !((LineItem)ci).IsAchieve))
                        {
                            LineItem line1 = (LineItem)ci;
                            FieldValue fv = ((LineItem)ci).DataSource.Find(zdm);
                            if (fv != null)
                            {
                                if (!fvs.Contains(fv.Value))
                                {
                                    fv.ExtValue = line1.IsVisible;
                                    fvs.Add(fv.Value, fv);
                                }
                            }
                        }
                    }
                }
                return fvs;
            }
            else
            {//散点图
                PointList source = pane.GetDataList(dataType);
                if (source!=null && source.Count > 0)
                {
                    foreach (LegendPoint lp in source)
                    {
                        LegendPoint line2 = lp;
                        FieldValue fv = line2.DataSource.Find(zdm);
                        if (fv != null)
                        {
                            if (!fvs.Contains(fv.Value))
                            {
                                fv.ExtValue = line2.IsVisiable;
                                fvs.Add(fv.Value, fv);
                            }
                        }
                    }
                }
                //加入近井点
                if (dataType == ExplainedDataType.Explaining)
                {
                    foreach (LegendPoint lp in pane.NearWellPointList)
                    {
                        LegendPoint line2 = lp;
                        FieldValue fv = line2.DataSource.Find(zdm);
                        if (fv != null)
                        {
                            if (!fvs.Contains(fv.Value))
                            {
                                fv.ExtValue = line2.IsVisiable;
                                fvs.Add(fv.Value, fv);
                            }
                        }
                    }
                }
                return fvs;
            }
        }
        #endregion


    }
}

/*
 * Describes linked tables for a dialog. SimplyTables is an ordered list of SimplyTable entries,
 * searched by exact name. Each SimplyTable carries its name and two join fields, while its
 * Hashtable base holds the field entries. FieldName bundles one field's display text, column name,
 * link field, visibility flag and type code.
 */
using System;
using System.Collections.Generic;

namespace ZedGraph.Dialog
{
    public class SimplyTables : List<SimplyTable>
    {
        public SimplyTables()
        {

        }

        /// <summary>
        /// Scans the list in insertion order with case-sensitive ordinal string equality. With
        /// duplicate names the first match wins. An empty list or no match returns null.
        /// </summary>
        public SimplyTable FindTable(string table)
        {
            foreach (SimplyTable item in this)
            {
                if (item.Name == table)
                {
                    return item;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A linked table: its name, the two key fields it joins on, and its fields (FieldName) keyed
    /// by upper-case field name.
    /// </summary>
    public class SimplyTable : System.Collections.Hashtable
    {
        private string _name;
        private string _caption;
        private string _jhField;
        private string _jsField;
        private string _condition;
        private string _type;

        public SimplyTable(string name, string caption, string jhField, string jsField, string condition, string type)
        {
            _name = name;
            _caption = caption;
            _jhField = jhField;
            _jsField = jsField;
            _condition = condition;
            _type = type;
        }

        public string Name { get { return _name; } }

        public string JhField { get { return _jhField; } }

        public string JsField { get { return _jsField; } }
    }

    public struct FieldName
    {
        /// <summary>
        /// 列显示名称
        /// </summary>
        public string _zwm;
        /// <summary>
        /// 实际字段名称
        /// </summary>
        public string _zdm;
        /// <summary>
        /// fcb族工具中与主表关联的字段
        /// </summary>
        public string _fcbzd;

        public bool _isShow;

        public int _type;
        

        public FieldName(string zwm, string zdm, string fcbzd, bool isShow, int type)
        {
            _zwm = zwm;
            // The name is upper-cased with the current culture, which matches the upper-case field
            // keys of SimplyTable. A null zdm throws NullReferenceException here.
            _zdm = zdm.ToUpper();
            _fcbzd = fcbzd; 
            _isShow = isShow;
            _type = type;
        }

    }
}

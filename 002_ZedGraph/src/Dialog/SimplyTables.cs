using System;
using System.Collections.Generic;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// List of tables looked up by name; lookups scan in order, so with duplicate names the first
    /// match wins.
    /// </summary>
    public class SimplyTables : List<SimplyTable>
    {
        public SimplyTables()
        {

        }

        /// <summary>
        /// Compares names with case-sensitive ordinal equality; returns null when no table matches
        /// or the list is empty.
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
            // Stored field names are kept upper-case so later comparisons need no case folding; a
            // null zdm throws here.
            _zdm = zdm.ToUpper();
            _fcbzd = fcbzd; 
            _isShow = isShow;
            _type = type;
        }

    }
}

/*
 * Hashtable of FieldValue objects keyed by field name, built from one row of an IDataSource or
 * copied from another collection, plus the Keys and FormatString strings taken from that source.
 * Find looks a field up by name and also accepts a "start-end" pair of names, returning a clone
 * whose value joins both values. Clone and the copy constructor give each entry its own cloned
 * FieldValue. GetPrompt passes the collection with its two strings to AutoValueMaker.PhraseValue.
 */
using System.Collections;
using System.Runtime.Serialization;
using ZedGraph.Algorithm;

namespace ZedGraph.Legends
{
    /// <summary>
    /// 字段值映射集合
    /// </summary>
    [System.Serializable]
    public class FieldValues : Hashtable, System.ICloneable
    {
        /// <summary>
        /// 字段值映射集合类型，如果该fvs由DataTable生成，那么该属性为GetType()
        /// 这主要用户用于提示。
        /// </summary>
        public string Keys
        {
            get { return _keys; }
            set { _keys = value; }
        }

        /// <summary>
        /// 字段值融合前显示的格式化字符串
        /// </summary>
        public string FormatString
        {
            get { return _formatstring; }
            set { _formatstring = value; }
        }

        private string _keys = string.Empty;
        private string _formatstring = string.Empty;

        #region IClonableMembers


        public FieldValues()
        {

        }
        /// <summary>
        /// 由数据源的指定行生成，
        /// 为每一列的FieldValue的Name与Value赋值
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <param name="index">有效值下标0～(GetDataCount()-1)</param>
        public FieldValues(IDataSource dt, int index)
        {
            // One entry per column of the given row; columns with an empty name are skipped, and a
            // repeated name makes Hashtable.Add throw ArgumentException.
            for (int i = 0; i < dt.GetColumnCount(true); i++)
            {
                FieldValue fv = new FieldValue();
                fv.Name = dt.GetColumnName(i);
                fv.Value = dt.GetCharValue(index, i);
                if (fv.Name != string.Empty)
                {
                    Add(fv.Name, fv);
                }

            }
            _keys = dt.Keys;
            _formatstring = dt.FormatString;
        }

        /// <summary>
        /// 复制一个新的FieldValues
        /// </summary>
        /// <param name="fvs">FieldValues要复制的集合对象</param>
        public FieldValues(FieldValues fvs)
        {
            // A null source gives an empty collection whose strings stay empty.
            if (fvs != null)
            {
                foreach (FieldValue fv in fvs.Values)
                {
                    // Entries are re-keyed by each FieldValue's Name and cloned, so later edits to
                    // the copy do not touch the source's values.
                    Add(fv.Name, (FieldValue)fv.Clone());
                }
                _keys = fvs._keys;
                _formatstring = fvs._formatstring;
            }
        }

        /// <summary>
        /// 判断是否包含该FieldValue的Value
        /// </summary>
        /// <param name="v">Value</param>
        /// <returns>返回包含的Boolean值</returns>
        public bool ContainsFieldValue(string v)
        {
            // Linear scan using ordinal string equality on Value, not on the key.
            foreach (FieldValue fv in Values)
            {
                if (fv.Value == v)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
        #region MemberFunctions

        /// <summary>
        /// Find方法将返回相应Key的FieldValue，
        /// 如果Key不存在，则返回null
        /// 该效果结合-扩展为范围取值
        /// </summary>
        /// <param name="fieldName">Value</param>
        /// <returns>返回相应的FieldValue</returns>
        public FieldValue Find(string fieldName)
        {
            if (fieldName.Contains("-"))
            {
                // Splitting "Top-Bottom" gives two names; empty pieces are dropped, so
                // "Top--Bottom" still counts as two.
                string[] range = fieldName.Split(new char[] { '-' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (range != null && range.Length == 2)
                {
                    // Both names must exist; otherwise lookup falls through to the whole string,
                    // so a key that itself contains '-' is still found.
                    if (ContainsKey(range[0]) && ContainsKey(range[1]))
                    {
                        FieldValue fvStart = (FieldValue)this[range[0]], fvEnd = (FieldValue)this[range[1]];
                        FieldValue fv = (FieldValue)fvStart.Clone();
                        // With Top = 10 and Bottom = 20 the returned clone keeps Top's name and
                        // has value "10-20".
                        fv.Value = string.Format("{0}-{1}", fvStart.Value, fvEnd.Value);
                        return fv;
                    }
                }
            }
            // A missing key, including a failed range, returns null.
            if (Count > 0)
            {
                if (ContainsKey(fieldName))
                {
                    return (FieldValue)this[fieldName];
                }
            }
            return null;
                  
        }
        #endregion

        #region Duplicatable
        /// <summary>
        /// Required for Hashtable deserialization; the base constructor restores the stored
        /// entries.
        /// </summary>
        protected FieldValues(SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }

        public object Clone()
        {

            return new FieldValues(this);
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the base Hashtable data is written.
            base.GetObjectData(info, context);
        }

        internal string GetPrompt()
        {
            return AutoValueMaker.PhraseValue(_keys, _formatstring, this);
        }
        #endregion
    }
}

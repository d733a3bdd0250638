/*
 * Holds legend items for one data field and picks the item for a value, either by exact item name
 * or, when the field name contains '-', by reading item names "low-high" as inclusive numeric
 * ranges. LegendLists groups several lists and returns the first item any of them matches for a
 * row of field values. Copying and Clone deep-copy through LegendObj.Clone, and serialization
 * stores a schema number, the field name and one entry per item.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

namespace ZedGraph.Legends
{
    [Serializable]
    public class LegendList : List<LegendObj>, ICloneable, ISerializable
    {
        public const int schema = 10;
        string _type;

        public LegendList()
        {
            _type = "";
        }

        public LegendList(string type)
        {
            _type = type;
        }

        public LegendList(LegendList list)
        {
            _type = list.ListField;
            foreach (LegendObj obj in list)
            {
                this.Add((LegendObj)obj.Clone());
            }
        }

        protected LegendObj FindByRange(double Value)
        {
            foreach (LegendObj obj in this)
            {
                // Parts are split on '-' with empty parts dropped, and only names giving exactly
                // two numbers (current-culture parse) form a range. "10-20" matches 10, 15 and 20;
                // with overlapping ranges the first item wins.
                string[] keys = obj.Name.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (keys != null && keys.Length == 2)
                {
                    double l, u;
                    if (double.TryParse(keys[0], out l) && double.TryParse(keys[1], out u))
                    {
                        // Determine if there is a legend item for this value
                        if (l <= Value && u >= Value)
                        {
                            return obj;
                        }
                    }
                }
            }
            return null;
        }

        public LegendObj Find(FieldValues values)
        {
            FieldValue vf = null;
            // A ranged field name such as "A-B" looks up only its first part, A, in the row.
            if (ListField.Contains("-"))
            {
                string[] keys = ListField.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (keys != null && keys.Length == 2)
                {
                    vf = values.Find(keys[0]);
                }
            }
            else
                vf = values.Find(ListField);
            if (vf != null)
            {
                LegendObj obj = Find(vf.Value);                
                return obj;
            }
            return null;
        }

        public LegendObj Find(string name)
        {
            double value;
            // For value range searching
            if (double.TryParse(name, out value) && _type.Contains("-"))
            {
                return FindByRange(value); 
            }
            else
            {
                foreach (LegendObj obj in this)
                {
                    if (obj.Name == name)
                    {
                        return obj;
                    }
                }
            }
            return null;
        }
        #region Properties

        public string ListField
        {
            get { return _type; }
            set { _type = value; }
        }
        #endregion

        #region ICloneable
        public object Clone()
        {
            return new LegendList(this);
        }
        #endregion


        #region ISerializable
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("schema", LegendList.schema);
            info.AddValue("type", _type);

            for (int i = 0; i < this.Count; i++)
                info.AddValue("legendobj" + i.ToString(), this[i]);
        }
        protected LegendList(SerializationInfo info,
                 StreamingContext context)
        {
            int schema = info.GetInt32("schema");

            _type = info.GetString("type");

            // The item count is MemberCount minus the two header entries, so GetObjectData must
            // keep writing exactly schema and type besides the items.
            for (int i = 0; i < info.MemberCount - 2; i++)
            {
                this.Add((LegendObj)info.GetValue("legendobj" + i.ToString(), typeof(LegendObj)));
            }
        }
        #endregion
    }

    [Serializable]
    public class LegendLists : List<LegendList>
    {
        public LegendLists()
        {

        }

        public LegendLists(LegendLists ll)
        {
            foreach (LegendList ls in ll)
            {
                Add((LegendList)ls.Clone());
            }
        }

        /// <summary>
        /// Lists are tried in order; null when none matches.
        /// </summary>
        public LegendObj FindLegend(FieldValues values)
        {
            foreach (LegendList ls in this)
            {
                LegendObj l = ls.Find(values);
                if (l != null) return l;
            }
            return null;
        }

        public LegendList Find(string field)
        {
            foreach (LegendList lb in this)
            {
                if (lb.ListField == field)
                {
                    return lb;
                }
            }
            return null;
        }
    }
}

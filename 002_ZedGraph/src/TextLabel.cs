#region Using directives

using System;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

#endregion

namespace ZedGraph {
	/// <summary>
	///显示属性的标签
	/// </summary>
	[Serializable]
	public class TextLabel : ICloneable,ISerializable
	{
		#region Fields

		/// <summary>
		/// Private field that stores the label text.  Use the public
		/// property <see cref="Label" /> to access this value.
		/// </summary>
		private string _label;

        /// <summary>
        /// Private field that stores the label formula.  Use the public
        /// property <see cref="Formula" /> to access this value.
        /// </summary>
        private string _formula;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the label text.
		/// </summary>
		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

        /// <summary>
        /// Gets or sets the formula of the label.
        /// </summary>
        public string Formula
        {
            get { return _formula; }
            set { _formula = value; }
        }
		#endregion

        /// <summary>
        /// Leaves both strings null; they are serialized as null.
        /// </summary>
        public TextLabel()
        {}

		public TextLabel(string label, string formula)
        {
			_label = label;
			_formula = formula;
		}

		/// <summary>
		/// Copies the two string references; strings cannot be changed, so the copy does not share
		/// any state that can change.
		/// </summary>
		public TextLabel(TextLabel label) : this(label.Label, label.Formula) { }

		public object Clone() 
        {
            return new TextLabel(this);
        }

        #region Serialization
        /// <summary>
        /// Constructor for deserializing objects
        /// </summary>
		public TextLabel(SerializationInfo info, StreamingContext context)
        {
			// The keys must match those written in GetObjectData, or deserialization fails.
			_label = info.GetString("label");
			_formula = info.GetString("formula");
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo" /> instance with the data needed to serialize the target object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			// Writes the same "label" and "formula" keys that the deserializing constructor reads.
			info.AddValue("label", _label);
			info.AddValue("formula", _formula);
        }

        #endregion
	}
}

using System;
using System.Runtime.Serialization;

namespace ZedGraph.Legends
{
	/// <summary>
	/// Represent the data unit of the real time drawing system(like ECG etc.)
	/// </summary>
	[Serializable]
	public class FieldValue:ICloneable,ISerializable
	{
		//data pairs
		private string _name;
		private string _value;
		private object _extValue;

		//getter and setter
		public object ExtValue
		{
			get{return _extValue;}
			set{_extValue=value;}
		}
		public string Name 
		{
			get{return _name;}
			set{_name=value;}
		}
		public string Value
		{
			get{return _value;}
			set{_value=value;}
		}

		//default constructor
		public FieldValue()
		{
		}
        //constructor with two args:n for the name,v for the value
		public FieldValue(string n,string v)
		{
			_name=n;
            // Only the value is trimmed, not the name. A null value throws here.
            _value = v.Trim();
		}
		public FieldValue(FieldValue v)
		{
			_name=v._name;
			_value=v._value;
			// The copy shares the same ExtValue object rather than duplicating it.
			_extValue=v._extValue;
		}
		protected FieldValue(SerializationInfo info,StreamingContext context)
		{
			_value=info.GetString("value");
			// Only the name and value are restored, so ExtValue is null after deserialization.
			_name=info.GetString("name");
		}
		#region ICloneable Members

		public object Clone()
		{
			return new FieldValue(this);
		}
		#endregion
		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("name",_name);
			info.AddValue("value",_value);
		}
		#endregion

		public override string ToString()
		{
			// Returns the name alone, so list displays show the field name rather than its value.
			return _name;
		}
	}
}

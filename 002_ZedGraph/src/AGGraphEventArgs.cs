using System;

namespace ZedGraph
{
	///	/// <evt_AGGraphEventArgs
	///	// <summary>
	///	// Arguments for all signals to the AG Graph, w/ default values to ensure proper
	///	// type for all fields
	///	// </summary>
	public class AGGraphEventArgs
    {
        /// <summary>
        /// Empty string rather than null, so listeners can compare or switch on EventType without a
        /// null check.
        /// </summary>
        public string EventType = String.Empty;
        public AxisType XAxisType = AxisType.Ordinal;
        /// <summary>
        /// Null until an event sets a range; listeners must check before casting.
        /// </summary>
        public object StartValue = null;
        public object EndValue = null;
    }
}

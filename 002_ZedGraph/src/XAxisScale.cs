/*
 * Holds an integer index paired with a string; the constructor sets both public fields.
 */
using System;

namespace ZedGraph
{
    public class XAxisScale
    {
        public Int32 m_Index;
        public string strprompt;

        public XAxisScale(int index, string str)
        {
            m_Index = index;
            strprompt = str;
        }
    }
}

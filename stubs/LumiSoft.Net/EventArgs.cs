// Stand-in for LumiSoft.Net.EventArgs<T>: an event argument carrying one value.
using System;

namespace LumiSoft.Net
{
    public class EventArgs<T> : EventArgs
    {
        private T m_pValue;

        public EventArgs(T value)
        {
            m_pValue = value;
        }

        public T Value
        {
            get { return m_pValue; }
        }
    }
}

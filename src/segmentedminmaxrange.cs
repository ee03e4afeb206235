/*
 * A range made of several MinMaxRange segments that accepts a value when any segment accepts it.
 * Check tries the segments in order and stops at the first that passes, clearing the last message.
 * If none passes, it submits a ValueOutOfRanges message listing all segments and keeps it as
 * LastCheckMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using torneTec.HostCoreServer.DataModel.Messages;

namespace torneTec.HostCoreServer
{
    [Serializable]
    public class SegmentedMinMaxRange<T> 
        : IRange where T
        : IComparable<T>
    {
        public SegmentedMinMaxRange(ICollection<MinMaxRange<T>> ranges)
        {
            this.ranges = new List<MinMaxRange<T>>(ranges);
        }

        #region IRange Members

        /// <summary>
        /// Example: segments 0 to 10 and 20 to 30 accept 25 at the second segment. The value 15
        /// fails both, and the message lists both segment strings separated by a comma.
        /// </summary>
        public bool Check(IWorkingValue value)
        {
            foreach (MinMaxRange<T> range in ranges)
            {
                bool result = range.Check(value);
                if (result)
                {
                    lastCheckMessage = null;
                    return result;
                }
            }

            lastCheckMessage = DataModelMessageHandler.SubmitInContext(new ValueOutOfRanges(value.GetDisplayName(), value.GetDisplayValue(), value.GetDisplayUnit(), GetRangeStrings()));
            return false;
        }

        private string GetRangeStrings()
        {
            StringBuilder sblRes = new StringBuilder(ranges[0].ToString());
            for (int i = 1; i < ranges.Count; i++)
            {
                sblRes.Append(", " + ranges[i].ToString());
            }
            return sblRes.ToString();
        }

        public torneTec.Common.MessageHandler.IMessage LastCheckMessage
        {
            get { return lastCheckMessage; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// The clone gets its own list holding the same segment objects, and it has no last
        /// message.
        /// </summary>
        public object Clone()
        {
            return new SegmentedMinMaxRange<T>(ranges);
        }

        #endregion

        private List<MinMaxRange<T>> ranges;
        private torneTec.Common.MessageHandler.IMessage lastCheckMessage;
    }
}

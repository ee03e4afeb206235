/*
 * Range check for comparable values such as int or double. Check compares a working value against
 * two bounds, each inclusive or exclusive, records a ValueOutOfRange message on failure and clears
 * it on success. The message stays available through LastCheckMessage until the next Check on this
 * instance. Bounds are stored as T but exposed as object for the IMinMaxRange interface.
 */
using System;
using System.Diagnostics;
using torneTec.HostCoreServer.DataModel.Messages;

namespace torneTec.HostCoreServer
{
    /// <summary>
    /// Range between a minimum and a maximum value; the inclusion flags tell whether a value equal
    /// to a bound still passes.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{ToString()}")]
    public class MinMaxRange<T>
        : IMinMaxRange where T
        : IComparable<T>
    {
        [DataModelFactoryConstructor]
        public MinMaxRange(T minValue, T maxValue, bool minValueIncluded, bool maxValueIncluded)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.minValueIncluded = minValueIncluded;
            this.maxValueIncluded = maxValueIncluded;
        }

        #region IMinMaxRange Members

        public object MinValue
        {
            get { return minValue; }
            // The cast unboxes, so the boxed value must be exactly a T; for a MinMaxRange<double>,
            // a boxed int throws InvalidCastException.
            set { minValue = (T)value; }
        }

        public object MaxValue
        {
            get { return maxValue; }
            set { maxValue = (T)value; }
        }

        public bool MinValueIncluded
        {
            get { return minValueIncluded; }
            set { minValueIncluded = value; }
        }

        public bool MaxValueIncluded
        {
            get { return maxValueIncluded; }
            set { maxValueIncluded = value; }
        }

        /// <summary>
        /// Assumes value.Value is a T; anything else throws InvalidCastException.
        /// </summary>
        public bool Check(IWorkingValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            T item = (T)value.Value;
            // Example for (0, 10], with the flags false and true: 0 gives toMin 0, which the
            // excluded minimum rejects; 10 gives toMax 0, which the included maximum accepts.
            int toMin = item.CompareTo(minValue);
            int toMax = item.CompareTo(maxValue);
            bool result = (minValueIncluded ? toMin >= 0 : toMin > 0)
                && (maxValueIncluded ? toMax <= 0 : toMax < 0);
            if (result)
            {
                lastCheckMessage = null;
            }
            else
            {
                // The message carries the working value's display name, display value and unit,
                // followed by the minimum flag, both bounds and the maximum flag; the tests read
                // Count, 0, pcs, False, 0, 10, True in that order.
                lastCheckMessage = DataModelMessageHandler.SubmitInContext(new ValueOutOfRange(value.GetDisplayName(), value.GetDisplayValue(), value.GetDisplayUnit(), minValueIncluded, minValue, maxValue, maxValueIncluded));
            }
            return result;
        }

        public torneTec.Common.MessageHandler.IMessage LastCheckMessage
        {
            get { return lastCheckMessage; }
        }

        #endregion

        /// <summary>
        /// The interval, for example "[0, 10]", or "(0, 10]" when the minimum is excluded.
        /// </summary>
        public override string ToString()
        {
            return (minValueIncluded ? "[" : "(") + minValue + ", " + maxValue + (maxValueIncluded ? "]" : ")");
        }

        private T minValue;
        private T maxValue;
        private bool minValueIncluded;
        private bool maxValueIncluded;
        private torneTec.Common.MessageHandler.IMessage lastCheckMessage;
    }
}

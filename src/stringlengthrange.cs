/*
 * A range check that accepts a string value whose length is at most MaxLength. Check records the
 * outcome in LastCheckMessage: null on success, otherwise a StringTooLong message submitted
 * through DataModelMessageHandler.
 */
using System;
using System.Diagnostics;
using torneTec.HostCoreServer.DataModel.Messages;

namespace torneTec.HostCoreServer
{
    [Serializable]
    [DebuggerDisplay("stringlength <= {maxLength}")]
    public class StringLengthRange
        : IStringLengthRange
    {
        [DataModelFactoryConstructor]
        public StringLengthRange(int maxLength)
        {
            this.maxLength = maxLength;
        }

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        #region IStringLengthRange Members

        public bool Check(IWorkingValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            // The bound is inclusive: with maxLength 5, a five-character value passes and a
            // six-character value fails. The element's Value must be a string, or the cast throws.
            bool result = ((string)value.Value).Length <= maxLength;
            if (result)
            {
                lastCheckMessage = null;
            }
            else
            {
                lastCheckMessage = DataModelMessageHandler.SubmitInContext(new StringTooLong(value.GetDisplayName(), value.GetDisplayValue(), MaxLength));
            }
            return result;
        }

        public torneTec.Common.MessageHandler.IMessage LastCheckMessage
        {
            get { return lastCheckMessage; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies only the current limit; the clone starts with no last message.
        /// </summary>
        public object Clone()
        {
            return new StringLengthRange(maxLength);
        }

        #endregion

        private int maxLength;
        private torneTec.Common.MessageHandler.IMessage lastCheckMessage;
    }
}

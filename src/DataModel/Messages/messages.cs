/*
 * Defines the error messages the data model raises. Each class is a BaseMessage with error
 * severity that identifies itself by module name DataModel, main module 211, submodule 32 and its
 * own message code from 1 to 8, then stores its constructor arguments as parameters in the order
 * given. The four value-check messages use the InParameterInMessageString dialog format and start
 * with property name and value. The four factory messages use the Standard format and carry a
 * file, a line and an element. StringLengthRange builds StringTooLong and submits it through
 * DataModelMessageHandler.
 */
using torneTec.Common.MessageHandler;

namespace torneTec.HostCoreServer.DataModel.Messages
{
    public class ItemOutOfRange : torneTec.Common.MessageHandler.BaseMessage
    {
        /// <summary>
        /// Parameters are stored by position, so the message sees property name, value, unit and
        /// the allowed items as parameters one to four. Reordering the AddParameter calls changes
        /// what each slot shows.
        /// </summary>
        public ItemOutOfRange(object propertyname, object value, object unit, object items) : 
          base(Severity.Error)
        {
          ModuleName = "DataModel";
          MainModuleNumber = 211;
          SubModuleNumber = 32;
          // All eight messages share module 211 and submodule 32, so this code is the only field
          // that tells them apart.
          MessageCode = 1;
          DialogFormat = torneTec.Common.MessageHandler.DialogFormat.InParameterInMessageString;
          AddParameter(propertyname);
          AddParameter(value);
          AddParameter(unit);
          AddParameter(items);
        }
    }

    public class ValueOutOfRange : torneTec.Common.MessageHandler.BaseMessage
    {
        /// <summary>
        /// Besides the value, this takes both bounds and, for each bound, a flag telling whether it
        /// is included. The order is min flag, min, max, max flag, which is also the order the
        /// parameters are stored.
        /// </summary>
        public ValueOutOfRange(object propertyname, object value, object unit, object minIncluded, object minValue, object maxValue, object maxIncluded) : 
          base(Severity.Error)
        {
          ModuleName = "DataModel";
          MainModuleNumber = 211;
          SubModuleNumber = 32;
          MessageCode = 2;
          DialogFormat = torneTec.Common.MessageHandler.DialogFormat.InParameterInMessageString;
          AddParameter(propertyname);
          AddParameter(value);
          AddParameter(unit);
          AddParameter(minIncluded);
          AddParameter(minValue);
          AddParameter(maxValue);
          AddParameter(maxIncluded);
        }
    }

    public class StringTooLong : torneTec.Common.MessageHandler.BaseMessage
    {
        /// <summary>
        /// Takes no unit; the third parameter is the maximum length that the value exceeded, as
        /// StringLengthRange passes it.
        /// </summary>
        public StringTooLong(object propertyname, object value, object maxlength) : 
          base(Severity.Error)
        {
          ModuleName = "DataModel";
          MainModuleNumber = 211;
          SubModuleNumber = 32;
          MessageCode = 3;
          DialogFormat = torneTec.Common.MessageHandler.DialogFormat.InParameterInMessageString;
          AddParameter(propertyname);
          AddParameter(value);
          AddParameter(maxlength);
        }
    }

    public class UnspecifiedCheckFailure : torneTec.Common.MessageHandler.BaseMessage
    {
        public UnspecifiedCheckFailure(object propertyname, object value, object unit) : 
          base(Severity.Error)
        {
          ModuleName = "DataModel";
          MainModuleNumber = 211;
          SubModuleNumber = 32;
          MessageCode = 4;
          DialogFormat = torneTec.Common.MessageHandler.DialogFormat.InParameterInMessageString;
          AddParameter(propertyname);
          AddParameter(value);
          AddParameter(unit);
        }
    }

    public class DMFactoryActionElementExpected : torneTec.Common.MessageHandler.BaseMessage
    {
        /// <summary>
        /// The factory messages locate a problem by file and line and name the element involved,
        /// instead of a property value.
        /// </summary>
        public DMFactoryActionElementExpected(object file, object line, object element) : 
          base(Severity.Error)
        {
          ModuleName = "DataModel";
          MainModuleNumber = 211;
          SubModuleNumber = 32;
          MessageCode = 5;
          DialogFormat = torneTec.Common.MessageHandler.DialogFormat.Standard;
          AddParameter(file);
          AddParameter(line);
          AddParameter(element);
        }
    }

    public class DMFactoryCannotCreateElement : torneTec.Common.MessageHandler.BaseMessage
    {
        public DMFactoryCannotCreateElement(object file, object line, object element) : 
          base(Severity.Error)
        {
          ModuleName = "DataModel";
          MainModuleNumber = 211;
          SubModuleNumber = 32;
          MessageCode = 6;
          DialogFormat = torneTec.Common.MessageHandler.DialogFormat.Standard;
          AddParameter(file);
          AddParameter(line);
          AddParameter(element);
        }
    }

    public class DMFactoryCheckElementExpected : torneTec.Common.MessageHandler.BaseMessage
    {
        public DMFactoryCheckElementExpected(object file, object line, object element) : 
          base(Severity.Error)
        {
          ModuleName = "DataModel";
          MainModuleNumber = 211;
          SubModuleNumber = 32;
          MessageCode = 7;
          DialogFormat = torneTec.Common.MessageHandler.DialogFormat.Standard;
          AddParameter(file);
          AddParameter(line);
          AddParameter(element);
        }
    }

    public class DMFactoryEndtagExpected : torneTec.Common.MessageHandler.BaseMessage
    {
        public DMFactoryEndtagExpected(object file, object line, object element) : 
          base(Severity.Error)
        {
          ModuleName = "DataModel";
          MainModuleNumber = 211;
          SubModuleNumber = 32;
          MessageCode = 8;
          DialogFormat = torneTec.Common.MessageHandler.DialogFormat.Standard;
          AddParameter(file);
          AddParameter(line);
          AddParameter(element);
        }
    }
}

/*
 * Defines the error messages raised by the data model factory and by range checks. Each one is a
 * BaseMessage subclass built with Severity.ERROR. Every constructor sets the same module identity:
 * name DataModel, main module 211 and sub module 32. Within this group, a message is therefore
 * told apart by its MessageCode alone. The constructor arguments go to AddParameter in declaration
 * order, so reordering them changes which value sits at each parameter position. Apart from the
 * code and the parameters, only the DialogFormat differs between classes.
 */
using torneTec.Common.MessageHandler;
namespace torneTec.HostCoreServer.DataModel.Messages
{
	/// <summary>
	/// Code 9, shown with an OK dialog. It carries the file, the line and the factory's internal
	/// error text, in that order.
	/// </summary>
	public class DMFactoryInternalError: BaseMessage
	{
		public DMFactoryInternalError(object file, object line, object internalerrormessage): base(Severity.ERROR)
		{
			ModuleName = "DataModel";
			MainModuleNumber = 211;
			SubModuleNumber = 32;
			MessageCode = 9;
			DialogFormat = DialogFormat.OK;
			// parameter list
			AddParameter(file);
			AddParameter(line);
			AddParameter(internalerrormessage);
		}
	}
	/// <summary>
	/// Code 10. It uses MESSAGEONLY rather than the OK dialog that most classes here use, and it
	/// reports the offending type after the file and line.
	/// </summary>
	public class DMFactoryInvalidType: BaseMessage
	{
		public DMFactoryInvalidType(object file, object line, object type): base(Severity.ERROR)
		{
			ModuleName = "DataModel";
			MainModuleNumber = 211;
			SubModuleNumber = 32;
			MessageCode = 10;
			DialogFormat = DialogFormat.MESSAGEONLY;
			// parameter list
			AddParameter(file);
			AddParameter(line);
			AddParameter(type);
		}
	}
	/// <summary>
	/// Code 12, also MESSAGEONLY. Its three generic parameters are passed through unchanged, in the
	/// order received.
	/// </summary>
	public class DMFactoryNoConstructorFound: BaseMessage
	{
		public DMFactoryNoConstructorFound(object param1, object param2, object param3): base(Severity.ERROR)
		{
			ModuleName = "DataModel";
			MainModuleNumber = 211;
			SubModuleNumber = 32;
			MessageCode = 12;
			DialogFormat = DialogFormat.MESSAGEONLY;
			// parameter list
			AddParameter(param1);
			AddParameter(param2);
			AddParameter(param3);
		}
	}
	/// <summary>
	/// Codes 13 to 15 follow the same two-parameter pattern with an OK dialog, and differ only in
	/// their code.
	/// </summary>
	public class DMFactoryNoDataModelTagFound: BaseMessage
	{
		public DMFactoryNoDataModelTagFound(object param1, object param2): base(Severity.ERROR)
		{
			ModuleName = "DataModel";
			MainModuleNumber = 211;
			SubModuleNumber = 32;
			MessageCode = 13;
			DialogFormat = DialogFormat.OK;
			// parameter list
			AddParameter(param1);
			AddParameter(param2);
		}
	}
	public class DMFactoryNoElementsTagFound: BaseMessage
	{
		public DMFactoryNoElementsTagFound(object param1, object param2): base(Severity.ERROR)
		{
			ModuleName = "DataModel";
			MainModuleNumber = 211;
			SubModuleNumber = 32;
			MessageCode = 14;
			DialogFormat = DialogFormat.OK;
			// parameter list
			AddParameter(param1);
			AddParameter(param2);
		}
	}
	public class DMFactoryNoTypeMapTagFound: BaseMessage
	{
		public DMFactoryNoTypeMapTagFound(object param1, object param2): base(Severity.ERROR)
		{
			ModuleName = "DataModel";
			MainModuleNumber = 211;
			SubModuleNumber = 32;
			MessageCode = 15;
			DialogFormat = DialogFormat.OK;
			// parameter list
			AddParameter(param1);
			AddParameter(param2);
		}
	}
	public class DMFactoryUnknownElement: BaseMessage
	{
		public DMFactoryUnknownElement(object param1, object param2, object param3): base(Severity.ERROR)
		{
			ModuleName = "DataModel";
			MainModuleNumber = 211;
			SubModuleNumber = 32;
			MessageCode = 16;
			DialogFormat = DialogFormat.OK;
			// parameter list
			AddParameter(param1);
			AddParameter(param2);
			AddParameter(param3);
		}
	}
	/// <summary>
	/// Code 17 and the widest message here: its five values become parameters one to five in the
	/// order given.
	/// </summary>
	public class TypeMismatch: BaseMessage
	{
		public TypeMismatch(object param1, object param2, object param3, object param4, object param5): base(Severity.ERROR)
		{
			ModuleName = "DataModel";
			MainModuleNumber = 211;
			SubModuleNumber = 32;
			MessageCode = 17;
			DialogFormat = DialogFormat.OK;
			// parameter list
			AddParameter(param1);
			AddParameter(param2);
			AddParameter(param3);
			AddParameter(param4);
			AddParameter(param5);
		}
	}
	/// <summary>
	/// Code 18. It is the only constructor with typed parameters (string, int, string) instead of
	/// object, so callers must supply a numeric line.
	/// </summary>
	public class DMFactoryCannotLoadType: BaseMessage
	{
		public DMFactoryCannotLoadType(string filename, int line, string typename)
			: base(Severity.ERROR)
		{
			ModuleName = "DataModel";
			MainModuleNumber = 211;
			SubModuleNumber = 32;
			MessageCode = 18;
			DialogFormat = DialogFormat.OK;
			// parameter list
			AddParameter(filename);
			AddParameter(line); 
			AddParameter(typename);
		}
	}

	public class ValueOutOfRanges: BaseMessage
	{
		public ValueOutOfRanges(object propertyname, object value, object unit, object ranges): base(Severity.ERROR)
		{
			ModuleName = "DataModel";
			MainModuleNumber = 211;
			SubModuleNumber = 32;
			MessageCode = 19;
			// OK_WITH_INFO is used only by this message. Its parameters are the property name, the
			// rejected value, its unit and the allowed ranges.
			DialogFormat = DialogFormat.OK_WITH_INFO;
			// parameter list
			AddParameter(propertyname);
			AddParameter(value);
			AddParameter(unit);
			AddParameter(ranges);
		}
	}
}

/*
 * Extension methods that turn a working element's name, unit or value into display text. They use
 * one translation context, created when the class is first used and shared by all calls. Each
 * throws ArgumentNullException on null.
 */
using System;
using torneTec.HostCoreServer.DataModelActions;
using torneTec.HostCoreServer.Translation;

namespace torneTec.HostCoreServer
{
    public static class WorkingExtension
    {
        private static ITranslationContext tc = TranslatorFactory.CreateTranslationContext();

        public static String GetDisplayName(this IWorkingElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            return (string)tc.Translate(element, TranslatableProperty.Name);
        }

        public static String GetDisplayUnit(this IWorkingValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            return (string)tc.Translate(value, TranslatableProperty.Unit);
        }

        public static Object GetDisplayValue(this IWorkingValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            // The translator's result is cast to string even though the method returns object, so
            // any non-string result throws InvalidCastException.
            return (string)tc.Translate(value, TranslatableProperty.Value);
        }
    }
}

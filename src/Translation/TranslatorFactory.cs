using System;
using System.Globalization;

namespace torneTec.HostCoreServer.Translation
{
    /// <summary>
    /// The properties of a working element that are shown to a person.
    /// </summary>
    public enum TranslatableProperty
    {
        Name,
        Unit,
        Value
    }

    /// <summary>
    /// Turns a property of a working element into the text that is shown.
    /// </summary>
    public interface ITranslationContext
    {
        object Translate(IWorkingElement element, TranslatableProperty property);
    }

    public static class TranslatorFactory
    {
        public static ITranslationContext CreateTranslationContext()
        {
            return new TranslationContext();
        }
    }

    /// <summary>
    /// No translation catalogue exists here, so the element's name, the value's unit and the
    /// value itself, as text in the current culture, are shown as they are.
    /// </summary>
    [Serializable]
    class TranslationContext : ITranslationContext
    {
        public object Translate(IWorkingElement element, TranslatableProperty property)
        {
            switch (property)
            {
                case TranslatableProperty.Unit:
                    return ((IWorkingValue)element).Unit;
                case TranslatableProperty.Value:
                    return Convert.ToString(((IWorkingValue)element).Value, CultureInfo.CurrentCulture);
                default:
                    return element.Name;
            }
        }
    }
}

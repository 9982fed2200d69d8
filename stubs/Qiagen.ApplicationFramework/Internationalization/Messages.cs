// Stand-in for the framework's internationalization (Qiagen.ApplicationFramework.Internationalization):
// message keys that name a resource string, and messages that format that string with arguments.
namespace Qiagen.ApplicationFramework.Internationalization
{
    using System;
    using System.Globalization;
    using System.Resources;

    public class MessageKey
    {
        public MessageKey(ResourceManager resourceManager, string name, int id)
        {
            this.ResourceManager = resourceManager;
            this.Name = name;
            this.Id = id;
        }

        public ResourceManager ResourceManager { get; private set; }

        public string Name { get; private set; }

        public int Id { get; private set; }

        /// <summary>The resource text of the key, or the key's name when the resource lacks it.</summary>
        public string Text
        {
            get { return this.ResourceManager.GetString(this.Name, CultureInfo.CurrentUICulture) ?? this.Name; }
        }

        public override string ToString()
        {
            return this.Text;
        }
    }

    [Serializable]
    public abstract class QiagenMessageBase
    {
        public abstract string Text { get; }

        public override string ToString()
        {
            return this.Text;
        }
    }

    [Serializable]
    public class QiagenMessage : QiagenMessageBase
    {
        [NonSerialized]
        private readonly MessageKey key;
        private readonly object[] arguments;
        private readonly string text;

        public QiagenMessage(MessageKey key, params object[] arguments)
        {
            this.key = key;
            this.arguments = arguments ?? new object[0];
            this.text = StringFormatter.Format(CultureInfo.CurrentCulture, key.Text, this.arguments);
        }

        public MessageKey Key
        {
            get { return this.key; }
        }

        public override string Text
        {
            get { return this.text; }
        }
    }

    public static class StringFormatter
    {
        /// <summary>Formats like string.Format; a text without arguments is returned as it is.</summary>
        public static string Format(IFormatProvider provider, string format, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return format;
            }

            return string.Format(provider, format, args);
        }
    }

    /// <summary>Names the resource string that an enum member is shown with.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EnumDisplayNameAttribute : Attribute
    {
        public EnumDisplayNameAttribute(string resourceKey, Type resourceType)
        {
            this.ResourceKey = resourceKey;
            this.ResourceType = resourceType;
        }

        public string ResourceKey { get; private set; }

        public Type ResourceType { get; private set; }
    }
}
